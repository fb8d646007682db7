/*
 * Reads bitmaps and one icon by fixed name from a single embedded resource set in this assembly,
 * through a ResourceManager built on first use and kept in a static field. Each getter passes the
 * same static culture, which stays null until SetCulture is called; with null the ResourceManager
 * falls back to the current UI culture of the calling thread. Each getter casts the returned
 * object straight to its type, so a name with no entry yields null, while an entry of another type
 * throws InvalidCastException. GraphicsAssets calls these getters when the standard-DPI flag is
 * set, and also for the icon.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

internal class LocalizedResources
{
  /// <summary>
  /// Null until the first call to GetResourceManager; the getters go through that method rather
  /// than this field, so the manager exists before any lookup.
  /// </summary>
  private static ResourceManager resourceMan;
  /// <summary>
  /// Shared by every getter; while it is null the ResourceManager chooses resources by
  /// CultureInfo.CurrentUICulture.
  /// </summary>
  private static CultureInfo resourceCulture;

  internal LocalizedResources()
  {
  }

  internal static ResourceManager GetResourceManager()
  {
    // The manager is built once and then reused, so its cache of loaded resource sets persists
    // across calls.
    if (LocalizedResources.resourceMan == null)
    {
      // The base name must match the embedded resources name exactly, namespace included; if no
      // such set exists, the constructor still succeeds and the first GetObject call throws
      // MissingManifestResourceException instead.
      ResourceManager resourceManager = new ResourceManager("BrateVik.Lines.Resources.Resources320x240", typeof (LocalizedResources).Assembly);
      LocalizedResources.resourceMan = resourceManager;
    }
    return LocalizedResources.resourceMan;
  }

  internal static CultureInfo GetCulture()
  {
    return LocalizedResources.resourceCulture;
  }

  /// <summary>
  /// A new culture affects only lookups made afterwards; bitmaps already fetched are not reloaded.
  /// </summary>
  internal static void SetCulture(CultureInfo value)
  {
    LocalizedResources.resourceCulture = value;
  }

  internal static Bitmap GetAboveKeyboardField()
  {
    // Keys are matched case-sensitively because IgnoreCase is left false, so this string must
    // equal the key in the resource file.
    object @object = LocalizedResources.GetResourceManager().GetObject("AboveKeyboardField", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetBackground()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Background", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetBalls()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Balls", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton0Inactive()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button0Inactive", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton0Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button0Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton1Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button1Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton2Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button2Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton3Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button3Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton4Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button4Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton5Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button5Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetButton6Pressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Button6Pressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetCheckedRadio()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("CheckedRadio", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetCheckedState()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("CheckedState", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetDigits()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Digits", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetHiScoreHeader()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("HiScoreHeader", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetKeyboardHigher()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("KeyboardHigher", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetKeyboardHigherPushed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("KeyboardHigherPushed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetKeyboardLower()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("KeyboardLower", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetKeyboardLowerPushed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("KeyboardLowerPushed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetLetters()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Letters", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  /// <summary>
  /// The icon sits under the lowercase key lines, unlike the capitalised bitmap keys, and is cast
  /// to Icon, so that entry must hold an icon rather than a bitmap.
  /// </summary>
  internal static Icon GetLinesIcon()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("lines", LocalizedResources.resourceCulture);
    return (Icon) @object;
  }

  /// <summary>
  /// The remaining getters differ only in key and follow the same null and cast rules as
  /// GetAboveKeyboardField.
  /// </summary>
  internal static Bitmap GetMenu()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("Menu", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetMenuPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("MenuPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetNextButton()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("NextButton", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetNextButtonPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("NextButtonPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetNoButton()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("NoButton", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetNoButtonPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("NoButtonPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetOkButton()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("OkButton", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetOkButtonPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("OkButtonPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetOptionsField()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("OptionsField", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetQuestionField()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("QuestionField", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetUndoInactive()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("UndoInactive", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetUndoPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("UndoPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetYesButton()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("YesButton", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }

  internal static Bitmap GetYesButtonPressed()
  {
    object @object = LocalizedResources.GetResourceManager().GetObject("YesButtonPressed", LocalizedResources.resourceCulture);
    return (Bitmap) @object;
  }
}
