/*
 * Chooses, for each piece of screen art, between two image sets by reading
 * AppSettings.IsStandardDpi on each call: when it is true the bitmap comes from
 * LocalizedResources, otherwise from ImageResources. It also holds two pairs of glyph tables for
 * the Letters strip, filled once by the static constructor, and hands out the pair that matches
 * the same flag. Callers that draw text must fetch the strip, the widths and the offsets under one
 * flag value, or the offsets will index into a strip of the other size. The application icon is
 * the one asset that does not depend on the flag.
 */
using System.Drawing;

public class GraphicsAssets
{
  /// <summary>
  /// The glyph widths and left offsets of the Letters strip, one table pair for each image set,
  /// chosen by SelectGlyphWidths and SelectGlyphOffsets using the same flag as the images.
  /// </summary>
  public static byte[] StandardGlyphWidths;
  /// <summary>
  /// The selectors hand out these arrays directly rather than copies, so any caller that writes
  /// into one changes it for every later reader.
  /// </summary>
  public static short[] StandardGlyphOffsets;
  public static byte[] HighDpiGlyphWidths;
  public static short[] HighDpiGlyphOffsets;

  /// <summary>
  /// The Letters strips that ship hold 91 glyphs of one width: 6 pixels in the 320x240 set and 12
  /// in the 640x480 set.
  /// </summary>
  static GraphicsAssets()
  {
    // All four tables have 91 entries, so a glyph index used with them must lie in 0..90; an index
    // of 91 or more throws IndexOutOfRangeException.
    StandardGlyphWidths = new byte[91];
    StandardGlyphOffsets = new short[91];
    HighDpiGlyphWidths = new byte[91];
    HighDpiGlyphOffsets = new short[91];
    for (int i = 0; i < 91; i++)
    {
      StandardGlyphWidths[i] = 6;
      // The offset of glyph i is i times its width: glyph 10 starts at x = 60 in the standard
      // strip and at x = 120 in the high-DPI one, and the largest offset, 90 * 12 = 1080, fits
      // easily in a short.
      StandardGlyphOffsets[i] = (short) (i * 6);
      HighDpiGlyphWidths[i] = 12;
      HighDpiGlyphOffsets[i] = (short) (i * 12);
    }
  }

  /// <summary>
  /// Every member is static, so an instance carries no state of its own.
  /// </summary>
  public GraphicsAssets()
  {
  }

  /// <summary>
  /// Every selector below has this shape: the flag is read anew on each call and nothing is cached
  /// in this class, so a change to AppSettings.IsStandardDpi takes effect on the very next call.
  /// </summary>
  internal static Bitmap SelectAboveKeyboardField()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetAboveKeyboardField();
    return ImageResources.GetAboveKeyboardFieldImage();
  }

  internal static Bitmap SelectBackground()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetBackground();
    return ImageResources.GetBackgroundImage();
  }

  internal static Bitmap SelectBalls()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetBalls();
    return ImageResources.GetBallsImage();
  }

  /// <summary>
  /// Button 0 is the only numbered button with an Inactive image here; buttons 1 to 6 have only a
  /// pressed image.
  /// </summary>
  internal static Bitmap SelectButton0Inactive()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton0Inactive();
    return ImageResources.GetButton0InactiveImage();
  }

  internal static Bitmap SelectButton0Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton0Pressed();
    return ImageResources.GetButton0PressedImage();
  }

  internal static Bitmap SelectButton1Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton1Pressed();
    return ImageResources.GetButton1PressedImage();
  }

  internal static Bitmap SelectButton2Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton2Pressed();
    return ImageResources.GetButton2PressedImage();
  }

  internal static Bitmap SelectButton3Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton3Pressed();
    return ImageResources.GetButton3PressedImage();
  }

  internal static Bitmap SelectButton4Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton4Pressed();
    return ImageResources.GetButton4PressedImage();
  }

  internal static Bitmap SelectButton5Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton5Pressed();
    return ImageResources.GetButton5PressedImage();
  }

  internal static Bitmap SelectButton6Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton6Pressed();
    return ImageResources.GetButton6PressedImage();
  }

  internal static Bitmap SelectCheckedRadio()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetCheckedRadio();
    return ImageResources.GetCheckedRadioImage();
  }

  internal static Bitmap SelectCheckedState()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetCheckedState();
    return ImageResources.GetCheckedStateImage();
  }

  internal static Bitmap SelectDigits()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetDigits();
    return ImageResources.GetDigitsImage();
  }

  internal static Bitmap SelectHiScoreHeader()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetHiScoreHeader();
    return ImageResources.GetHiScoreHeaderImage();
  }

  internal static Bitmap SelectKeyboardHigher()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardHigher();
    return ImageResources.GetKeyboardHigherImage();
  }

  internal static Bitmap SelectKeyboardHigherPushed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardHigherPushed();
    return ImageResources.GetKeyboardHigherPushedImage();
  }

  internal static Bitmap SelectKeyboardLower()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardLower();
    return ImageResources.GetKeyboardLowerImage();
  }

  internal static Bitmap SelectKeyboardLowerPushed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardLowerPushed();
    return ImageResources.GetKeyboardLowerPushedImage();
  }

  /// <summary>
  /// Read SelectGlyphWidths and SelectGlyphOffsets under the same flag value as this call, since
  /// the tables for one set do not fit the strip of the other.
  /// </summary>
  internal static Bitmap SelectLetters()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetLetters();
    return ImageResources.GetLettersImage();
  }

  internal static Bitmap SelectMenu()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetMenu();
    return ImageResources.GetMenuImage();
  }

  internal static Bitmap SelectMenuPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetMenuPressed();
    return ImageResources.GetMenuPressedImage();
  }

  internal static Bitmap SelectUndoInactive()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetUndoInactive();
    return ImageResources.GetUndoInactiveImage();
  }

  internal static Bitmap SelectUndoPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetUndoPressed();
    return ImageResources.GetUndoPressedImage();
  }

  internal static Bitmap SelectNoButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNoButton();
    return ImageResources.GetNoButtonImage();
  }

  internal static Bitmap SelectNoButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNoButtonPressed();
    return ImageResources.GetNoButtonPressedImage();
  }

  internal static Bitmap SelectOkButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOkButton();
    return ImageResources.GetOkButtonImage();
  }

  internal static Bitmap SelectOkButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOkButtonPressed();
    return ImageResources.GetOkButtonPressedImage();
  }

  internal static Bitmap SelectNextButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNextButton();
    return ImageResources.GetNextButtonImage();
  }

  internal static Bitmap SelectNextButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNextButtonPressed();
    return ImageResources.GetNextButtonPressedImage();
  }

  internal static Bitmap SelectOptionsField()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOptionsField();
    return ImageResources.GetOptionsFieldImage();
  }

  internal static Bitmap SelectQuestionField()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetQuestionField();
    return ImageResources.GetQuestionFieldImage();
  }

  internal static Bitmap SelectYesButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetYesButton();
    return ImageResources.GetYesButtonImage();
  }

  internal static Bitmap SelectYesButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetYesButtonPressed();
    return ImageResources.GetYesButtonPressedImage();
  }

  /// <summary>
  /// Returns the shared array itself, so its entries are those set by the static constructor unless
  /// some caller has overwritten them.
  /// </summary>
  internal static byte[] SelectGlyphWidths()
  {
    if (AppSettings.IsStandardDpi)
      return GraphicsAssets.StandardGlyphWidths;
    return GraphicsAssets.HighDpiGlyphWidths;
  }

  /// <summary>
  /// In these tables the glyphs lie edge to edge: glyph 3 of the high-DPI set starts at 36 and,
  /// being 12 wide, ends just before 48, where glyph 4 begins.
  /// </summary>
  internal static short[] SelectGlyphOffsets()
  {
    if (AppSettings.IsStandardDpi)
      return GraphicsAssets.StandardGlyphOffsets;
    return GraphicsAssets.HighDpiGlyphOffsets;
  }

  /// <summary>
  /// Unlike the bitmaps, the icon ignores IsStandardDpi and always comes from LocalizedResources.
  /// </summary>
  internal static Icon GetLinesIcon()
  {
    return LocalizedResources.GetLinesIcon();
  }
}
