/*
 * Draws and hit-tests the options screen: a sound check box, three difficulty radio buttons and an
 * Ok button, all placed by formulas over width, height and rowHeight. Clicks change AppSettings at
 * once and ask the owner to repaint the changed area through redrawHandler. Releasing after Ok was
 * pressed reports Ok through resultHandler. DrawOptions reads AppSettings on every call, so what
 * it draws follows the current settings.
 */
using System.Drawing;

public partial class OptionsPanel
{
	/// <summary>
	/// The whole panel at the origin; used to clamp draw areas and to map them onto the options
	/// image.
	/// </summary>
	private Rectangle		area;
	private Phase			phase;
	private int				width;
	private int				height;
	private int				checkOffset;
	private int				rowHeight;
	/// <summary>
	/// Set to Ok while the Ok button is held down, so it is drawn pressed and the release is
	/// recognised.
	/// </summary>
	private StepKind		okState;
	public string[]			Labels;
	private OnScreenKeyboard.KeyPressHandler	redrawHandler;
	private PageNavigator.PageSelectedHandler	resultHandler;

	/// <summary>
	/// checkOffset moves the check box 5*ceil left of the radio column.
	/// </summary>
	public OptionsPanel(int width, int height, int ceil, int yDelta)
	{
		this.width = width;
		this.height = height;
		area = new Rectangle(0, 0, width, height);
		rowHeight = yDelta;
		checkOffset = 5*ceil;
	}

	/// <summary>
	/// Clamps the area to the panel and copies the same region of the options image, then overlays
	/// the marks. With width 240, height 320 and rowHeight 25, the check box is at (37, 85), the
	/// radios at x 42 with y 153, 178 and 203, and Ok at y 272.
	/// </summary>
	public void DrawOptions(Graphics grfx, Rectangle draw_area)
	{
		Rectangle clipRect = new Rectangle(draw_area.X, draw_area.Y, draw_area.Width, draw_area.Height);
		if(clipRect.Y < area.Y) clipRect.Y = area.Y;
		if(clipRect.X < area.X) clipRect.X = area.X;
		if(clipRect.Width > area.Width) clipRect.Width = area.Width;
		if(clipRect.Height > area.Height) clipRect.Height = area.Height;

		Rectangle sourceRect = new Rectangle(clipRect.X - area.X, clipRect.Y - area.Y, clipRect.Width, clipRect.Height);
		grfx.DrawImage(GraphicsAssets.SelectOptionsField(), clipRect, sourceRect, GraphicsUnit.Pixel);

		int left = 0;
		int top = 0;
		if(AppSettings.SoundEnabled)
		{
			left = width/5 - rowHeight/4 - checkOffset;
			top = height*4/15;
			grfx.DrawImage(GraphicsAssets.SelectCheckedState(), left, top);
		}

		left = width/5 - rowHeight/4;
		switch(AppSettings.Difficulty)
		{
			case ChunkMode.Newbie:
				top = height*4/15 + rowHeight*7/4 + rowHeight;
				grfx.DrawImage(GraphicsAssets.SelectCheckedRadio(), left, top);
				break;
			case ChunkMode.Player:
				top = height*4/15 + rowHeight*7/4 + rowHeight*2;
				grfx.DrawImage(GraphicsAssets.SelectCheckedRadio(), left, top);
				break;
			case ChunkMode.Expert:
				top = height*4/15 + rowHeight*7/4 + rowHeight*3;
				grfx.DrawImage(GraphicsAssets.SelectCheckedRadio(), left, top);
				break;
		}

		top = 17*height/20;
		left = (width - GraphicsAssets.SelectOkButton().Width)/2;
		if(okState == StepKind.Ok)
		{
			grfx.DrawImage(GraphicsAssets.SelectOkButtonPressed(), left, top);
		}
		else
		{
			grfx.DrawImage(GraphicsAssets.SelectOkButton(), left, top);
		}
	}

	/// <summary>
	/// Every hit box is tested on its own. The boxes are height*11/15 wide, and each radio box
	/// starts a fifth of its height above the drawn radio and is 1.4 radio images tall.
	/// </summary>
	internal void HandleMouseDown(int x, int y)
	{
		int left = 0;
		int top = 0;

		//sound check box
		left = width/5 - rowHeight/4 - checkOffset;
		top = height*4/15;
		int boxWidth = height*11/15;
		int boxHeight = GraphicsAssets.SelectCheckedState().Height;
		if(x >= left && x <= left + boxWidth && y >= top && y <= top + boxHeight)
		{
			// The click sound plays only when sound has just been turned on.
			AppSettings.SoundEnabled = !AppSettings.SoundEnabled;
			if(AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top, boxWidth, boxHeight)));
		}

		//difficulty radio buttons
		left = width/5 - rowHeight/4;
		boxWidth = height*11/15;
		boxHeight = GraphicsAssets.SelectCheckedRadio().Height*14/10;

		top = height*4/15 + rowHeight*7/4 + rowHeight - boxHeight/5;
		if(x >= left && x <= left + boxWidth && y >= top && y <= top + boxHeight)
		{
			AppSettings.Difficulty = ChunkMode.Newbie;
			if(AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top, boxWidth, rowHeight*4)));
		}

		top = height*4/15 + rowHeight*7/4 + rowHeight*2 - boxHeight/5;
		if(x >= left && x <= left + boxWidth && y >= top && y <= top + boxHeight)
		{
			AppSettings.Difficulty = ChunkMode.Player;
			if(AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top - rowHeight, boxWidth, rowHeight*4)));
		}

		top = height*4/15 + rowHeight*7/4 + rowHeight*3 - boxHeight/5;
		if(x >= left && x <= left + boxWidth && y >= top && y <= top + boxHeight)
		{
			AppSettings.Difficulty = ChunkMode.Expert;
			if(AppSettings.SoundEnabled)
			{
				SoundClip.PlayFile(System.IO.Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
			}
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top - 2*rowHeight, boxWidth, rowHeight*4)));
		}

		//ok button
		top = 17*height/20;
		left = (width - GraphicsAssets.SelectOkButton().Width)/2;
		if(x >= left && x <= left + GraphicsAssets.SelectOkButton().Width && y >= top && y <= top + GraphicsAssets.SelectOkButton().Height)
		{
			okState = StepKind.Ok;
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top, GraphicsAssets.SelectOkButton().Width, GraphicsAssets.SelectOkButton().Height)));
		}
	}

	/// <summary>
	/// Acts only if Ok was pressed, wherever the release happens. okState is reset before the
	/// redraw so the button is drawn unpressed, then Ok is reported.
	/// </summary>
	internal void HandleMouseUp(int x, int y)
	{
		if(okState == StepKind.Ok)
		{
			int left = 0;
			int top = 0;
			okState = StepKind.None;
			top = 17*height/20;
			left = (width - GraphicsAssets.SelectOkButton().Width)/2;
			if(redrawHandler != null)
				redrawHandler(this, new RedrawEventArgs(false, new Rectangle(left, top, GraphicsAssets.SelectOkButton().Width, GraphicsAssets.SelectOkButton().Height)));
			if(resultHandler != null)
				resultHandler(this, new PageSelectedEventArgs(StepKind.Ok));
		}
	}

	public void AddRedraw(OnScreenKeyboard.KeyPressHandler handler)
	{redrawHandler += handler;}

	public void RemoveRedraw(OnScreenKeyboard.KeyPressHandler handler)
	{redrawHandler -= handler;}

	public void AddResultHandler(PageNavigator.PageSelectedHandler handler)
	{resultHandler += handler;}

	public void RemoveResultHandler(PageNavigator.PageSelectedHandler handler)
	{resultHandler -= handler;}
}
