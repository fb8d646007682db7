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
		incomingBlocks = new int[3];
		
		fadeTimer = new System.Windows.Forms.Timer();
		fadeTimer.Interval = 30;
		fadeTimer.Tick += new EventHandler(Game_Tick);
		pulseTimer = new System.Windows.Forms.Timer();
		pulseTimer.Interval = 80;
		pulseTimer.Tick += new EventHandler(OnPulseTick);
		timer = new System.Windows.Forms.Timer();
		timer.Interval = 40;
		timer.Tick += new EventHandler(OnStepTick);
		
		attrGarbageSprite = new ImageAttributes();
		attrDarkened = new ImageAttributes();
		ColorMatrix darken = new ColorMatrix();
		darken.Matrix00 = darken.Matrix11 = darken.Matrix22 = 0.75f;
		attrDarkened.SetColorMatrix(darken);
		brush = new SolidBrush(Color.Black);
		gfxGarbage = new Bitmap(GraphicsAssets.SelectBalls());
		// The digit strip holds the ten digits side by side, and the ball strip one square per colour.
		NumbersSz = new Size(GraphicsAssets.SelectDigits().Width / 10, GraphicsAssets.SelectDigits().Height);
		max_level = (byte) (GraphicsAssets.SelectBalls().Width / GraphicsAssets.SelectBalls().Height);
		
		InitPaint();
		pulse_delta = bubble_sz;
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
	
	private void OnStepTick(object sender, EventArgs e)
	{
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
