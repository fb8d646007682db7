/*
 * Checks the state right after start: the menu shows with Continue off, the board is hidden, the
 * window is 480 pixels wide, and the data folder exists under the test's folder.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartOpensMenuWithContinueInactive()
	{
		LinesForm form = Ui.Start();
		LinesGameControl menu = Ui.Get<LinesGameControl>(form, "menu");
		GameBoard board = Ui.Get<GameBoard>(form, "board");
		Assert.True(menu.Visible);
		Assert.False(board.Visible);
		Assert.Equal(LinesGameControl.GameState.Menu, Ui.Get<LinesGameControl.GameState>(menu, "state"));
		Assert.False(menu.CanContinue);
		Assert.Equal(480, form.ClientSize.Width);
		Assert.True(Directory.Exists(AppSettings.DataDirectory));
		Assert.StartsWith(Ui.DataFolder, AppSettings.DataDirectory);
		form.Close();
	}
}
