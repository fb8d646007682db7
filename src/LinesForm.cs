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
		board.Visible = false;
		Controls.Add(menu);
		Controls.Add(board);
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
