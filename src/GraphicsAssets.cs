using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>
/// Picks each image from one of two resource sets: LocalizedResources when
/// AppSettings.IsStandardDpi is true, and ImageResources otherwise.
/// </summary>
public class GraphicsAssets
{
  /// <summary>
  /// The glyph widths and left offsets of the Letters strip, one table pair for each image set,
  /// chosen by SelectGlyphWidths and SelectGlyphOffsets using the same flag as the images.
  /// </summary>
  public static byte[] StandardGlyphWidths;
  public static short[] StandardGlyphOffsets;
  public static byte[] HighDpiGlyphWidths;
  public static short[] HighDpiGlyphOffsets;

  /// <summary>
  /// The Letters strips that ship hold 91 glyphs of one width: 6 pixels in the 320x240 set and 12
  /// in the 640x480 set.
  /// </summary>
  static GraphicsAssets()
  {
    StandardGlyphWidths = new byte[91];
    StandardGlyphOffsets = new short[91];
    HighDpiGlyphWidths = new byte[91];
    HighDpiGlyphOffsets = new short[91];
    for (int i = 0; i < 91; i++)
    {
      StandardGlyphWidths[i] = 6;
      StandardGlyphOffsets[i] = (short) (i * 6);
      HighDpiGlyphWidths[i] = 12;
      HighDpiGlyphOffsets[i] = (short) (i * 12);
    }
  }

  public GraphicsAssets()
  {
  }

  [SpecialName]
  internal static Bitmap SelectAboveKeyboardField()
  {
    // Each selector reads the flag on every call, so a change to IsStandardDpi takes effect on the
    // next lookup without reloading.
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetAboveKeyboardField();
    return ImageResources.GetAboveKeyboardFieldImage();
  }

  [SpecialName]
  internal static Bitmap SelectBackground()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetBackground();
    return ImageResources.GetBackgroundImage();
  }

  [SpecialName]
  internal static Bitmap SelectBalls()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetBalls();
    return ImageResources.GetBallsImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton0Inactive()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton0Inactive();
    return ImageResources.GetButton0InactiveImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton0Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton0Pressed();
    return ImageResources.GetButton0PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton1Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton1Pressed();
    return ImageResources.GetButton1PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton2Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton2Pressed();
    return ImageResources.GetButton2PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton3Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton3Pressed();
    return ImageResources.GetButton3PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton4Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton4Pressed();
    return ImageResources.GetButton4PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton5Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton5Pressed();
    return ImageResources.GetButton5PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectButton6Pressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetButton6Pressed();
    return ImageResources.GetButton6PressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectCheckedRadio()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetCheckedRadio();
    return ImageResources.GetCheckedRadioImage();
  }

  [SpecialName]
  internal static Bitmap SelectCheckedState()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetCheckedState();
    return ImageResources.GetCheckedStateImage();
  }

  [SpecialName]
  internal static Bitmap SelectDigits()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetDigits();
    return ImageResources.GetDigitsImage();
  }

  [SpecialName]
  internal static Bitmap SelectHiScoreHeader()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetHiScoreHeader();
    return ImageResources.GetHiScoreHeaderImage();
  }

  [SpecialName]
  internal static Bitmap SelectKeyboardHigher()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardHigher();
    return ImageResources.GetKeyboardHigherImage();
  }

  [SpecialName]
  internal static Bitmap SelectKeyboardHigherPushed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardHigherPushed();
    return ImageResources.GetKeyboardHigherPushedImage();
  }

  [SpecialName]
  internal static Bitmap SelectKeyboardLower()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardLower();
    return ImageResources.GetKeyboardLowerImage();
  }

  [SpecialName]
  internal static Bitmap SelectKeyboardLowerPushed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetKeyboardLowerPushed();
    return ImageResources.GetKeyboardLowerPushedImage();
  }

  [SpecialName]
  internal static Bitmap SelectLetters()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetLetters();
    return ImageResources.GetLettersImage();
  }

  [SpecialName]
  internal static Bitmap SelectMenu()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetMenu();
    return ImageResources.GetMenuImage();
  }

  [SpecialName]
  internal static Bitmap SelectMenuPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetMenuPressed();
    return ImageResources.GetMenuPressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectUndoInactive()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetUndoInactive();
    return ImageResources.GetUndoInactiveImage();
  }

  [SpecialName]
  internal static Bitmap SelectUndoPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetUndoPressed();
    return ImageResources.GetUndoPressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectNoButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNoButton();
    return ImageResources.GetNoButtonImage();
  }

  [SpecialName]
  internal static Bitmap SelectNoButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNoButtonPressed();
    return ImageResources.GetNoButtonPressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectOkButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOkButton();
    return ImageResources.GetOkButtonImage();
  }

  [SpecialName]
  internal static Bitmap SelectOkButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOkButtonPressed();
    return ImageResources.GetOkButtonPressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectNextButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNextButton();
    return ImageResources.GetNextButtonImage();
  }

  [SpecialName]
  internal static Bitmap SelectNextButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetNextButtonPressed();
    return ImageResources.GetNextButtonPressedImage();
  }

  [SpecialName]
  internal static Bitmap SelectOptionsField()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetOptionsField();
    return ImageResources.GetOptionsFieldImage();
  }

  [SpecialName]
  internal static Bitmap SelectQuestionField()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetQuestionField();
    return ImageResources.GetQuestionFieldImage();
  }

  [SpecialName]
  internal static Bitmap SelectYesButton()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetYesButton();
    return ImageResources.GetYesButtonImage();
  }

  [SpecialName]
  internal static Bitmap SelectYesButtonPressed()
  {
    if (AppSettings.IsStandardDpi)
      return LocalizedResources.GetYesButtonPressed();
    return ImageResources.GetYesButtonPressedImage();
  }

  /// <summary>
  /// Returns the static array as it is, so it can be null if nothing has assigned it.
  /// </summary>
  [SpecialName]
  internal static byte[] SelectGlyphWidths()
  {
    if (AppSettings.IsStandardDpi)
      return GraphicsAssets.StandardGlyphWidths;
    return GraphicsAssets.HighDpiGlyphWidths;
  }

  [SpecialName]
  internal static short[] SelectGlyphOffsets()
  {
    if (AppSettings.IsStandardDpi)
      return GraphicsAssets.StandardGlyphOffsets;
    return GraphicsAssets.HighDpiGlyphOffsets;
  }

  /// <summary>
  /// The icon always comes from LocalizedResources, whatever the DPI setting.
  /// </summary>
  [SpecialName]
  internal static Icon GetLinesIcon()
  {
    return LocalizedResources.GetLinesIcon();
  }
}
