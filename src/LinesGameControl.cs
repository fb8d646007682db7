/*
 * Draws and drives the start menu of a Lines game as an owner-drawn control: OnPaint only copies
 * from an off-screen bitmap, and RedrawRegion is the one place that renders into that bitmap and
 * then invalidates the area. The state field picks which part owns input and drawing: the
 * seven-button menu, the on-screen keyboard, the page dialog or the options panel. Mouse and key
 * events are routed to that part. The parts report back through callbacks: redraw requests go to
 * RedrawRegion, and results call one of the two DoDrawing overloads, which set state,
 * currentScreen and the dialog text before redrawing. Settings are read from XML in the
 * constructor and written, with the scores, by SaveAll.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

public class LinesGameControl : System.Windows.Forms.Control
{
	/// <summary>
	/// Top-level input mode. RedrawRegion, OnMouseDown and OnMouseUp switch on it, and EnterName
	/// and EnterCode share the one keyboard object.
	/// </summary>
	public enum GameState
	{
		Menu = 0,
		EnterName = 1,
		Dialog = 2,
		Exiting = 3,
		EnterCode = 4
	}

	/// <summary>
	/// Which dialog the page navigator is showing while state is Dialog, with Board when none is
	/// shown. OnPageSelected reads it to decide what an Ok, Yes or No press means.
	/// </summary>
	public enum ScreenKind
	{
		Board = 0,
		Start = 1,
		ConfirmNewGame = 2,
		ConfirmExit = 3,
		HighScores = 4,
		Help = 5,
		GameOver = 6,
		RegistrationThanks = 7,
		RegistrationFailed = 8,
		RegistrationPrompt = 9,
	}
	//messages we can send to creator container
	private EventHandler finished;
	/// <summary>
	/// Raised by menu item 0, and only while canContinue is true.
	/// </summary>
	private EventHandler resumeRequested;
	private EventHandler refreshed;
	private EventHandler changed;
	//

	//data
	private Bitmap		backBuffer		= null;

	/// <summary>
	/// Menu row height, set to a tenth of the window height in Init. For a 320-pixel-high
	/// background this gives 32.
	/// </summary>
	private int			cellSize		= 0;
	/// <summary>
	/// Width of a menu button, two thirds of the window width, so 160 for a 240-wide window.
	/// </summary>
	private int			xWidth			= 0;
	/// <summary>
	/// Number of menu rows, used both by GetItemPoint layout and by the hit test in OnMouseDown.
	/// </summary>
	private int			itemCount		= 7;
	/// <summary>
	/// Top of the keyboard in control coordinates. The keyboard reports redraw areas relative to
	/// it, and OnKeyboardRedraw adds it back.
	/// </summary>
	private int			yOffset			= 0;

	private int			windowWidth		= 0;
	private int			windowHeight	= 0;
	//high score
	private int					selectedItem		= -1;
	private OnScreenKeyboard	keyboard			= null;
	private PageNavigator		pages				= null;
	private OptionsPanel		options				= null;
	private ScoreTable			scores				= null;
	/// <summary>
	/// Last pressed flag reported by the keyboard, passed back to keyboard.Draw so the key is drawn
	/// in the matching look.
	/// </summary>
	private bool			keyPressed				= false;
	//

	private int				score		= 0;
	/// <summary>
	/// True while there is a game to resume. It disables item 0 in drawing and selection, and makes
	/// New Game ask for confirmation first.
	/// </summary>
	private bool			canContinue = false;
	private GameState		state		= GameState.Menu;
	private ScreenKind		currentScreen = ScreenKind.Board;

	/// <summary>
	/// Ticks once a second into OnCountdownTick while enabled.
	/// </summary>
	private Timer			demoTimer = new Timer();
	private int				demoCount = 0;
	/// <summary>
	/// Layout scale, 1 or 2, chosen in Init from the window width. It sets the left margin of the
	/// version text.
	/// </summary>
	private byte ceil = 0;
	private System.Drawing.Font smallFont = null;
	/// <summary>
	/// While true, RedrawRegion draws only the page navigator and mouse presses and releases are
	/// ignored. OnCountdownTick clears it when the count runs out.
	/// </summary>
	bool showCredits = false;

	/// <summary>
	/// Settings are loaded before Init builds the child parts and draws the first frame.
	/// </summary>
	public LinesGameControl()
	{
		LoadSettings();
		Init();

		demoTimer.Interval = 1000;
		demoTimer.Tick += new EventHandler(OnCountdownTick);
	}

	protected void SendSignal(int signal)
	{
	}

	
	/// <summary>
	/// Shows the countdown layout with the current count as its last line, redraws everything, then
	/// decrements. Starting from demoCount 3, four ticks show 3, 2, 1 and 0, and the tick that
	/// shows 0 also stops the timer and clears showCredits.
	/// </summary>
	protected void OnCountdownTick(object sender, EventArgs e)
	{
		pages.SetLayout(Phase.Countdown);
		pages.Lines[pages.Lines.Length-1] = demoCount.ToString();
		RedrawRegion(base.Bounds);

		demoCount--;
		if(demoCount < 0)
		{
			demoTimer.Enabled = false;
			showCredits = false;
		}
	}

	public bool CanContinue
	{
		get
		{return canContinue;}
		set
		{canContinue = value;}
	}

	/// <summary>
	/// Keys reach the on-screen keyboard only in the two text-entry states; in other states only
	/// the base handling runs.
	/// </summary>
	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown (e);

		if(state == GameState.EnterName || state == GameState.EnterCode)
			keyboard.HandleKeyDown(e);
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		base.OnKeyUp (e);

		if(state == GameState.EnterName || state == GameState.EnterCode)
			keyboard.HandleKeyUp(e);
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			backBuffer.Dispose();
		}

		base.Dispose(disposing);
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize (e);
	}

	/// <summary>
	/// Renders just draw_area into the back buffer, then invalidates the same area so OnPaint
	/// copies it to the screen. The layers are drawn in order: menu background, the layer for the
	/// current state, then the version line. Without a back buffer, the area is only invalidated.
	/// </summary>
	public void RedrawRegion(Rectangle draw_area)
	{
		if(backBuffer != null)
		{
			Graphics grfx = Graphics.FromImage(backBuffer);
			if(showCredits)
			{
				pages.Draw(grfx, draw_area);
			}
			else
			{
				//draw background first
				grfx.DrawImage(GraphicsAssets.SelectMenu(), draw_area, draw_area, GraphicsUnit.Pixel);
				switch(state)
				{
					case GameState.Menu:
					{
						// Only the disabled item 0 and the currently pressed item are drawn over
						// the background here.
						Point pnt = GetItemPoint(0);
						if(canContinue == false)
							grfx.DrawImage(GraphicsAssets.SelectButton0Inactive(), pnt.X, pnt.Y);
						//----
						if(selectedItem >= 0)
						{
							pnt = GetItemPoint(selectedItem);
							switch (selectedItem)
							{
								case 0:
									// Item 0 never shows as pressed when there is nothing to
									// continue, which matches OnMouseDown refusing to select it.
									if(canContinue == true)
										grfx.DrawImage(GraphicsAssets.SelectButton0Pressed(), pnt.X, pnt.Y);
									break;
								case 1:
									grfx.DrawImage(GraphicsAssets.SelectButton1Pressed(), pnt.X, pnt.Y);
									break;
								case 2:
									grfx.DrawImage(GraphicsAssets.SelectButton2Pressed(), pnt.X, pnt.Y);
									break;
								case 3:
									grfx.DrawImage(GraphicsAssets.SelectButton3Pressed(), pnt.X, pnt.Y);
									break;
								case 4:
									grfx.DrawImage(GraphicsAssets.SelectButton4Pressed(), pnt.X, pnt.Y);
									break;
								case 5:
									grfx.DrawImage(GraphicsAssets.SelectButton5Pressed(), pnt.X, pnt.Y);
									break;
								case 6:
									grfx.DrawImage(GraphicsAssets.SelectButton6Pressed(), pnt.X, pnt.Y);
									break;
							}
						}
						break;
					}
					case GameState.EnterName:
					case GameState.EnterCode:
						keyboard.Draw(grfx, draw_area, keyPressed);
						break;
					case GameState.Exiting:
						options.DrawOptions (grfx, draw_area);
						break;
					case GameState.Dialog:
						pages.Draw (grfx, draw_area);
						break;
				}

				// The version line is drawn in every state except credits. It sits 5*ceil from the
				// left edge, one text-line height (measured with "M") above the bottom.
				Brush textBrush = new SolidBrush(Color.WhiteSmoke);
				try
				{
					grfx.DrawString("Lines " + AppSettings.Version + " " + GetRegistrationStatus(), smallFont, textBrush,	5*ceil, windowHeight - grfx.MeasureString("M", smallFont).Height-1);
				}
				finally
				{
					textBrush.Dispose();
				}
			}
			grfx.Dispose();
		}
		//here we should invalidate
		base.Invalidate(draw_area);
	}

	private string GetRegistrationStatus()
	{
		return "";
	}

	/// <summary>
	/// The rows are 1.1 cell heights apart, and the block is centred vertically and then shifted
	/// half a cell down. For a 240x320 window, cellSize is 32, so x = (240-160)/2 = 40. For item 0,
	/// y = (int)((320-246.4)/2) + 16 = 52; for item 2, y = (int)(36.8+70.4) + 16 = 123.
	/// </summary>
	private Point GetItemPoint(int i)
	{
		Point pnt =		new Point(-1,-1);
		pnt.X			= (windowWidth - xWidth)/2;
		pnt.Y			= (int)((windowHeight - cellSize*itemCount*1.1f)/2 + i*cellSize*1.1)+cellSize/2;
		return pnt;
	}

	/// <summary>
	/// Sizes the control to the background image, derives the layout, recreates the back buffer and
	/// builds the keyboard, page navigator, options panel and score table with their callbacks. It
	/// then draws the first frame. The event handlers use these objects, so this must run before
	/// any input.
	/// </summary>
	private void Init()
	{
		base.Height = GraphicsAssets.SelectBackground().Height;
		base.Width = GraphicsAssets.SelectBackground().Width;
		
		windowHeight  = GraphicsAssets.SelectBackground().Height;
		windowWidth = GraphicsAssets.SelectBackground().Width;

		cellSize = windowHeight/10;
		xWidth = windowWidth*2/3;

		if(backBuffer != null) backBuffer.Dispose();
		backBuffer = null;
		backBuffer = new Bitmap(base.Width, base.Height);


		// This local shadows the field, which is set from it further down. Windows wider than 240
		// pixels use scale 2 and options rows 50 high; others use scale 1 and rows 25 high.
		int ceil = 1;
		int yDelta = 0;
		if(windowWidth > 240)
		{
			ceil = 2;
			yDelta = 50;
		}
		else
		{
			ceil = 1;
			yDelta = 25;
		}
		this.ceil = (byte)ceil;
		
		int lineHeight = 18*ceil;
		// Gives 199 at scale 1 and 398 at scale 2.
		yOffset = 200*ceil -ceil;

		//high control
		keyboard = new OnScreenKeyboard(0, yOffset, windowWidth, 
			GraphicsAssets.SelectKeyboardLower().Height,lineHeight,ceil,7*ceil);
		keyboard.AddKeyPressed(new OnScreenKeyboard.KeyPressHandler(OnKeyboardRedraw));
		// Initial name-entry captions. DoDrawing sets the captions again each time a text-entry
		// state is entered.
		string []tt = {"Congratulations !", "You have a high score.","Please enter your name."};
		keyboard.captions = tt;
		keyboard.AddEntered(new EventHandler(OnKeyboardEntered));
		//-
		pages = new PageNavigator(windowWidth, windowHeight);
		pages.SetLayout(Phase.Scores);
		// Page redraw areas are already in control coordinates and are passed on unshifted, unlike
		// the keyboard's.
		pages.AddRedrawRequested(new OnScreenKeyboard.KeyPressHandler(OnPageRedraw));
		pages.AddPageSelected(new PageNavigator.PageSelectedHandler(OnPageSelected));
		options = new OptionsPanel(windowWidth, windowHeight, ceil, yDelta);
		options.AddRedraw(new OnScreenKeyboard.KeyPressHandler(OnOptionsRedraw));
		options.AddResultHandler(new PageNavigator.PageSelectedHandler(OnOptionsClosed));
		//
		scores = new ScoreTable();
		if(smallFont != null) smallFont.Dispose();
		
		smallFont = new System.Drawing.Font("MS Sans Serif", 8);

		RedrawRegion(base.Bounds);
	}

	/// <summary>
	/// Plays the click sound if enabled, then interprets the button by the dialog currently shown.
	/// For Help and the registration results, Ok closes the dialog only on the last page; on an
	/// earlier page the dialog stays open.
	/// </summary>
	private void OnPageSelected(object sender, PageSelectedEventArgs data)
	{
		if(AppSettings.SoundEnabled)
		{
			SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
		}
		switch(currentScreen)
		{
			case ScreenKind.HighScores:
				if(data.Button == StepKind.Ok)
				{
					DoDrawing(GameState.Menu);
				}
				break;

			case ScreenKind.Help:
			case ScreenKind.RegistrationThanks:
			case ScreenKind.RegistrationFailed:
				if(data.Button == StepKind.Ok && pages.IsLastPage())
				{
					DoDrawing(GameState.Menu);
				}
				break;

			case ScreenKind.GameOver:
				if(data.Button == StepKind.Ok)
				{
					// After game over, name entry opens only if the score earns a place in the
					// table; otherwise the menu returns.
					if(scores.IsHighScore(score))
					{
						DoDrawing(GameState.EnterName);
					}
					else
					{
						DoDrawing(GameState.Menu);
					}
				}
				break;

			case ScreenKind.RegistrationPrompt:
				if(data.Button == StepKind.Ok)
				{
					DoDrawing(GameState.Menu);
				}
				break;

			case ScreenKind.ConfirmExit:
				if(data.Button == StepKind.Yes)
				{
					// On Windows CE, signal 10 is sent first. The parent must be a Form, or the
					// cast throws InvalidCastException.
					if(Environment.OSVersion.Platform == PlatformID.WinCE)
					{
						SendSignal(10);
					}
					((Form)base.Parent).Close();
				}
				else
				{
					DoDrawing(GameState.Menu);
				}
				break;

			case ScreenKind.ConfirmNewGame:
				if(data.Button == StepKind.Yes)
				{
					// The state is reset before raising finished, so the control shows the plain
					// menu if it is shown again later.
					state = GameState.Menu;
					currentScreen = ScreenKind.Board;
					DoExit();
				}
				else
				{
					DoDrawing(GameState.Menu);
				}
				break;
		}
	}

	/// <summary>
	/// Hands control back to the container by raising finished, after signal -1.
	/// </summary>
	private void DoExit()
	{
		SendSignal(-1);
		finished(this, new EventArgs());
	}

	/// <summary>
	/// Any result returns to the menu. The panel has already written its changes into AppSettings
	/// as they were clicked.
	/// </summary>
	private void OnOptionsClosed(object sender, PageSelectedEventArgs data)
	{
		if(AppSettings.SoundEnabled)
		{
			SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
		}
		DoDrawing(GameState.Menu);
	}

	/// <summary>
	/// Called when the keyboard reports Enter. A name is stored with the current score, the text is
	/// cleared and the table is shown. A code is checked under a wait cursor, and the result picks
	/// the thanks or failed dialog.
	/// </summary>
	private void OnKeyboardEntered(object sender, EventArgs data)
	{	
		switch(state)
		{
			case GameState.EnterName:
			{
				scores.AddScore(new ScoreEntry(keyboard.Text, score));
				keyboard.Text = "";
				DoDrawing(ScreenKind.HighScores);
				break;
			}
			case GameState.EnterCode:
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				bool valid = new RegistrationValidator().IsValidCode(keyboard.Text, 0);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				DoDrawing(valid ? ScreenKind.RegistrationThanks : ScreenKind.RegistrationFailed); 
				break;
			}
		}
	}

	/// <summary>
	/// The keyboard area arrives in keyboard coordinates; shifting it by yOffset turns it into
	/// control coordinates before redrawing.
	/// </summary>
	private void OnKeyboardRedraw(object sender, RedrawEventArgs e)
	{
		keyPressed = e.Pressed;
		e.Area.Y += yOffset;
		RedrawRegion(e.Area);
	}

	private void OnPageRedraw(object sender, RedrawEventArgs e)
	{
		RedrawRegion(e.Area);
	}

	private void OnOptionsRedraw(object sender, RedrawEventArgs e)
	{
		RedrawRegion(e.Area);
	}

	#region mouse events
	/// <summary>
	/// Presses are ignored while credits show. Otherwise the press goes to the part that owns the
	/// current state; in the menu it selects and redraws a button.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		if(showCredits == true) return;

		base.OnMouseDown (e);

		switch(state)
		{
			case GameState.Menu:
				if(e.Button == MouseButtons.Left)
				{
					// Inverts GetItemPoint. In the 240x320 example, e.Y 60 gives (60-16-36.8)/35.2
					// = 0.2, which is item 0. Rows are 32 high but 35.2 apart, so a press in the
					// gap below a row still selects that row.
					float itemNo = (e.Y - cellSize/2 - ((windowHeight - cellSize*itemCount*1.1f)/2))/(cellSize*1.1f);
					int mI = -1;
					// Negative values are excluded before the cast, because (int) truncates toward
					// zero and -0.5 would otherwise become item 0.
					if(itemNo >= 0) mI = (int)itemNo;

					if(e.X >= ((windowWidth - xWidth)/2) && e.X <= ((windowWidth - xWidth)/2 + xWidth) &&mI >= 0 && mI < itemCount)
					{
						// A press on the disabled item 0 selects nothing.
						if(mI == 0 && canContinue == false) return;
						selectedItem = mI;
						Point pnt = GetItemPoint(mI);
						Rectangle clipRect = new Rectangle(pnt.X, pnt.Y, xWidth, cellSize);
						RedrawRegion(clipRect);
					}
				}
				break;
			case GameState.EnterName:
			case GameState.EnterCode:
				if(e.Button == MouseButtons.Left)
				{
					keyboard.PressKey(e.X, e.Y);
				}
				break;
			case GameState.Dialog:
				if(e.Button == MouseButtons.Left)
				{
					pages.HandleMouseDown(e.X, e.Y);
				}
				break;
			case GameState.Exiting:
				if(e.Button == MouseButtons.Left)
				{
					options.HandleMouseDown(e.X, e.Y);
				}
				break;
		}
	}

	/// <summary>
	/// In the menu, the selected item acts on release wherever the pointer is. The selection is
	/// cleared and the button redrawn unpressed first, because the chosen action may replace the
	/// whole screen.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs e)
	{
		if(showCredits == true) return;

		base.OnMouseUp (e);

		switch(state)
		{
			case GameState.Menu:
				if(selectedItem >= 0)
				{
					Point pnt = GetItemPoint(selectedItem);
					Rectangle clipRect = new Rectangle(pnt.X, pnt.Y, xWidth, cellSize);
					int toExec	= selectedItem;
					selectedItem = -1;
					RedrawRegion(clipRect);
					if(toExec >= 0)
					{
						if(AppSettings.SoundEnabled)
						{
							SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
						}
						switch(toExec)
						{
							case 0:
								if(resumeRequested != null && canContinue == true) resumeRequested(this, new EventArgs());
								break;
							case 1:
								// New Game does nothing without a finished subscriber. With a game
								// in progress it asks for confirmation; otherwise it copies the
								// top score into AppSettings.BestScore and exits.
								if(finished != null)
								{
									if(CanContinue == true) 
									{
										DoDrawing(ScreenKind.ConfirmNewGame);
									}
									else
									{
										AppSettings.BestScore = scores.TopScore;
										DoExit();
									}
								}
								break;
							case 2:
								DoDrawing(GameState.Exiting);
								break;
							case 3:
								DoDrawing(GameState.EnterCode);
								break;
							case 4:
								DoDrawing(ScreenKind.HighScores);
								break;
							case 5:
								DoDrawing(ScreenKind.Help);
								break;
							case 6:
								DoDrawing(ScreenKind.ConfirmExit);
								break;
						}
					}
				}
				break;
			case GameState.EnterName:
			case GameState.EnterCode:
				if(e.Button == MouseButtons.Left)
				{
					keyboard.ReleaseKey(e.X, e.Y);
				}
				break;
			case GameState.Dialog:
				if(e.Button == MouseButtons.Left)
				{
					pages.HandleMouseUp(e.X, e.Y);
				}
				break;
			case GameState.Exiting:
				if(e.Button == MouseButtons.Left)
				{
					options.HandleMouseUp(e.X, e.Y);
				}
				break;
		}
	}
	#endregion

	#region Drawing routines
	/// <summary>
	/// Each case switches to Dialog, records currentScreen so OnPageSelected knows what the buttons
	/// mean, sets the page layout and lines, and redraws the whole client area. GameOver shows the
	/// score stored earlier by SetScoreAndShowGameOver.
	/// </summary>
	private void DoDrawing(ScreenKind dlg)
	{
		switch(dlg)
		{
			case ScreenKind.ConfirmNewGame:
				state = GameState.Dialog;
				currentScreen = ScreenKind.ConfirmNewGame;
				pages.SetLayout(Phase.Question);
				string []newgame = {"All game progress will be lost.",
								   "Are you sure want",
								   "to start new game ?"};
				pages.SetLines(newgame);
				RedrawRegion(base.ClientRectangle);
				break;

			case ScreenKind.ConfirmExit:
				state = GameState.Dialog;
				currentScreen = ScreenKind.ConfirmExit;
				string []exitgame = {"Are you sure want","to exit game ?"};
				pages.SetLines(exitgame);
				pages.SetLayout(Phase.Question);
				RedrawRegion(base.ClientRectangle);
				break;

			case ScreenKind.RegistrationThanks:
				state = GameState.Dialog;
				pages.SetLayout(Phase.Message);
				currentScreen = ScreenKind.RegistrationThanks;
				string []notreg = {"Thanks for your registration.","Enjoy the game."};
				pages.SetLines(notreg);
				RedrawRegion(base.ClientRectangle);
				break;
			
			case ScreenKind.RegistrationFailed:
				state = GameState.Dialog;
				pages.SetLayout(Phase.Message);
				currentScreen = ScreenKind.RegistrationFailed;
				string []nt = {"Registration code is incorrect.",
								   "Please try again."};
				pages.SetLines(nt);
				RedrawRegion(base.ClientRectangle);
				break;

			case ScreenKind.HighScores:
				state = GameState.Dialog;
				pages.SetLayout(Phase.Scores);
				currentScreen = ScreenKind.HighScores;
				pages.SetLines(scores.FormatEntries());
				RedrawRegion(base.ClientRectangle);
				break;

			case ScreenKind.GameOver:
				state = GameState.Dialog;
				pages.SetLayout(Phase.Message);
				currentScreen = ScreenKind.GameOver;
				string []gover1 = {"Game over","Your score is " + score.ToString()};
				pages.SetLines(gover1);
				RedrawRegion(base.ClientRectangle);
				break;

			case ScreenKind.Help:
				state = GameState.Dialog;
				pages.SetLayout(Phase.Message);
				currentScreen = ScreenKind.Help;
				string []help1 = {"Help (1/2)","Each turn, three randomly colored",
								  "balls appears on the board. You",
								  "can move ball if there is a path",
								  "(linked set of vertical and ",
								  "horizontal empty cells) between",
								  "the current position of the ball",
								  "and the desired position.",
								  "You must move one of balls to ",
								  "pick the line of 5 or more balls of",
								  "the same color. When such line is",
								  "arranged it disappears. You can ",
								  "make vertical, horizontal or ",
								  "Help (2/2)",
								  "...diagonal lines. Lines, which ",
								  "are longer than 5 balls, will",
								  "be awarded by extra score points.",
								  "The game is over, when the entire ",
								  "board is filled with balls."};
				pages.SetLines(help1);
			
				RedrawRegion(base.ClientRectangle);
				break;
		}
	}

	/// <summary>
	/// Menu also resets currentScreen to Board. Both text-entry cases clear the text and swap the
	/// captions, because they share one keyboard. Dialog has no case here, since dialogs are opened
	/// through the ScreenKind overload.
	/// </summary>
	private void DoDrawing(GameState diag)
	{
		switch(diag)
		{
			case GameState.Menu:
				state = GameState.Menu;
				currentScreen = ScreenKind.Board;
				RedrawRegion(base.ClientRectangle);
				break;

			case GameState.EnterCode:
				state = GameState.EnterCode;
				string [] codeCaptions = 
						{
							"Please enter",
							"your registration code,",
							"and press enter."
						};
				keyboard.Text = String.Empty;
				keyboard.captions = codeCaptions;
				RedrawRegion(base.ClientRectangle);
				break;
			case GameState.EnterName:
				state = GameState.EnterName;
				string [] nameCaptions = 
						{
							"Congratulations !",
							"You have a high score.",
							"Please enter your name."
						};
				keyboard.captions = nameCaptions;
				keyboard.Text = String.Empty;
				RedrawRegion(base.ClientRectangle);
				break;
			case GameState.Exiting:
				state = GameState.Exiting;
				RedrawRegion(base.ClientRectangle);
				break;
		}
	}
	#endregion
	#region settings
	/// <summary>
	/// Skips to the first element and reads on only if it is Settings. Each later element with
	/// attributes is matched by name and its Value applied to AppSettings. An unknown difficulty
	/// name leaves the difficulty unchanged.
	/// </summary>
	private void LoadXmlSettings(string path)
	{
		XmlTextReader reader = new XmlTextReader(path);
		// With no resolver, no external resources named in the file are fetched.
		reader.XmlResolver = null;
		reader.Read();
		while (!reader.EOF && reader.NodeType != XmlNodeType.Element)
		{
			reader.Read();
		}

		if (reader.NodeType == XmlNodeType.Element)
		{
			if (reader.Name == "Settings")
			{
				while (!reader.EOF)
				{
					reader.Read();
					if (reader.NodeType == XmlNodeType.Element)
					{
						if (reader.Name == "PlaySounds" && reader.AttributeCount > 0)
						{
							string sound = reader.GetAttribute("Value");
							AppSettings.SoundEnabled = bool.Parse(sound);
						}
					}
					if (reader.NodeType == XmlNodeType.Element)
					{
						if (reader.Name == "Difficulty" && reader.AttributeCount > 0)
						{
							string diff = reader.GetAttribute("Value");
							if (diff == ChunkMode.Newbie.ToString()) AppSettings.Difficulty = ChunkMode.Newbie;
							else if (diff == ChunkMode.Expert.ToString()) AppSettings.Difficulty = ChunkMode.Expert;
							else if (diff == ChunkMode.Player.ToString()) AppSettings.Difficulty = ChunkMode.Player;
						}
					}

					if (reader.NodeType == XmlNodeType.Element)
					{
						if (reader.Name == "Info" && reader.AttributeCount > 0)
						{
							string key = reader.GetAttribute("Value");
							AppSettings.PlayerName = key;
						}
					}

					if (reader.NodeType == XmlNodeType.Element)
					{
						if (reader.Name == "Status" && reader.AttributeCount > 0)
						{
							try
							{
								string key = reader.GetAttribute("Value");
								// Keeps the earlier of the stored and current ticks: with 100
								// stored and 500 current, 100 remains. A value that cannot be
								// parsed resets it to now.
								AppSettings.CreationTicks = Math.Min(long.Parse(key), AppSettings.CreationTicks);
							}
							catch
							{
								AppSettings.CreationTicks = DateTime.Now.Ticks;
							}
						}
					}
				}
			}
		}
		reader.Close();
	}

	/// <summary>
	/// With no file, AppSettings keeps its defaults.
	/// </summary>
	private void LoadSettings()
	{
		string path = System.IO.Path.Combine(AppSettings.DataDirectory, "settings.config");
		if(File.Exists(path))
		{
			LoadXmlSettings(path);
		}
	}

	private void SaveSettings()
	{
		string path = System.IO.Path.Combine(AppSettings.DataDirectory, "settings.config");
		SaveXmlSettings(path);
	}

	/// <summary>
	/// Writes the same four elements that LoadXmlSettings reads, each with a Value attribute.
	/// Difficulty is written with ToString, which is the form the loader compares against.
	/// </summary>
	private void SaveXmlSettings(string path)
	{
		XmlTextWriter write = new XmlTextWriter(path, System.Text.Encoding.Default);
		write.WriteStartDocument();
		write.WriteStartElement("Settings");

		write.WriteStartElement("PlaySounds");
		write.WriteAttributeString("Value", AppSettings.SoundEnabled.ToString());
		write.WriteEndElement();

		write.WriteStartElement("Difficulty");
		write.WriteAttributeString("Value", AppSettings.Difficulty.ToString());
		write.WriteEndElement();

		write.WriteStartElement("Info");
		write.WriteAttributeString("Value", AppSettings.PlayerName);
		write.WriteEndElement();

		write.WriteStartElement("Status");
		write.WriteAttributeString("Value", AppSettings.CreationTicks.ToString());
		write.WriteEndElement();

		write.WriteEndElement();
		write.WriteEndDocument();
		write.Close();
	}
	#endregion
	//called from the creator
	public void SaveAll()
	{
		// Scores are saved first, then settings.
		scores.SaveScores();
		SaveSettings();
	}
	//
	#region Paint routines
	protected override void OnPaintBackground(PaintEventArgs e)
	{
		//do nothing, because painting is transfering through bitmap:
	}

	//
	// OnPaint method - Repaint invalidated area in main screen
	//
	protected override void OnPaint(PaintEventArgs e)
	{
		// Copies the clip rectangle from the back buffer to the same position on screen.
		// Background painting is suppressed, so this copy is all that reaches the screen.
		e.Graphics.DrawImage	(backBuffer,
								e.ClipRectangle.Left, e.ClipRectangle.Top,
								e.ClipRectangle,
								GraphicsUnit.Pixel);
	}
	#endregion
	#region Eventhandlers Section
	public void AddFinished(EventHandler handler)
	{finished += handler;}

	public void RemoveFinished(EventHandler handler)
	{finished -= handler;}
	
	public void AddResumeRequested(EventHandler handler)
	{resumeRequested += handler;}

	public void RemoveResumeRequested(EventHandler handler)
	{resumeRequested -= handler;}

	public void AddRefreshed(EventHandler handler)
	{refreshed += handler;}

	public void RemoveRefreshed(EventHandler handler)
	{refreshed -= handler;}

	public void AddChanged(EventHandler handler)
	{changed += handler;}

	public void RemoveChanged(EventHandler handler)
	{changed -= handler;}
	#endregion

	/// <summary>
	/// The stored score is used by the game-over text, the high-score check and the name entry that
	/// may follow.
	/// </summary>
	internal void SetScoreAndShowGameOver(int sc)
	{
		score = sc;
		DoDrawing(ScreenKind.GameOver);
	}
}
