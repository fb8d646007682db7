/*
 * Drives a real window through Ui. Each test opens a game from the menu, replaces the board's
 * cells and next colours, clicks cells by pixel and waits for the board to settle before checking
 * cells, score and level. Cell gives a cell's centre on a grid of 50-pixel squares starting at
 * (15, 175).
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class BoardTests
{
	LinesForm form;
	GameBoard board;

	/// <summary>Starts the program and a game from the menu's New game item.</summary>
	void StartGame()
	{
		form = Ui.Start();
		Ui.Click(Ui.Get<LinesGameControl>(form, "menu"), 240, 207);
		board = Ui.Get<GameBoard>(form, "board");
		Settle();
	}

	void Settle()
	{
		// Only the step and fade timers count here, the same two that make SelectCell ignore
		// clicks.
		Ui.Wait(() => !Ui.Get<Timer>(board, "timer").Enabled && !Ui.Get<Timer>(board, "fadeTimer").Enabled);
	}

	static Point Cell(int x, int y)
	{
		return new Point(15 + 50 * x + 25, 175 + 50 * y + 25);
	}

	void Move(int fromX, int fromY, int toX, int toY)
	{
		Ui.Click(board, Cell(fromX, fromY).X, Cell(fromX, fromY).Y);
		Ui.Click(board, Cell(toX, toY).X, Cell(toX, toY).Y);
		Settle();
	}

	int Balls()
	{
		int count = 0;
		foreach (int cell in board.Cells)
			if (cell > 0) count++;
		return count;
	}

	[Fact]
	public void NewGameDropsThreeBallsAndShowsNextColoursAndBest()
	{
		StartGame();
		Assert.True(board.Visible);
		Assert.Equal(3, Balls());
		Assert.All(board.Counters, c => Assert.InRange(c, 1, (int) board.Level));
		Assert.Equal(3, board.Counters.Length);
		Assert.Equal(1000, board.BestScore);
		Assert.Equal(0, board.Score);
		form.Close();
	}

	[Fact]
	public void ClickSelectsAndMovesOnlyAlongAFreePath()
	{
		StartGame();
		int[,] map = new int[9, 9];
		// Column 2 becomes a wall of alternating colours 2 and 3, which makes no line and cuts (0,
		// 0) off from (5, 5).
		for (int y = 0; y < 9; y++) map[2, y] = 2 + y % 2;
		map[0, 0] = 1;
		board.Cells = map;
		Ui.Click(board, 15, 175);
		Assert.Equal(GameBoard.BoardState.Pulsing, Ui.Get<GameBoard.BoardState>(board, "status"));

		Ui.Click(board, Cell(5, 5).X, Cell(5, 5).Y);
		Settle();
		Assert.Equal(1, board.Cells[0, 0]);
		Assert.Equal(0, board.Cells[5, 5]);

		board.Counters = new int[] { 4, 4, 4 };
		Ui.Click(board, Cell(1, 8).X, Cell(1, 8).Y);
		Settle();
		Assert.Equal(1, board.Cells[1, 8]);
		Assert.NotEqual(1, board.Cells[0, 0]);
		// Nine wall balls, the moved ball and three dropped colour-4 balls, one of which may land
		// on the emptied (0, 0).
		Assert.Equal(9 + 1 + 3, Balls());
		form.Close();
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 1)]
	[InlineData(1, 1)]
	[InlineData(1, -1)]
	public void FiveInARowColumnOrDiagonalVanishAndScore(int dx, int dy)
	{
		StartGame();
		int[,] map = new int[9, 9];
		// Four balls lead up to (4, 4) from the negative side of the direction, so the ball moved
		// in from (8, 8) makes five: 2 * 5 * 1 = 10.
		for (int i = 1; i <= 4; i++) map[4 - i * dx, 4 - i * dy] = 1;
		map[8, 8] = 1;
		board.Cells = map;
		Move(8, 8, 4, 4);
		Assert.Equal(0, Balls());
		Assert.Equal(10, board.Score);
		form.Close();
	}

	[Fact]
	public void LongerLineScoresMorePerBallAndLevelFollowsScore()
	{
		StartGame();
		int[,] map = new int[9, 9];
		for (int x = 0; x < 7; x++) if (x != 3) map[x, 4] = 1;
		map[3, 8] = 1;
		board.Cells = map;
		Move(3, 8, 3, 4);
		Assert.Equal(0, Balls());
		// Seven in a row scores 2 * 7 * 3 = 42, which is six per ball against two per ball for a
		// run of five.
		Assert.Equal(42, board.Score);
		Assert.True(board.Score / 7 > 10 / 5);

		board.StartLevel = 1;
		board.Score = 650;
		Assert.Equal(4, board.Level);
		board.Score = 5000;
		Assert.Equal(7, board.Level);
		form.Close();
	}

	[Fact]
	public void MoveWithoutLineDropsTheShownColours()
	{
		StartGame();
		int[,] map = new int[9, 9];
		map[0, 0] = 1;
		board.Cells = map;
		board.Counters = new int[] { 5, 6, 6 };
		Move(0, 0, 8, 8);
		int[] colours = new int[8];
		foreach (int cell in board.Cells) colours[cell]++;
		// 77 empty cells, the moved ball, and the shown colours 5, 6, 6.
		Assert.Equal(new int[] { 77, 1, 0, 0, 0, 1, 2, 0 }, colours);
		form.Close();
	}

	[Fact]
	public void DropThatCompletesALineRemovesIt()
	{
		StartGame();
		int[,] map = Ui.Pattern();
		for (int x = 0; x < 4; x++) map[x, 0] = 1;
		map[4, 0] = 0;
		map[8, 7] = 0;
		map[8, 8] = 0;
		board.Cells = map;
		board.Counters = new int[] { 1, 1, 1 };
		// The move leaves exactly (8, 6), (8, 7) and (4, 0) empty, so the three colour-1 drops
		// fill them and the one at (4, 0) completes row 0.
		Move(8, 6, 8, 8);
		for (int x = 0; x < 5; x++) Assert.Equal(0, board.Cells[x, 0]);
		Assert.Equal(10, board.Score);
		Assert.True(form.Visible && board.Visible);
		form.Close();
	}

	[Fact]
	public void UndoTakesBackTheLastMoveAndScoreOnlyOnceSettled()
	{
		StartGame();
		int[,] map = new int[9, 9];
		for (int x = 0; x < 4; x++) map[x, 4] = 1;
		map[8, 8] = 1;
		board.Cells = (int[,]) map.Clone();
		Ui.Click(board, Cell(8, 8).X, Cell(8, 8).Y);
		Ui.Click(board, Cell(4, 4).X, Cell(4, 4).Y);
		// This click comes while the ball still travels and undoes nothing; the one after settling
		// restores board and score.
		Ui.Click(board, 290, 80);
		Settle();
		Assert.Equal(new int[9, 9], board.Cells);
		Assert.Equal(10, board.Score);
		Ui.Click(board, 290, 80);
		Assert.Equal(map, board.Cells);
		Assert.Equal(0, board.Score);
		form.Close();
	}

	[Fact]
	public void PathFinderFindsAFreePathOrNull()
	{
		int[,] map = new int[3, 3];
		map[1, 0] = map[1, 1] = 1;
		ArrayList path = new PathFinder(map, 3, 3).FindPath(new Point(2, 0), new Point(0, 0));
		// The path runs from the second argument to the first, with both ends included.
		Assert.Equal(new object[] { new Point(0, 0), new Point(0, 1), new Point(0, 2), new Point(1, 2), new Point(2, 2), new Point(2, 1), new Point(2, 0) }, path.ToArray());
		map[1, 2] = 1;
		Assert.Null(new PathFinder(map, 3, 3).FindPath(new Point(2, 0), new Point(0, 0)));
	}
}
