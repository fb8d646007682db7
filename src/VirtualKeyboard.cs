using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public class OnScreenKeyboard
{
	private Rectangle boundaries;
	private int key_sz;
	private int lineHeight;
	private int keyGap;
	private Point key;
	private char key_pressed;
	private Rectangle key_area;
	private int[] start_x;
	
	/// <summary>
	/// Each row is one string and a key's column is its index in that string. '~' is backspace, '|'
	/// is enter and '`' is the shift key; these characters are matched in ProcessKeyPress. Row 3
	/// holds only the space bar, one space for each of the six key widths it spans.
	/// </summary>
	private string[] low_keys = {"qwertyuiop~", "asdfghjkl|", "`zxcvbnm,.","      "};
	/// <summary>
	/// caps_keys must keep exactly the same layout as low_keys, because both are indexed with the
	/// same point.
	/// </summary>
	private string[] caps_keys = {"QWERTYUIOP~", "ASDFGHJKL|", "`ZXCVBNM,.","      "};
	
	private string answer = "";
	
	public string[] captions;
	private int captionTop;
	private int answerTop;
	
	private bool caps = false;
	
	public delegate void KeyPressHandler(object sender, RedrawEventArgs e);
	private KeyPressHandler KeyPress;
	
	private EventHandler OkPress;
	
	public OnScreenKeyboard(int x, int y, int width, int height, int lineHeight, int keyGap, int margin)
	{
		boundaries = new Rectangle(x, y, width, height);
		// Four rows of square keys fill the keyboard image.
		key_sz = height / 4;
		this.lineHeight = lineHeight;
		this.keyGap = keyGap;
		// Rows 1 and 2 are indented by half a key and a key. Row 3's space bar starts right of the
		// shift key that GetKeyArea puts at lineHeight / 3.
		start_x = new int[] { margin, margin + key_sz / 2, margin + key_sz, lineHeight / 3 + key_sz * 5 / 3 + keyGap };
		// The caption field holds six text lines above the keyboard; the answer is two lines up.
		captionTop = y - 6 * lineHeight;
		answerTop = y - 2 * lineHeight;
	}
	
	public string Text
	{
		get { return answer; }
		set { answer = value; }
	}
	
	public void Draw(Graphics grfx, Rectangle boundaries, bool pressed)
	{
		// The caption and answer field above the keyboard are drawn only when the area to redraw
		// starts above the keyboard.
		if (boundaries.Top < this.boundaries.Top)
		{
			Rectangle boundaries1 = new Rectangle(boundaries.X, boundaries.Y, boundaries.Width, boundaries.Height);
			// captionTop is the top of the field image on screen. The source rectangle is shifted
			// up by it, so that drawing starts at row 0 of the image.
			if (boundaries1.Y < captionTop)
				boundaries1.Y = captionTop;
			boundaries1.Height = this.boundaries.Top - boundaries1.Top;
			Rectangle rectangle1 = new Rectangle(boundaries1.X, boundaries1.Y - captionTop, boundaries1.Width, boundaries1.Height);
			grfx.DrawImage(GraphicsAssets.SelectAboveKeyboardField(), boundaries1, rectangle1, GraphicsUnit.Pixel);
			
			// draw lines
			for (int i = 0; i < captions.Length; i++)
			{
				BitmapText.DrawText(grfx, captions[i], new Point((GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.MeasureText(captions[i])) / 2, captionTop + BitmapText.GetGlyphHeight()/2 + BitmapText.GetGlyphHeight() * i));
			}
			
			// The underscore serves as the cursor at the end of the typed text.
			string answer1 = answer + "_";
			BitmapText.DrawText(grfx, answer1, new Point((GraphicsAssets.SelectAboveKeyboardField().Width - BitmapText.MeasureText(answer1)) / 2, answerTop));
		}
		
		Rectangle clip = new Rectangle(Math.Max(boundaries.X, this.boundaries.X),
		                          Math.Max(boundaries.Y, this.boundaries.Y),
		                          Math.Min(boundaries.Width, this.boundaries.Width),
		                          Math.Min(boundaries.Height, this.boundaries.Height));
		// clip is in screen coordinates and clip2 is the same area in the keyboard image's own
		// coordinates.
		Rectangle clip2 = new Rectangle(clip.X - this.boundaries.X, clip.Y - this.boundaries.Y, clip.Width, clip.Height);
		
		if (pressed)
		{
			if (caps)
			{
				grfx.DrawImage(GraphicsAssets.SelectKeyboardHigherPushed(), clip, clip2, GraphicsUnit.Pixel);
			}
			else
			{
				grfx.DrawImage(GraphicsAssets.SelectKeyboardLowerPushed(), clip, clip2, GraphicsUnit.Pixel);
			}
		}
		else
		{
			if (caps)
			{
				grfx.DrawImage(GraphicsAssets.SelectKeyboardHigher(), clip, clip2, GraphicsUnit.Pixel);
			}
			else
			{
				grfx.DrawImage(GraphicsAssets.SelectKeyboardLower(), clip, clip2, GraphicsUnit.Pixel);
			}
		}
	}
	
	public void ReleaseKey(int x, int y)
	{
		// A key acts on release, and only if the press landed on a key. The release position is
		// not checked, so moving off the key before releasing still types it.
		if (key_pressed != '\0')
		{
			ProcessKeyPress();
			
			if (KeyPress != null)
				KeyPress(this, new RedrawEventArgs(false, key_area));
		}
		key_pressed = '\0';
	}
	
	private void ProcessKeyPress()
	{
		if (AppSettings.SoundEnabled)
		{
			SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile));
		}
		
		bool repaint = false;
		switch (key_pressed)
		{
			case '~':
				{
					if (answer.Length > 0)
					{
						answer = answer.Substring(0, answer.Length - 1);
						repaint = true;
					}
					break;
				}
			case '|':
				{
					if (OkPress != null)
						OkPress(this, new System.EventArgs());
					break;
				}
			case '`':
				{
					caps = !caps;
					
					if (KeyPress != null)
					{
						// Shift changes every key cap, so the whole keyboard is redrawn starting
						// from the top of its image.
						Rectangle clip = this.boundaries;
						clip.Y = 0;
						KeyPress(this, new RedrawEventArgs(false, clip));
					}
					
					break;
				}
			default:
				{
					// The answer is limited to 20 characters. Further keys are refused and play
					// the deny sound when hints are on.
					if (answer.Length < 20)
					{
						answer = answer + key_pressed;
						repaint = true;
					}
					else if (AppSettings.SoundEnabled)
					{
						SoundClip.PlayFile(Path.Combine(AppSettings.ExecutableDirectory, AppSettings.DenySoundFile));
					}
					break;
				}
		}
		
		// Redraws only the answer line. answerTop is made relative to the keyboard top so the area
		// lines up with the other redraw areas.
		if (repaint && KeyPress != null)
			KeyPress(this, new RedrawEventArgs(false, new Rectangle(0, answerTop - boundaries.Top, GraphicsAssets.SelectLetters().Width, GraphicsAssets.SelectLetters().Height)));
	}
	
	public void PressKey(int x, int y)
	{
		key = GetKeyWhere(x, y);
		
		if (key.X >= 0 && key.Y >= 0)
		{
			key_pressed = GetKeyCharWhere(key);
			key_area = GetKeyArea(key, key_pressed);
			// invalidate here
			if (KeyPress != null)
				KeyPress(this, new RedrawEventArgs(true, key_area));
		}

	}
	
	private Rectangle GetKeyArea(Point point, char key_char)
	{
		Rectangle result = new Rectangle();
		
		switch (key_char)
		{
			case ' ':
				// The space bar is six keys wide and starts at the row's first key.
				result.Y = point.Y * key_sz;
				result.X = start_x[point.Y];
				result.Width = key_sz * 6;
				result.Height = key_sz;
				break;
			case '|':
				result.Y = point.Y * key_sz;
				// Enter covers the last two key slots of its row.
				result.X = start_x[point.Y] + (low_keys[point.Y].Length - 2) * (key_sz + keyGap) + keyGap;
				result.Width = (key_sz + keyGap) * 2;
				result.Height = key_sz;
				break;
			case '`':
				// The shift key sits in row 3, left of the space bar.
				result.Y = 3 * key_sz;
				result.X = lineHeight / 3;
				result.Width = key_sz * 5 / 3;
				result.Height = key_sz;
				break;
			default:
				result.Y = point.Y * key_sz;
				result.X = start_x[point.Y] + point.X * (key_sz + keyGap);
				result.Width = key_sz;
				result.Height = key_sz;
				break;
		}
		return result;
	}
	
	/// <summary>
	/// A key of a real keyboard presses the key of the layout that shows it: letters as the shift
	/// state says, space, backspace as '~' and enter as '|'.
	/// </summary>
	internal void HandleKeyDown(KeyEventArgs e)
	{
		char key_char = '\0';
		if (e.KeyCode == Keys.Back)
			key_char = '~';
		else if (e.KeyCode == Keys.Enter)
			key_char = '|';
		else if (e.KeyCode == Keys.Space)
			key_char = ' ';
		else if (e.KeyCode == Keys.Oemcomma)
			key_char = ',';
		else if (e.KeyCode == Keys.OemPeriod)
			key_char = '.';
		else if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
			key_char = caps ? (char) e.KeyCode : char.ToLower((char) e.KeyCode);
		
		string[] keys = caps ? caps_keys : low_keys;
		for (int row = 0; row < keys.Length; row++)
		{
			int index = keys[row].IndexOf(key_char);
			if (key_char != '\0' && index >= 0)
				PressKey(boundaries.X + start_x[row] + index * (key_sz + keyGap) + key_sz / 2, boundaries.Y + row * key_sz + key_sz / 2);
		}
	}
	
	internal void HandleKeyUp(KeyEventArgs e)
	{
		ReleaseKey(0, 0);
	}

	/// <summary>
	/// Mouse position to internal coordinates in virtual keyboard.
	/// </summary>
	private Point GetKeyWhere(int x, int y)
	{
		int mPosX = x - boundaries.X;
		int mPosY = y - boundaries.Y;
		
		Point result = new Point(-1, -1);
		
		// Any row outside 0 to 3 means the press is outside the keyboard. The division rounds
		// towards zero, so a press just above the keyboard is caught by mPosY itself.
		result.Y = mPosY / key_sz;
		if (result.Y > 3 || mPosY < 0)
			return new Point(-1, -1);
		
		result.X = (mPosX - start_x[result.Y]) / (key_sz + keyGap);
		
		// A press left of row 3's first key, but not in the left margin, is the shift key. It is
		// reported as the marker point (100, 100), which GetKeyCharWhere maps to '`'.
		if (result.Y == 3 && mPosX < start_x[result.Y] - keyGap && mPosX > keyGap)
		{
			return new Point(100, 100); //special key
		}
		
		if (result.X < 0 || result.X >= low_keys[result.Y].Length)
			return new Point(-1, -1);

		return result;
	}
	
	private char GetKeyCharWhere(Point point)
	{
		if (point.X == 100 && point.Y == 100)
			return '`';
		
		char key_char;

		if (caps)
		{
			// An index past the end of a row yields '\0', which ReleaseKey treats as no key
			// pressed.
			try
			{
				key_char = caps_keys[point.Y][point.X];
			}
			catch
			{
				key_char = '\0';
			}
		}
		else
		{
			try
			{
				key_char = low_keys[point.Y][point.X];
			}
			catch
			{
				key_char = '\0';
			}
		}
		return key_char;
	}
	
	/// <summary>
	/// Synchronized locks on the instance, so concurrent subscribers don't lose each other's
	/// handlers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddKeyPressed(KeyPressHandler handler)
	{
		this.KeyPress += handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveKeyPressed(KeyPressHandler handler)
	{
		this.KeyPress -= handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddEntered(EventHandler handler)
	{
		this.OkPress += handler;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveEntered(EventHandler handler)
	{
		this.OkPress -= handler;
	}

}

/// <summary>
/// Event Args class for virtual keyboard.
/// </summary>
public class RedrawEventArgs:EventArgs
{
	public bool Pressed;
	public Rectangle Area;
	
	public RedrawEventArgs(bool pressed, Rectangle update_area)
	{
		this.Pressed = pressed;
		this.Area = update_area;
	}
}
