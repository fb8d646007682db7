/*
 * Draws a fixed-size panel in one of four layouts and turns pointer presses on its buttons into
 * PageSelected events. The caller sets the layout and the text lines, then forwards Draw calls and
 * mouse down/up coordinates. A mouse-down inside a button's bounds records it in m_pressedType and
 * asks for that button's area to be redrawn in its pressed look. The matching mouse-up clears the
 * press, redraws the button and raises PageSelected. In the paged text layout, it then also
 * advances to the next page of at most MAXLINES lines.
 */
using System.Drawing;
using System;

public class PageNavigator
{
	/// <summary>
	/// Panel bounds, always anchored at the origin. Draw clamps the clip to these bounds, and a
	/// page change asks for all of them to be redrawn.
	/// </summary>
	private Rectangle m_rect;
	private Phase m_Type;
	private int m_width;
	private int m_height;
	/// <summary>
	/// Zero-based index of the page of Lines being shown. Only the Detail layout pages its text.
	/// </summary>
	private int m_currentPage;
	private int m_pageCount;
	/// <summary>
	/// Button currently held down between HandleMouseDown and HandleMouseUp; None when nothing is
	/// held.
	/// </summary>
	private StepKind m_pressedType;

	public PageNavigator(int width, int height)
	{
		m_width = width;
		m_height = height;
		m_rect = new Rectangle(0, 0, width, height);
		// An empty array gives a page count of zero, so Draw's line loops do nothing before
		// SetLines is called.
		Lines = new string[0];
	}

	public void SetLayout(Phase layout)
	{
		Layout = layout;
	}

	public void SetLines(string[] lines)
	{
		Lines = lines;
	}

	public void AddRedrawRequested(OnScreenKeyboard.KeyPressHandler handler)
	{
		RedrawRequested += handler;
	}

	public void AddPageSelected(PageSelectedHandler handler)
	{
		PageSelected += handler;
	}

	#region Properties

	#region Strings

	/// <summary>
	/// Lines per page in the Detail layout.
	/// </summary>
	private const int MAXLINES = 13;
	private string[] m_strings;

	public string[] Lines
	{
		get { return m_strings; }
		set { 
			m_strings = value;
			// Every new set of lines starts again at the first page.
			m_currentPage = 0;
			// Page count is the ceiling of Length / MAXLINES: 13 lines give 1 page, 14 give 2, 0
			// give 0.
			m_pageCount = m_strings.Length / MAXLINES;
			if (m_strings.Length % MAXLINES > 0) m_pageCount++;
		}
	}

	#endregion

	#region Page

	public void Draw(Graphics g, Rectangle clipRect)
	{
		// Clamps the requested clip to the panel and copies that area of the background image.
		// Because m_rect sits at the origin, src equals the clamped rectangle. For example, a clip
		// of 0,0,500,400 on a 240x320 panel becomes 0,0,240,320.
		Rectangle rectRealClip = new Rectangle(clipRect.X, clipRect.Y, clipRect.Width, clipRect.Height);
		if (rectRealClip.Y < m_rect.Y) rectRealClip.Y = m_rect.Y;
		if (rectRealClip.X < m_rect.X) rectRealClip.X = m_rect.X;
		if (rectRealClip.Width > m_rect.Width) rectRealClip.Width = m_rect.Width;
		if (rectRealClip.Height > m_rect.Height) rectRealClip.Height = m_rect.Height;
		Rectangle src = new Rectangle(rectRealClip.X - m_rect.X, rectRealClip.Y - m_rect.Y, rectRealClip.Width, rectRealClip.Height);
		g.DrawImage(GraphicsAssets.SelectQuestionField(), rectRealClip, src, GraphicsUnit.Pixel);
		int y = 0, x = 0, rectY = 0;
		switch (m_Type)
		{
				#region Menu

			case Phase.Menu:
				// Buttons sit at 17/20 of the height, so on a 320-pixel panel they start at y=272.
				rectY = m_height * 17 / 20;
				x = (m_width - GraphicsAssets.SelectOkButton().Width) / 2;
				#region Draw Title and menu items

				y = m_height / 6;
				// Centres the text between h/6 and the button row. With h=320, a glyph height of
				// 16 and 3 lines, the block is 16*2/2+48=64, so y = 53 + (272-53-64)/2 = 130. The
				// lines are then drawn at 138, 154 and 170.
				y += (rectY - y - (BitmapText.GetGlyphHeight() * (Lines.Length - 1) / 2 + BitmapText.GetGlyphHeight() * Lines.Length)) / 2;

				for (int i = 0; i < Lines.Length; i++)
				{
					BitmapText.DrawText(g, Lines[i], new Point((GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.MeasureText(Lines[i]) ) / 2, y + BitmapText.GetGlyphHeight() / 2 + BitmapText.GetGlyphHeight() * i));
				}

				#endregion
				break;
				#endregion
				#region Competition
			case Phase.Competition:
				g.DrawImage(GraphicsAssets.SelectHiScoreHeader(), m_width / 4, m_height / 6);

				rectY = m_height * 17 / 20;
				x = (m_width - GraphicsAssets.SelectOkButton().Width) / 2;
				// Competition and Detail record their single button's press as Back.
				if (m_pressedType == StepKind.Back)
				{
					g.DrawImage(GraphicsAssets.SelectOkButtonPressed(), x, rectY);
				}
				else
				{					
					g.DrawImage(GraphicsAssets.SelectOkButton(), x, rectY);
				}

				y = m_height / 6 + GraphicsAssets.SelectHiScoreHeader().Height;
				#region Draw Row
				for (int i = 0; i < Lines.Length; i++)
				{
					// Each row is a tab-separated pair. The left part is drawn two glyphs from the
					// left edge, and the right part is anchored two glyphs from the field's right
					// edge. Rows without a tab are skipped, and this table is not paged.
					string[] strParts = Lines[i].Split('\t');
					if (strParts.Length > 1)
					{
						BitmapText.DrawText(g, strParts[0], new Point(BitmapText.GetGlyphHeight() * 2, y + BitmapText.GetGlyphHeight() / 2 + BitmapText.GetGlyphHeight() * i));
						BitmapText.DrawTextReversed(g, strParts[1], new Point(GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.GetGlyphHeight() * 2, y + BitmapText.GetGlyphHeight() / 2 + BitmapText.GetGlyphHeight() * i));
					}
				}
				#endregion
				break;
				#endregion
				#region Detail
			case Phase.Detail:
				rectY = m_height * 17 / 20;
				x = (m_width - GraphicsAssets.SelectOkButton().Width) / 2;

				// The last page shows OK and every earlier page shows Next. Both use the OK
				// button's position and the Back press state.
				if (m_currentPage == m_pageCount - 1)
				{
					if (m_pressedType == StepKind.Back)
						g.DrawImage(GraphicsAssets.SelectOkButtonPressed(), x, rectY);
					else
						g.DrawImage(GraphicsAssets.SelectOkButton(), x, rectY);
				}
				else
				{
					if (m_pressedType == StepKind.Back)
						g.DrawImage(GraphicsAssets.SelectNextButtonPressed(), x, rectY); 
					else
						g.DrawImage(GraphicsAssets.SelectNextButton(), x, rectY);

				}

				#region Draw Title and menu items

				y = m_height / 6;
				y += (rectY - y - (BitmapText.GetGlyphHeight() * (Lines.Length - 1) / 2 + BitmapText.GetGlyphHeight() * Lines.Length)) / 2;

				// Keeps the text from starting above h/6 plus half a glyph when the lines are too
				// tall for the centring formula.
				if (y < m_height / 6 + BitmapText.GetGlyphHeight() / 2) y = m_height / 6 + BitmapText.GetGlyphHeight() / 2;

				// Draws only the current page's slice of lines, rebased so the page's first line
				// sits in the top row.
				for (int i = MAXLINES * m_currentPage; i < Math.Min(MAXLINES * (m_currentPage + 1), Lines.Length); i++)
				{
					BitmapText.DrawText(g, Lines[i], new Point((GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.MeasureText(Lines[i])) / 2, y + BitmapText.GetGlyphHeight() / 2 + BitmapText.GetGlyphHeight() * (i - MAXLINES * m_currentPage)));
				}

				#endregion
				break;
				#endregion
				#region Help
			case Phase.Help:
				rectY = m_height * 17 / 20;
				// Yes sits at one third of the free width and No at two thirds. Their presses are
				// recorded as Menu and Exit.
				x = (m_width - GraphicsAssets.SelectYesButton().Width) / 3;
				if (m_pressedType == StepKind.Menu)
					g.DrawImage(GraphicsAssets.SelectYesButtonPressed(), x, rectY);
				else
					g.DrawImage(GraphicsAssets.SelectYesButton(), x, rectY);

				x = (m_width - GraphicsAssets.SelectNoButton().Width) * 2 / 3;
				if (m_pressedType == StepKind.Exit)
					g.DrawImage(GraphicsAssets.SelectNoButtonPressed(), x, rectY);
				else
					g.DrawImage(GraphicsAssets.SelectNoButton(), x, rectY);

				#region Draw Title and menu items

				y = m_height / 6;
				y += (rectY - y - (BitmapText.GetGlyphHeight() * (Lines.Length - 1) / 2 + BitmapText.GetGlyphHeight() * Lines.Length)) / 2;

				for (int i = 0; i < Lines.Length; i++)
				{
					BitmapText.DrawText(g, Lines[i], new Point((GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.MeasureText(Lines[i])) / 2, y + BitmapText.GetGlyphHeight() / 2 + BitmapText.GetGlyphHeight() * i));
				}

				#endregion
				break;
				#endregion
		}
	}

	public Phase Layout
	{
		get { return m_Type;}
		set { m_Type = value;}
	}

	#endregion



	#region Delegates

	public delegate void PageSelectedHandler(object Sender, PageSelectedEventArgs e);

	#endregion

	#region Mouse event

	internal void HandleMouseDown(Int32 x, Int32 y)
	{
		int rectX, rectY;
		// Menu has no button, so presses in that layout are ignored.
		switch (m_Type)
		{
				#region Competition
			case Phase.Competition:
			case Phase.Detail:
				rectY = m_height * 17 / 20;
				rectX = (m_width - GraphicsAssets.SelectOkButton().Width) / 2;
				if (x >= rectX && x <= rectX + GraphicsAssets.SelectOkButton().Width && y >= rectY && y <= rectY + GraphicsAssets.SelectOkButton().Height)
				{
					m_pressedType = StepKind.Back;
					if (RedrawRequested != null)
					{
						RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectOkButton().Width, GraphicsAssets.SelectOkButton().Height)));
					}
				}
				break;
				#endregion
				#region Help
			case Phase.Help:
				rectY = m_height * 17 / 20;
				rectX = (m_width - GraphicsAssets.SelectYesButton().Width) / 3;
				if (x >= rectX && x <= rectX + GraphicsAssets.SelectYesButton().Width && y >= rectY && y <= rectY + GraphicsAssets.SelectYesButton().Height)
				{
					m_pressedType = StepKind.Menu;
					if (RedrawRequested != null)
					{
						RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectYesButton().Width, GraphicsAssets.SelectYesButton().Height)));
					}
				}
				rectX = (m_width - GraphicsAssets.SelectNoButton().Width) * 2 / 3;
				// This test runs after the Yes test, so if the two rectangles overlapped, No would
				// win.
				if (x >= rectX && x <= rectX + GraphicsAssets.SelectNoButton().Width && y >= rectY && y <= rectY + GraphicsAssets.SelectNoButton().Height)
				{
					m_pressedType = StepKind.Exit;
					if (RedrawRequested != null)
					{
						RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectNoButton().Width, GraphicsAssets.SelectNoButton().Height)));
					}
				}
				break;
				#endregion
		}
	}

	internal void HandleMouseUp(Int32 x, Int32 y)
	{
		int rectX, rectY;
		switch (m_Type)
		{
				#region Competition
			case Phase.Competition:
			case Phase.Detail:
				// The release completes the press wherever the pointer is, because the hit test is
				// not repeated on mouse-up.
				if (m_pressedType == StepKind.Back)
				{
					m_pressedType = StepKind.None;
					rectY = m_height * 17 / 20;
					rectX = (m_width - GraphicsAssets.SelectOkButton().Width) / 2;

					if (RedrawRequested != null)
					{
						RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectOkButton().Width, GraphicsAssets.SelectOkButton().Height)));
					}
					// PageSelected is raised before the page advances, so a handler calling
					// IsLastPage sees the page on which the button was pressed.
					if (PageSelected != null) PageSelected(this, new PageSelectedEventArgs(StepKind.Back));
					// On the last page the index stays put; otherwise the next page is shown and
					// the whole panel is redrawn.
					if (m_currentPage < m_pageCount - 1)
					{
						m_currentPage = m_currentPage + 1;
						if (RedrawRequested != null) RedrawRequested(this, new RedrawEventArgs(false, m_rect));
					}
				}

				break;
				#endregion
				#region Help
			case Phase.Help:
				if (m_pressedType == StepKind.Menu)
				{
					m_pressedType = StepKind.None;
					rectY = m_height * 17 / 20;
					rectX = (m_width - GraphicsAssets.SelectYesButton().Width) / 3;

					if (RedrawRequested != null) RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectYesButton().Width, GraphicsAssets.SelectYesButton().Height)));
					
					if (PageSelected != null) 
						PageSelected(this, new PageSelectedEventArgs(StepKind.Menu));
				}
				if (m_pressedType == StepKind.Exit)
				{
					m_pressedType = StepKind.None;
					rectY = m_height * 17 / 20;
					rectX = (m_width - GraphicsAssets.SelectNoButton().Width) * 2 / 3;

					if (RedrawRequested != null) RedrawRequested(this, new RedrawEventArgs(false, new Rectangle(rectX, rectY, GraphicsAssets.SelectNoButton().Width, GraphicsAssets.SelectNoButton().Height)));
					
					if (PageSelected != null) 
						PageSelected(this, new PageSelectedEventArgs(StepKind.Exit));
				}
				break;
				#endregion
		}
	}

	/// <summary>
	/// Raised with a RedrawEventArgs that gives the area needing a repaint.
	/// </summary>
	public event OnScreenKeyboard.KeyPressHandler RedrawRequested;

	public event PageSelectedHandler PageSelected;
	#endregion

	/// <summary>
	/// True when the current page is the final one; with zero pages this is false, since 0 never
	/// equals -1.
	/// </summary>
	internal bool IsLastPage()
	{
		return m_currentPage == m_pageCount - 1;
	}

	#endregion

	
}

public class PageSelectedEventArgs : System.EventArgs
{
	/// <summary>
	/// The button whose release raised the event: Back, Menu or Exit.
	/// </summary>
	public StepKind Button = StepKind.None;

	public PageSelectedEventArgs(StepKind type)
	{
		Button = type;
	}
}

/// <summary>
/// The page layouts. Each has a second name, the one LinesGameControl uses: Countdown is the plain
/// title page, Scores the score table, Message the paged text with Next/OK and Question the Yes/No
/// page.
/// </summary>
public enum Phase
{
	Menu = 0,
	Competition = 1,
	Detail = 2,
	Help = 3,
	Countdown = Menu,
	Scores = Competition,
	Message = Detail,
	Question = Help
}

/// <summary>
/// The button pressed on a page. The pages raise Back for OK/Next and Menu/Exit for Yes/No; Ok and
/// Yes are the same values under the names their handlers test.
/// </summary>
public enum StepKind
{
	None = 0,
	Back = 1,
	Menu = 2,
	Exit = 3,
	/// <summary>
	/// These aliases share their values with Back and Menu, so a switch cannot list both names as
	/// separate cases.
	/// </summary>
	Ok = Back,
	Yes = Menu
}
