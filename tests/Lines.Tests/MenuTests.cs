/*
 * Drives the menu screens of a real window. Items are clicked by index, OK, Yes and No are clicked
 * at fixed points near the bottom, and state, screen and page text are read from private fields.
 * Start opens a new empty data folder unless again keeps the last one, so saved files can be read
 * back. ScoreTable and the MD5 hasher are also tested on their own.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class MenuTests
{
	LinesForm form;
	LinesGameControl menu;
	GameBoard board;

	void Start(bool again = false)
	{
		form = Ui.Start(again);
		menu = Ui.Get<LinesGameControl>(form, "menu");
		board = Ui.Get<GameBoard>(form, "board");
	}

	LinesGameControl.GameState State { get { return Ui.Get<LinesGameControl.GameState>(menu, "state"); } }
	LinesGameControl.ScreenKind Screen { get { return Ui.Get<LinesGameControl.ScreenKind>(menu, "currentScreen"); } }
	string[] Lines { get { return Ui.Get<PageNavigator>(menu, "pages").Lines; } }
	void Ok() { Ui.Click(menu, 240, 560); }
	void Yes() { Ui.Click(menu, 150, 560); }
	void No() { Ui.Click(menu, 300, 560); }
	string File(string name) { return Path.Combine(AppSettings.DataDirectory, name); }

	[Fact]
	public void MenuButtonOpensMenuAndContinueReturnsToTheGame()
	{
		Start();
		Ui.Item(menu, 1);
		int[,] cells = (int[,]) board.Cells.Clone();
		// (170, 70) hits the board's menu button, and leaving a running game this way sets
		// CanContinue.
		Ui.Click(board, 170, 70);
		Assert.True(menu.Visible && !board.Visible && menu.CanContinue);
		Ui.Item(menu, 0);
		Assert.True(board.Visible && !menu.Visible);
		Assert.Equal(cells, board.Cells);
		form.Close();
	}

	[Fact]
	public void NewGameDuringAGameAsksFirst()
	{
		Start();
		Ui.Item(menu, 1);
		board.Score = 55;
		Ui.Click(board, 170, 70);
		Ui.Item(menu, 1);
		Assert.Equal(LinesGameControl.ScreenKind.ConfirmNewGame, Screen);
		// No cancels the new game and keeps the running game's score; Yes starts a fresh one.
		No();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		Assert.True(menu.Visible && board.Score == 55);
		Ui.Item(menu, 1);
		Yes();
		Assert.True(board.Visible && board.Score == 0);
		form.Close();
	}

	[Theory]
	[InlineData(1500, LinesGameControl.GameState.EnterName)]
	[InlineData(100, LinesGameControl.GameState.Menu)]
	public void FullBoardShowsGameOverThenNameEntryOrMenu(int score, LinesGameControl.GameState next)
	{
		Start();
		Ui.Item(menu, 1);
		Ui.Wait(() => !Ui.Get<Timer>(board, "fadeTimer").Enabled);
		int[,] map = Ui.Pattern();
		// This is the pattern minus three cells. Moving (8, 6) to (8, 8) leaves (8, 6), (8, 7) and
		// (0, 0) empty, the three colour-1 drops fill them without a run of five, and the full
		// board ends the game.
		map[8, 7] = map[8, 8] = map[0, 0] = 0;
		board.Cells = map;
		board.Counters = new int[] { 1, 1, 1 };
		board.Score = score;
		Ui.Click(board, 15 + 400 + 25, 175 + 300 + 25);
		Ui.Click(board, 15 + 400 + 25, 175 + 400 + 25);
		Ui.Wait(() => menu.Visible);
		Assert.Equal(0, board.CountEmptyCells());
		Assert.Equal(LinesGameControl.ScreenKind.GameOver, Screen);
		Assert.Equal("Your score is " + score, Lines[1]);
		Assert.False(menu.CanContinue);
		Ok();
		// The default table's lowest score is 100, so 1500 earns name entry while 100 goes back to
		// the menu.
		Assert.Equal(next, State);
		form.Close();
	}

	[Fact]
	public void NameEntryByMouseAndKeyboardGoesIntoTheTable()
	{
		Start();
		menu.SetScoreAndShowGameOver(1500);
		Ok();
		OnScreenKeyboard keyboard = Ui.Get<OnScreenKeyboard>(menu, "keyboard");
		Ui.Click(menu, 34 + 6 * 42 + 20, 398 + 40 + 20);
		Ui.Click(menu, 40, 398 + 120 + 20);
		Ui.Key(menu, Keys.O);
		Ui.Key(menu, Keys.E);
		Ui.Key(menu, Keys.Back);
		Ui.Key(menu, Keys.Space);
		Ui.Click(menu, 300, 398 + 120 + 20);
		Ui.Click(menu, 100, 398 + 160 + 10);
		Ui.Click(menu, 34, 398 - 10);
		// Keys clicked on screen and keys pressed on the keyboard edit one text, and Back removed
		// the E.
		Assert.Equal("jO  ", keyboard.Text);
		for (int i = 0; i < 25; i++)
			Ui.Key(menu, Keys.X);
		// The name stops at 20 characters: the four typed plus sixteen X.
		Assert.Equal(20, keyboard.Text.Length);
		Ui.Key(menu, Keys.Enter);
		Assert.Equal(LinesGameControl.ScreenKind.HighScores, Screen);
		Assert.Equal("jO  XXXXXXXXXXXXXXXX\t1500", Lines[0]);
		form.Close();

		OnScreenKeyboard bare = new OnScreenKeyboard(0, 398, 480, 160, 36, 2, 14);
		bare.PressKey(20, 418);
		bare.ReleaseKey(20, 418);
		// A keyboard built on its own types a key through a press and a release at the same point.
		Assert.Equal("q", bare.Text);
	}

	[Fact]
	public void HighScoresShowTheTableAndAreSavedOnExit()
	{
		Start();
		Ui.Item(menu, 4);
		Assert.Equal(LinesGameControl.ScreenKind.HighScores, Screen);
		Assert.Equal(new[] { "John\t1000", "Steve\t900" }, Lines.Take(2));
		Assert.Equal(10, Lines.Length);
		Ok();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		form.Close();
		// Closing saved ten entries, counted as the pieces that follow each <Player.
		Assert.Equal(10, System.IO.File.ReadAllText(File("scores.config")).Split(new[] { "<Player" }, StringSplitOptions.None).Length - 1);
	}

	[Fact]
	public void ScoreTableReadsTheFileOrFallsBackToDefaults()
	{
		AppSettings.DataDirectory = Path.GetTempPath();
		string path = Path.Combine(AppSettings.DataDirectory, "scores.config");
		StringBuilder players = new StringBuilder();
		for (int i = 1; i <= 6; i++)
			players.Append("<Player Name=\"P" + i + "\" Score=\"" + i * 10 + "\"/>");
		// Six valid players and one whose score isn't a number; the table lists only the six,
		// highest first.
		players.Append("<Player Name=\"Bad\" Score=\"many\"/>");
		System.IO.File.WriteAllText(path, "<Scores>" + players + "</Scores>");
		ScoreTable table = new ScoreTable();
		Assert.Equal(new[] { "P6\t60", "P5\t50" }, table.FormatEntries().Take(2));
		Assert.Equal(6, table.FormatEntries().Length);
		// With six entries the lowest score is 10, and a score must exceed it to count.
		Assert.False(table.IsHighScore(10));
		Assert.True(table.IsHighScore(11));

		System.IO.File.WriteAllText(path, "<Scores><Player Name=\"A\" Score=\"5000\"/></Scores>");
		// A file whose only entry scores 5000 still gives a top score of 1000.
		Assert.Equal(1000, new ScoreTable().TopScore);
		System.IO.File.Delete(path);
		// Without the file, the table falls back to ten default entries, the last one at 100.
		Assert.Equal("Chris\t100", new ScoreTable().FormatEntries()[9]);
	}

	[Fact]
	public void HelpHasTwoPagesNextThenOk()
	{
		Start();
		Ui.Item(menu, 5);
		Assert.Equal(LinesGameControl.ScreenKind.Help, Screen);
		Ok();
		Assert.Equal(LinesGameControl.ScreenKind.Help, Screen);
		Assert.True(Ui.Get<PageNavigator>(menu, "pages").IsLastPage());
		Ok();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		form.Close();
	}

	[Fact]
	public void OptionsAreSavedReadBackAndSetTheStartLevel()
	{
		Start();
		Ui.Item(menu, 2);
		Assert.Equal(LinesGameControl.GameState.Exiting, State);
		Ui.Click(menu, 100, 180);
		Ui.Click(menu, 100, 415);
		Ok();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		form.Close();

		Start(true);
		// Ui.Start resets sound and difficulty before starting, so these values can only come from
		// the saved settings file.
		Assert.True(AppSettings.SoundEnabled);
		Assert.Equal(ChunkMode.Expert, AppSettings.Difficulty);
		Ui.Item(menu, 1);
		// Expert starts at max_level - 1, here 7 - 1 = 6.
		Assert.Equal(6, board.StartLevel);
		form.Close();
	}

	[Fact]
	public void RegisterRefusesTheCode()
	{
		Start();
		Ui.Item(menu, 3);
		Assert.Equal(LinesGameControl.GameState.EnterCode, State);
		Ui.Key(menu, Keys.C);
		Ui.Key(menu, Keys.Enter);
		Assert.Equal(LinesGameControl.ScreenKind.RegistrationFailed, Screen);
		Ok();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		form.Close();
	}

	[Fact]
	public void ExitAsksThenClosesAndSaves()
	{
		Start();
		Ui.Item(menu, 6);
		Assert.Equal(LinesGameControl.ScreenKind.ConfirmExit, Screen);
		No();
		Assert.Equal(LinesGameControl.GameState.Menu, State);
		// Answering No leaves no settings file yet; Yes closes the form, and its closing saves
		// both files.
		Assert.False(System.IO.File.Exists(File("settings.config")));
		Ui.Item(menu, 6);
		Yes();
		Assert.True(form.IsDisposed);
		Assert.True(System.IO.File.Exists(File("settings.config")));
		Assert.True(System.IO.File.Exists(File("scores.config")));
	}

	[Fact]
	public void Md5HasherGivesTheKnownVectors()
	{
		Md5Hasher hasher = new Md5Hasher();
		// Hash bytes are formatted as lowercase hex without dashes and checked against fixed
		// digests of three ASCII inputs.
		Func<string, string> md5 = text => BitConverter.ToString(hasher.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", "").ToLower();
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", md5(""));
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", md5("abc"));
		Assert.Equal("57edf4a22be3c955ac49da2e2107b67a", md5(string.Concat(Enumerable.Repeat("1234567890", 8))));
	}
}
