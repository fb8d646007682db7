using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

public partial class GameBoard
{
	public GameBoard()
	{
		mapWidth = 9;
		mapHeight = 9;
		map = new int[mapWidth, mapHeight];
		nextColours = new int[3];
		
		fadeTimer = new System.Windows.Forms.Timer();
		fadeTimer.Interval = 30;
		fadeTimer.Tick += new EventHandler(OnFadeTick);
		pulseTimer = new System.Windows.Forms.Timer();
		pulseTimer.Interval = 80;
		pulseTimer.Tick += new EventHandler(OnPulseTick);
		timer = new System.Windows.Forms.Timer();
		timer.Interval = 40;
		timer.Tick += new EventHandler(OnStepTick);
		
		attrBalls = new ImageAttributes();
		attrDarkened = new ImageAttributes();
		ColorMatrix darken = new ColorMatrix();
		darken.Matrix00 = darken.Matrix11 = darken.Matrix22 = 0.75f;
		attrDarkened.SetColorMatrix(darken);
		brush = new SolidBrush(Color.Black);
		// Each Select call loads the image from the resources anew, so each is loaded once here.
		Bitmap balls = GraphicsAssets.SelectBalls();
		Bitmap digits = GraphicsAssets.SelectDigits();
		gfxBalls = new Bitmap(balls);
		// The digit strip holds the ten digits side by side, and the ball strip one square per colour.
		NumbersSz = new Size(digits.Width / 10, digits.Height);
		max_level = (byte) (balls.Width / balls.Height);
		
		InitPaint();
		pulse_delta = bubble_sz;
		
		// The board's own rules run before any owner hears of a move or a drop.
		AddChanged(new BoardChangedHandler(OnMoveEnded));
		AddAnimationFinished(new EventHandler(OnDropFinished));
	}
	
	/// <summary>
	/// Starts a game: an empty board at the start level that the difficulty gives, and the first
	/// three balls dropped.
	/// </summary>
	public void StartGame()
	{
		ClearSnapshot();
		timer.Enabled = false;
		status = BoardState.Idle;
		map = new int[mapWidth, mapHeight];
		switch (AppSettings.Difficulty)
		{
			case ChunkMode.Newbie:
				StartLevel = (byte) (max_level - 3);
				break;
			case ChunkMode.Player:
				StartLevel = (byte) (max_level - 2);
				break;
			case ChunkMode.Expert:
				StartLevel = (byte) (max_level - 1);
				break;
			default:
				StartLevel = max_level;
				break;
		}
		Score = 0;
		NewCounters();
		DropCounters();
		Redraw(ClientRectangle);
	}
	
	/// <summary>
	/// A click on a ball selects it; a click on an empty cell moves the selected ball there when a
	/// path of empty cells reaches it.
	/// </summary>
	private void SelectCell(Point cell)
	{
		if (cell.X < 0 || cell.Y < 0 || timer.Enabled || fadeTimer.Enabled)
			return;
		
		if (map[cell.X, cell.Y] > 0)
		{
			Point previous = selected_cell;
			selected_cell = cell;
			status = BoardState.Pulsing;
			pulse_width = ballSize;
			pulse_height = ballSize;
			pulseTimer.Enabled = true;
			Redraw(new Rectangle(x0 + previous.X * cell_sz, y0 + (previous.Y - 1) * cell_sz, cell_sz, cell_sz * 2));
		}
		else if (status == BoardState.Pulsing && map[selected_cell.X, selected_cell.Y] > 0 && CanMove(cell, selected_cell))
		{
			Undo_Store();
			// While the ball travels, animFadeCounter holds its colour and selected_cell its place.
			animFadeCounter = map[selected_cell.X, selected_cell.Y];
			map[selected_cell.X, selected_cell.Y] = 0;
			status = BoardState.Dragging;
			timer.Enabled = true;
		}
	}
	
	/// <summary>
	/// Orders the points in place by their distance from the cell where the last move ended.
	/// </summary>
	internal void SortPointsFromMoveLocation(Point[] points)
	{
		Array.Sort(points, delegate(Point a, Point b) { return DistanceFromMove(a) - DistanceFromMove(b); });
	}
	
	private int DistanceFromMove(Point point)
	{
		return (point.X - piece_pos.X) * (point.X - piece_pos.X) + (point.Y - piece_pos.Y) * (point.Y - piece_pos.Y);
	}
	
	/// <summary>
	/// Moves the travelling ball one cell along path, whose first point is the cell it stands on.
	/// </summary>
	private void OnStepTick(object sender, EventArgs e)
	{
		Point from = (Point) path[0];
		path.RemoveAt(0);
		selected_cell = (Point) path[0];
		Redraw(new Rectangle(x0 + from.X * cell_sz, y0 + from.Y * cell_sz, cell_sz, cell_sz));
		
		if (path.Count == 1)
		{
			timer.Enabled = false;
			map[selected_cell.X, selected_cell.Y] = animFadeCounter;
			animFadeCounter = 0;
			status = BoardState.Idle;
			piece_pos = selected_cell;
			if (Changed != null)
				Changed(this, new CellSelection(selected_cell));
		}
		Redraw(new Rectangle(x0 + selected_cell.X * cell_sz, y0 + selected_cell.Y * cell_sz, cell_sz, cell_sz));
	}
	
	private void OnMoveEnded(object sender, CellSelection e)
	{
		// A move that makes no line brings the three balls shown in the header.
		if (!RemoveLines())
			DropCounters();
	}
	
	private void OnDropFinished(object sender, EventArgs e)
	{
		RemoveLines();
	}
	
	/// <summary>
	/// Takes every run of five or more balls of one colour in a row, column or diagonal off the
	/// board. A run of n balls scores 2 * n * (n - 4), so each ball of a longer run counts more.
	/// </summary>
	private bool RemoveLines()
	{
		int[,] directions = { { 1, 0 }, { 0, 1 }, { 1, 1 }, { 1, -1 } };
		ArrayList found = new ArrayList();
		int gained = 0;
		
		for (int x = 0; x < mapWidth; x++)
			for (int y = 0; y < mapHeight; y++)
				for (int d = 0; d < 4; d++)
				{
					int dx = directions[d, 0];
					int dy = directions[d, 1];
					// A run is counted once, from its first ball.
					if (map[x, y] <= 0 || ColourAt(x - dx, y - dy) == map[x, y])
						continue;
					
					int length = 1;
					while (ColourAt(x + length * dx, y + length * dy) == map[x, y])
						length++;
					
					if (length >= 5)
					{
						gained += 2 * length * (length - 4);
						for (int i = 0; i < length; i++)
						{
							Point point = new Point(x + i * dx, y + i * dy);
							if (!found.Contains(point))
								found.Add(point);
						}
					}
				}
		
		if (found.Count == 0)
			return false;
		
		StartFlip((Point[]) found.ToArray(typeof(Point)));
		Score += gained;
		return true;
	}
	
	private int ColourAt(int x, int y)
	{
		if (x < 0 || y < 0 || x >= mapWidth || y >= mapHeight)
			return 0;
		return map[x, y];
	}
	
	/// <summary>
	/// Drops the colours of Counters on random empty cells and shows three new ones.
	/// </summary>
	private void DropCounters()
	{
		ArrayList empty = new ArrayList();
		for (int x = 0; x < mapWidth; x++)
			for (int y = 0; y < mapHeight; y++)
				if (map[x, y] == 0)
					empty.Add(new Point(x, y));
		
		Point[] points = new Point[Math.Min(nextColours.Length, empty.Count)];
		for (int i = 0; i < points.Length; i++)
		{
			int pick = random.Next(empty.Count);
			points[i] = (Point) empty[pick];
			empty.RemoveAt(pick);
		}
		
		StartDrop(points);
		NewCounters();
	}
	
	/// <summary>
	/// Draws the next three colours from the first level colours of the ball strip.
	/// </summary>
	private void NewCounters()
	{
		for (int i = 0; i < nextColours.Length; i++)
			nextColours[i] = random.Next(level) + 1;
		DrawCounters();
	}
}

/// <summary>
/// Names the board cell where a move ended.
/// </summary>
public class CellSelection : EventArgs
{
	public Point Cell;
	
	public CellSelection(Point cell)
	{
		Cell = cell;
	}
}
