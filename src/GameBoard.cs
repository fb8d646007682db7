/*
 * Implements the game board as a custom-drawn Windows Forms control. It holds a grid of coloured
 * balls, the score and a one-step undo snapshot. All drawing goes through Redraw, which repaints a
 * clipped area of an off-screen bitmap and invalidates it; OnPaint only copies that bitmap to the
 * screen. Three timers drive the animations: OnFadeTick grows or shrinks the balls listed by
 * StartDrop or StartFlip and then writes their final values into the map. OnPulseTick bounces the
 * selected ball, and mouse handlers turn presses into cell selections, the menu request or an
 * undo.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public partial class GameBoard:Control
{
	private bool paused;
	private Bitmap gfxBuffer;
	private Bitmap gfxBalls;
	private Random random;

	private int boundWidth;
	private int boundHeight;

	/// <summary>
	/// Set only by StartDrop, so that the end of a grow animation raises AnimationFinished and the
	/// end of a flip does not.
	/// </summary>
	private bool dropping;
	/// <summary>
	/// Colours of the upcoming balls. Redraw reads entries 0 to 2, and StartDrop reads one entry
	/// for each dropped point.
	/// </summary>
	private int[] nextColours;
	/// <summary>
	/// Scale factor for the header buttons, whose positions are laid out for a 240-pixel-wide
	/// board; for example, a 480-pixel background gives 2.
	/// </summary>
	private int key_resize;
	private int fade_step;

	private byte cell_sz;
	private byte ballSize;
	private byte bubble_sz;

	private bool menu_pressed;
	private bool undo_pressed;
	private bool undo_available;

	private byte mapHeight, mapWidth;
	private int x0, y0;

	private int pressX, pressY;

	private ArrayList path;

	private byte start_level;
	private byte level;
	private byte max_level;

	/// <summary>
	/// Cell values: a positive number is a ball colour and zero is empty. A negative number is a
	/// ball that is still animating, which is drawn from its absolute value and counts as empty.
	/// </summary>
	private int[,] map;
	/// <summary>
	/// Holds a cloned copy of the map and score, so that later moves do not change the snapshot.
	/// </summary>
	private int[,] map_undo;
	private int points_undo;
	/// <summary>
	/// Current game status.
	/// </summary>
	private BoardState status;

	private System.Windows.Forms.Timer timer;
	private System.Windows.Forms.Timer pulseTimer;
	private System.Windows.Forms.Timer fadeTimer;

	private Point selected_cell;
	/// <summary>
	/// Current ball size in pixels during Moving animations, stepped by fade_delta each fade tick.
	/// </summary>
	private int animFadeCounter;
	private int fade_delta;
	private Point[] animate_points;
	private Point piece_pos;

	/// <summary>
	/// Amount pulse_height changes each pulse tick; its sign flips at the ends of the pulse range.
	/// </summary>
	private int pulse_delta;
	private int pulse_width;
	private int pulse_height;

	private int points;
	private int best_points;
	private Rectangle update_area;
	
	private ImageAttributes attrBalls;
	private ImageAttributes attrDarkened;
	private Size NumbersSz;
	private Brush brush;
	
	private BoardChangedHandler Changed;
	private EventHandler MenuRequested;
	private EventHandler AnimationFinished;
	
	public delegate void BoardChangedHandler(object sender, CellSelection e);
	
	public enum BoardState
	{
		Idle = 0,
		Pulsing = 1,
		Dragging = 2,
		Moving = 3
	}
	
	public bool IsPaused
	{
		get { return paused; }
		set { paused = value; }
	}
	
	public int[] Counters
	{
		get { return nextColours; }
		set { nextColours = value; }
	}
	
	/// <summary>
	/// Synchronized locks on the instance, so adding and removing handlers from different threads
	/// do not race on the delegate.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddChanged(BoardChangedHandler handler)
	{
		this.Changed += handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveChanged(BoardChangedHandler handler)
	{
		this.Changed -= handler;
	}
	
	/// <summary>
	/// Returns the remaining place in map.
	/// </summary>
	public int CountEmptyCells()
	{
		// Negative cells count as empty too, so balls that are still growing leave room in the
		// count.
		int result = 0;
		
		for (int x = 0; x < mapWidth; x++)
			for (int y = 0; y < mapHeight; y++)
			{
				if (map[x, y] <= 0)
				{
					result++; 
				}
			}
		
		return result;
	}
	
	public byte StartLevel
	{
		get { return start_level; }
		set { start_level = value; level = start_level; }
	}
	
	public byte Level
	{
		get { return level; }
		set { level = value; }
	}
	
	public int BestScore
	{
		get { return best_points; }
		set { best_points = value; }
	}
	
	public int Columns
	{
		get { return mapWidth; }
	}
	
	public int Rows
	{
		get { return mapHeight; }
	}
	
	public int[,] Cells
	{
		get { return map; }
		set { map = value; }
	}
	
	public int Score
	{
		get { return points; }
		set
		{
			// Level rises by one for every 200 points above the start level and is capped at
			// max_level; for example, start level 2 and 650 points give 2 + 3 = 5. The redraw
			// covers the header strip above the grid.
			points = value; level = (byte) System.Math.Min(start_level + (points / 200), max_level);
			Redraw(new Rectangle(0, 0, Width, y0));
		}
	}
	
	private void OnFadeTick(object sender, System.EventArgs e)
	{
		// The animation size steps toward ballSize when growing or toward 0 when shrinking.
		// Once it passes the limit, the cells are finalized.
		if ((fade_delta == fade_step && animFadeCounter < ballSize) || (fade_delta == -fade_step && animFadeCounter > 0))
		{
			// Each step resizes every animated ball, so each of their cells is redrawn.
			animFadeCounter += fade_delta;
			
			for (int i = 0; i < animate_points.Length; i++)
			{
				System.Drawing.Rectangle clip = new System.Drawing.Rectangle(x0 + (animate_points[i].X * cell_sz), y0 + (animate_points[i].Y * cell_sz), cell_sz, cell_sz);
				Redraw(clip);
			}
		}
		else
		{
			// Growing cells become real balls by dropping their negative sign; shrinking cells
			// become empty.
			if (fade_delta > 0)
			{
				for (int i = 0; i < animate_points.Length; i++)
				{
					map[animate_points[i].X, animate_points[i].Y] = System.Math.Abs(map[animate_points[i].X, animate_points[i].Y]);
				}
			}
			else
			{
				for (int i = 0; i < animate_points.Length; i++)
				{
					map[animate_points[i].X, animate_points[i].Y] = 0;
				}
			}
			
			animFadeCounter = 0;
			fade_delta = 0;
			
			// animFadeCounter and fade_delta are reset first, so the redraws below already show
			// the final cell values.
			fadeTimer.Enabled = false;
			
			for (int i = 0; i < animate_points.Length; i++)
			{
				System.Drawing.Rectangle clip = new System.Drawing.Rectangle(x0 + (animate_points[i].X * cell_sz), y0 + (animate_points[i].Y * cell_sz), cell_sz, cell_sz);
				Redraw(clip);
			}
			
			animate_points = null;
			status = BoardState.Idle;

			// dropping is set only by StartDrop, so AnimationFinished fires only after new balls
			// finish appearing.
			if (dropping)
			{
				dropping = false;
				if (AnimationFinished != null)
					AnimationFinished(this, new EventArgs());		
			}
		}
	}
	
	protected void OnPulseTick(object sender, EventArgs e)
	{
		if (status == BoardState.Pulsing)
		{
			// The height bounces between seven eighths of ballSize and ballSize; with ballSize 40
			// that is 35 to 40, changing by pulse_delta each tick.
			if (pulse_height < ballSize * 7 / 8)
			{
				pulse_delta = -pulse_delta;
				pulse_height = ballSize * 7 / 8;
			}
			else if (pulse_height > ballSize)
			{
				pulse_height = ballSize;
				pulse_delta = -pulse_delta;
			}
			else
			{
				pulse_height -= pulse_delta;
			}
		}
		else
		{
			// Once the selection is no longer pulsing, the ball is restored to full size and the
			// timer stops itself.
			pulse_height = ballSize;
			pulse_width = ballSize;
			pulseTimer.Enabled = false;
		}
		
		// The area covers the selected cell and the one above it, because Redraw's vertical offset
		// for the pulsing ball can move it upward.
		Redraw(new Rectangle(x0 + selected_cell.X * cell_sz, y0 + (selected_cell.Y - 1) * cell_sz, cell_sz, cell_sz * 2));
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			brush.Dispose();
			gfxBuffer.Dispose();
			gfxBalls.Dispose();
			timer.Dispose();
			fadeTimer.Dispose();
			pulseTimer.Dispose();
		}
		
		base.Dispose(disposing);
	}
	
	protected override void OnPaint(PaintEventArgs args)
	{
		// Only the invalidated area is copied from the off-screen buffer, which already holds the
		// background.
		args.Graphics.DrawImage(gfxBuffer, args.ClipRectangle, args.ClipRectangle, GraphicsUnit.Pixel);
	}
	
	/// <summary>
	/// Left empty because every pixel comes from gfxBuffer, so there is no background to erase
	/// first.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs args)
	{
	}

	
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
	}
	
	protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
	{
		base.OnMouseUp(e);
		
		pressX = e.X;
		pressY = e.Y;
		
		// GetCellPosWhere returns -1 on any axis outside the grid.
		SelectCell(GetCellPosWhere(pressX, pressY));
		
		if (menu_pressed)
		{
			menu_pressed = false;
			// Releasing anywhere after pressing the menu button asks for the menu; the release
			// position is not checked.
			Rectangle rect_setting = new Rectangle(80*key_resize, 30*key_resize, 50*key_resize, 20*key_resize);
			Redraw(rect_setting);
			
			if (AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			
			if (MenuRequested != null)
				MenuRequested(this, new EventArgs());
		}
		
		if (undo_pressed)
		{
			undo_pressed = false;
			Rectangle rect_undo = new Rectangle(135*key_resize, 30*key_resize, 20*key_resize, 20*key_resize);
			Redraw(rect_undo);
			
			if (AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			
			Undo();
		}
	}
	
	private void Undo()
	{
		if (undo_available)
		{
			// Undo is a single step: the snapshot is used once and undo_available is cleared.
			map = map_undo;
			map_undo = null;
			
			// Going through the Score setter also recomputes the level and repaints the header.
			Score = points_undo;
			points_undo = 0;

			undo_available = false;

			Redraw(ClientRectangle);
		}
	}
	
	private void Undo_Store()
	{
		// Clone copies the cells, so later changes to map do not reach the snapshot. The undo
		// button is then redrawn so its inactive image goes away.
		map_undo = (int[,]) map.Clone();
		points_undo = points;
		undo_available = true;
		
		Rectangle rect_undo = new Rectangle(135*key_resize, 30*key_resize, 20*key_resize, 20*key_resize);
		Redraw(rect_undo);
	}
	
	private bool CanMove(Point point, Point start)
	{
		// A new PathFinder is made on each call. The path it finds is kept in the path field for
		// use after a true result, and a null result clears it.
		PathFinder finder = new PathFinder(map, mapWidth, mapHeight);
		ArrayList bubbles = finder.FindPath(point, start);
		if (bubbles != null)
		{
			path = bubbles;
			return true;
		}
		
		path = null;
		return false;
	}
	
	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		
		pressX = e.X;
		pressY = e.Y;

		Rectangle rect_setting = new Rectangle(80*key_resize , 30*key_resize, 50*key_resize, 20*key_resize);
		if (e.X >= rect_setting.Left && e.X <= rect_setting.Right && e.Y >= rect_setting.Top && e.Y <= rect_setting.Bottom)
		{
			menu_pressed = true;
			Redraw(rect_setting);
		}
		else if (undo_available && !timer.Enabled && !fadeTimer.Enabled)
		{
			Rectangle rect_undo = new Rectangle(135*key_resize , 30*key_resize, 20*key_resize, 20*key_resize);
			if (e.X >= rect_undo.Left && e.X <= rect_undo.Right && e.Y >= rect_undo.Top && e.Y <= rect_undo.Bottom)
			{
				undo_pressed = true;
				Redraw(rect_undo);
			}
		}
	}
	
	protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
	{
		base.OnMouseMove(e);
	}
	
	private Point GetCellPosWhere(int x, int y)
	{
		
		int xx = -1;
		int yy = -1;
		
		// Each axis is converted on its own, so one coordinate can be -1 while the other is valid.
		// For example, with x0 15 and 50-pixel cells, x 130 gives (130 - 15) / 50 = 2.
		if (x >= x0)
			xx = (x - x0) / cell_sz;
		
		if (y >= y0)
			yy = (y - y0) / cell_sz;
		
		if (xx >= mapWidth)
		{
			xx = -1;
		}
		if (yy >= mapHeight)
		{
			yy = -1;
		}
		return new Point(xx, yy);
	}
	
	private void InitPaint()
	{
		Height = GraphicsAssets.SelectBackground().Height;
		Width = GraphicsAssets.SelectBackground().Width;
		
		boundHeight = GraphicsAssets.SelectBackground().Height;
		boundWidth = GraphicsAssets.SelectBackground().Width;
		
		// Backgrounds wider than 240 pixels use 50-pixel cells and a fade step of 4; smaller ones
		// use 25-pixel cells and a step of 2.
		if (boundWidth > 240)
		{
			cell_sz = 50;
			fade_step = 4;
			bubble_sz = 2;
		}
		else
		{
			cell_sz = 25;
			fade_step = 2;
			bubble_sz = 1;
		}
		ballSize = (byte) GraphicsAssets.SelectBalls().Height;
		// The grid is centred horizontally and sits at the bottom, with a bottom margin equal to
		// x0. For example, a 480-pixel width with 9 columns of 50 pixels gives x0 = 15.
		x0 = (Bounds.Width - cell_sz * mapWidth) / 2;
		y0 = Bounds.Height - (cell_sz * mapHeight) - x0;
		
		key_resize = boundWidth / 240;
		
		// The old buffer is disposed before a new one is made at the background's size.
		if (gfxBuffer != null)
			gfxBuffer.Dispose();
		
		gfxBuffer = null;
		gfxBuffer = new Bitmap(boundWidth, boundHeight);
		
		random = new Random(System.Environment.TickCount);
		
		Redraw(Bounds);
	}
	
	public void Redraw(Rectangle clip)
	{
		if (gfxBuffer != null)
		{
			using (Graphics offGraphics = System.Drawing.Graphics.FromImage(gfxBuffer))
			{
				// The clip is converted to a range of columns and rows, where the stop value is
				// exclusive and +1 takes in a partly covered cell. For example, with x0 15, a clip
				// from 15 to 65 gives columns 0 and 1.
				int startCol = (clip.Left - x0) / cell_sz;
				if (startCol < 0)
					startCol = 0;
				
				int stopCol = ((clip.Right - x0) / cell_sz) + 1;
				if (stopCol > mapWidth)
					stopCol = mapWidth;
				
				int startRow = (clip.Top - y0) / cell_sz;
				if (startRow < 0)
					startRow = 0;
				
				int stopRow = ((clip.Bottom - y0) / cell_sz) + 1;
				if (stopRow > mapHeight)
					stopRow = mapHeight;
				
				// The background is restored under the clip first, so cleared or shrinking balls
				// leave no trace.
				offGraphics.DrawImage(GraphicsAssets.SelectBackground(), clip, clip, GraphicsUnit.Pixel);
				
				// The header is redrawn only when the clip reaches above the grid. It shows the
				// score, the best score (at least the current score) and three centred slots for
				// the next colours.
				if (clip.Top < y0)
				{
					DrawSevenSegment(offGraphics, points, new Rectangle(x0, y0 - cell_sz - x0, cell_sz * 3 - x0, cell_sz), true);
					
					DrawSevenSegment(offGraphics, System.Math.Max(best_points, points), new Rectangle(x0 + cell_sz * 6 + x0, y0 - cell_sz - x0, cell_sz * 3 - x0, cell_sz), true);

					for (int i = 0; i < 3; i++)
					{
						Rectangle slot = new System.Drawing.Rectangle((boundWidth - cell_sz * 3) / 2 + cell_sz * i + bubble_sz, y0 - cell_sz - x0 + bubble_sz, ballSize, ballSize);
						if (nextColours[i] > 0)
						{
							// The ball image is a strip of sprites: colour n is taken from x
							// offset ballSize * (n - 1).
							offGraphics.DrawImage(GraphicsAssets.SelectBalls(), slot, ballSize * (nextColours[i] - 1), 0, ballSize, ballSize, GraphicsUnit.Pixel, attrBalls);
						}
					}
				}
				
				/// Draw matrix.
				for (int x = startCol; x < stopCol; x++)
					for (int y = startRow; y < stopRow; y++)
					{
						// While dragging, the selected cell is skipped here. The pulsing cell and
						// negative cells are also left out, because the switch below draws them.
						if (status != BoardState.Dragging || selected_cell.X != x || selected_cell.Y != y)
						{
							Rectangle cell_rect = new Rectangle((x0 + (x * cell_sz)) + bubble_sz, (y0 + (y * cell_sz)) + bubble_sz, ballSize, ballSize);

							if (map[x, y] > 0)
							{
								if (status != BoardState.Pulsing || selected_cell.X != x || selected_cell.Y != y)
								{
									offGraphics.DrawImage(GraphicsAssets.SelectBalls(), cell_rect, ballSize * (map[x, y] - 1), 0, ballSize, ballSize, GraphicsUnit.Pixel, attrBalls);
								}
							}
						}
					}
				
				/// Draw animated cells.
				switch (status)
				{
					case BoardState.Pulsing:
					{
						if (selected_cell.X >= startCol && selected_cell.X <= stopCol && selected_cell.Y >= startRow && selected_cell.Y <= stopRow)
						{
							Rectangle item = new Rectangle((x0 + (selected_cell.X * cell_sz)) + bubble_sz + ((ballSize - pulse_width) / 2), y0 + (selected_cell.Y * cell_sz) + bubble_sz + ((ballSize - pulse_height) / 2) + ((ballSize - 2 * bubble_sz - pulse_height) * 3 / 2), pulse_width, pulse_height);

							if (map[selected_cell.X, selected_cell.Y] > 0)
							{
								offGraphics.DrawImage(GraphicsAssets.SelectBalls(), item, ballSize * (map[selected_cell.X, selected_cell.Y] - 1), 0, ballSize, ballSize, GraphicsUnit.Pixel, attrBalls);
							}
						}
						break;
					}
					case BoardState.Dragging:
					{
						if (selected_cell.X >= startCol && selected_cell.X <= stopCol && selected_cell.Y >= startRow && selected_cell.Y <= stopRow)
						{
							Rectangle item = new Rectangle((x0 + (selected_cell.X * cell_sz)) + bubble_sz, y0 + (selected_cell.Y * cell_sz) + bubble_sz, ballSize, ballSize);

							// In the Dragging state, animFadeCounter is used as the colour index
							// of the sprite.
							offGraphics.DrawImage(GraphicsAssets.SelectBalls(), item, ballSize * (animFadeCounter - 1), 0, ballSize, ballSize, GraphicsUnit.Pixel, attrBalls);
						}
						break;
					}
					case BoardState.Moving:
					{
						for (int i = 0; i < animate_points.Length; i++)
						{
							Point one_point = animate_points[i];
							if (one_point.X >= startCol && one_point.X <= stopCol && one_point.Y >= startRow && one_point.Y <= stopRow)
							{
								// Animated balls are drawn centred at size animFadeCounter, using
								// the absolute value because animating cells are stored negative.
								Rectangle item = new Rectangle((x0 + (one_point.X * cell_sz)) + bubble_sz + ((ballSize - animFadeCounter) / 2), y0 + (one_point.Y * cell_sz) + bubble_sz + ((ballSize - animFadeCounter) / 2), ballSize - (ballSize - animFadeCounter), ballSize - (ballSize - animFadeCounter));

								offGraphics.DrawImage(GraphicsAssets.SelectBalls(), item, ballSize * (System.Math.Abs(map[one_point.X, one_point.Y]) - 1), 0, ballSize, ballSize, GraphicsUnit.Pixel, attrBalls);
							}
						}
						break;
					}
					default:
						break;
				}
				
				// Pressed and inactive button images are drawn over the background last.
				if (menu_pressed)
				{
					offGraphics.DrawImage(GraphicsAssets.SelectMenuPressed(), 80 * key_resize, 30 * key_resize);
				}
				
				if (undo_pressed)
				{
					offGraphics.DrawImage(GraphicsAssets.SelectUndoPressed(), 135 * key_resize, 30 * key_resize);
				}
				else if (!undo_available)
				{
					offGraphics.DrawImage(GraphicsAssets.SelectUndoInactive(), 135 * key_resize, 30 * key_resize);
				}
			}
		}
		
		// Invalidate runs even when no buffer exists yet.
		Invalidate(clip);
	}
	
	private void DrawSevenSegment(Graphics graphics, int value, Rectangle rect, bool fixed_width)
	{
		// The value is padded to at least five digits; for example, 42 becomes "00042".
		string value_text = value.ToString("00000");
		
		if (!fixed_width)
		{
			// Without a fixed width, the rectangle shrinks to fit the digits plus one pixel each,
			// but never grows.
			int check_length = (NumbersSz.Width + 1) * value_text.Length;
			if (check_length < rect.Width)
			{
				rect.Width = check_length;
			}
		}
		
		for (int i = 1; i <= value_text.Length; i++)
		{
			// Digits are drawn from the rightmost one leftward. Subtracting 48 turns the character
			// into 0 to 9, and that number selects the glyph in the digit strip. Horizontal
			// centring assumes five digits.
			byte character = (byte) (value_text[value_text.Length - i] - 48);
			graphics.DrawImage(GraphicsAssets.SelectDigits(), new Rectangle(rect.Right - NumbersSz.Width * i - (rect.Width - NumbersSz.Width * 5) / 2, rect.Top + (rect.Height - NumbersSz.Height) / 2, NumbersSz.Width, NumbersSz.Height), NumbersSz.Width * character, 0, NumbersSz.Width, NumbersSz.Height, GraphicsUnit.Pixel, attrDarkened);
		}
	}

	internal void StartDrop(Point[] points)
	{
		animate_points = points;
		SortPointsFromMoveLocation(points);
		
		for (int i= 0; i < points.Length; i++)
		{
			// The new balls are stored negative so they are drawn growing and still count as
			// empty. points[i] takes nextColours[i] in the sorted order.
			map[points[i].X, points[i].Y] = - nextColours[i];
		}
		
		// The grow animation starts near zero size. With key_resize 2 it starts at 0 and grows in
		// steps of 4 until it reaches ballSize, after which OnFadeTick makes the values positive.
		status = BoardState.Moving;
		
		dropping = true;
		animFadeCounter = 2 - key_resize;
		fade_delta = fade_step;
		fadeTimer.Enabled = true;
		
		if (AppSettings.SoundEnabled)
		{
			SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.AppearSoundFile));
		}
	}
	
	
	internal void StartFlip(Point[] points)
	{
		animate_points = points;
		SortPointsFromMoveLocation(points);
		
		for (int i = 0; i < points.Length; i++)
		{
			// Negating marks these cells for the shrink animation; OnFadeTick then clears them.
			map[points[i].X, points[i].Y] = -map[points[i].X, points[i].Y];
		}
		
		status = BoardState.Moving;
		
		// The shrink starts at full size and runs down to zero. dropping is left unset, so no
		// AnimationFinished follows a flip.
		animFadeCounter = ballSize;
		fade_delta = -fade_step;
		fadeTimer.Enabled = true;

		if (AppSettings.SoundEnabled)
		{
			SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.CompleteSoundFile));
		}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddMenuRequested(EventHandler handler)
	{
		this.MenuRequested += handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveMenuRequested(EventHandler handler)
	{
		this.MenuRequested -= handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddAnimationFinished(EventHandler handler)
	{
		this.AnimationFinished += handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveAnimationFinished(EventHandler handler)
	{
		this.AnimationFinished -= handler;
	}
	
	internal void DrawCounters()
	{
		// This area covers the three next-colour slots and is four ball sizes wide.
		Rectangle setup_area = new System.Drawing.Rectangle((boundWidth - cell_sz * 3) / 2, y0 - cell_sz - x0, ballSize * 4, cell_sz);
		Redraw(setup_area);
	}
	
	internal void ClearSnapshot()
	{
		// The snapshot is dropped without redrawing the undo button.
		map_undo = null;
		points_undo = 0;
		undo_available = false;
	}

}
