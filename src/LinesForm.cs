/*
 * Hosts the menu and the board as child controls with one visible at a time: menu events start or
 * resume a game, the board's menu button brings the menu back, and an animation that leaves no
 * empty cell ends the game with the board's score. Start sets up settings and paths before the
 * window is built, and closing saves through the menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The main window: it holds the menu and the board and shows one of them at a time.
/// </summary>
public class LinesForm : Form
{
	private LinesGameControl menu;
	private GameBoard board;

	public LinesForm()
	{
		Text = "Lines";
		Icon = GraphicsAssets.GetLinesIcon();
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		ClientSize = GraphicsAssets.SelectBackground().Size;

		menu = new LinesGameControl();
		board = new GameBoard();
		// Hidden at first, so the menu is what shows on start.
		board.Visible = false;
		Controls.Add(menu);
		Controls.Add(board);

		menu.AddFinished(new EventHandler(OnNewGame));
		menu.AddResumeRequested(new EventHandler(OnResume));
		board.AddMenuRequested(new EventHandler(OnMenu));
		board.AddAnimationFinished(new EventHandler(OnBoardSettled));
	}

	private void OnNewGame(object sender, EventArgs e)
	{
		// The menu puts the score table's top score in AppSettings.BestScore just before it finishes.
		board.BestScore = AppSettings.BestScore;
		board.StartGame();
		ShowBoard();
	}

	private void OnResume(object sender, EventArgs e)
	{
		ShowBoard();
	}

	private void OnMenu(object sender, EventArgs e)
	{
		menu.CanContinue = true;
		ShowMenu();
	}

	private void OnBoardSettled(object sender, EventArgs e)
	{
		// A full board after drops and removals means game over, and Continue is switched off
		// because the finished game can't resume.
		if (board.CountEmptyCells() == 0)
		{
			menu.CanContinue = false;
			menu.SetScoreAndShowGameOver(board.Score);
			ShowMenu();
		}
	}

	private void ShowMenu()
	{
		board.Visible = false;
		menu.Visible = true;
		menu.RedrawRegion(menu.ClientRectangle);
		menu.Focus();
	}

	private void ShowBoard()
	{
		menu.Visible = false;
		board.Visible = true;
		board.Focus();
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		menu.SaveAll();
		base.OnClosing(e);
	}

	[STAThread]
	static void Main()
	{
		Application.Run(Start());
	}

	internal static LinesForm Start()
	{
		AppSettings.DetectDpi();
		AppSettings.InitializePaths();
		return new LinesForm();
	}
}
