/*
 * Loads named bitmaps out of one embedded resource set in the assembly that holds this class. A
 * single ResourceManager is built on first use and shared by all getters, and every getter asks it
 * for one fixed resource name, using whatever culture was last stored by SetCulture, then casts
 * the result to Bitmap. No call order is required, since the manager is created on demand. Culture
 * changes only affect lookups made after them.
 */
using System.Reflection;

class ImageResources
{
    /// <summary>
    /// Null until the first GetResourceManager call, which creates it; every later call returns the
    /// same instance.
    /// </summary>
    static System.Resources.ResourceManager resourceMan;
    /// <summary>
    /// Stays null until SetCulture is called. ResourceManager treats a null culture as the thread's
    /// current UI culture, so lookups follow the system language by default.
    /// </summary>
    static System.Globalization.CultureInfo resourceCulture;
    /// <summary>
    /// All members are static, so an instance carries no state and is never needed to reach the
    /// images.
    /// </summary>
    internal ImageResources()
    {
    }
    /// <summary>
    /// Creates the manager lazily, at most once per non-null field. If the embedded set is not
    /// found under this base name, the constructor itself does not fail. ResourceManager reports
    /// the problem later, with MissingManifestResourceException at the first GetObject.
    /// </summary>
    internal static System.Resources.ResourceManager GetResourceManager()
    {
        if ((object.ReferenceEquals(resourceMan, null)))
        {
            // The base name must match the embedded resource's full manifest name, minus its
            // .resources extension. The type's assembly decides which assembly is searched.
            System.Resources.ResourceManager temp = new System.Resources.ResourceManager("BrateVik.Lines.Resources.Resources640x480", typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    /// <summary>
    /// Returns null unless SetCulture has stored a culture.
    /// </summary>
    internal static System.Globalization.CultureInfo GetCulture()
    {
        return resourceCulture;
    }
    /// <summary>
    /// Affects every getter called afterwards. Bitmaps already returned are not reloaded.
    /// </summary>
    internal static void SetCulture(System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }
    /// <summary>
    /// GetObject returns null for a name absent from the set, and casting null to Bitmap yields
    /// null instead of throwing. A resource of some other type throws InvalidCastException. Each
    /// getter below repeats this pattern with its own name.
    /// </summary>
    internal static System.Drawing.Bitmap GetAboveKeyboardFieldImage()
    {
        object obj = GetResourceManager().GetObject("AboveKeyboardField", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetBackgroundImage()
    {
        object obj = GetResourceManager().GetObject("Background", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetBallsImage()
    {
        object obj = GetResourceManager().GetObject("Balls", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// Button0 is the only numbered button with an inactive image here; for buttons 1 to 6 only the
    /// pressed image is fetched.
    /// </summary>
    internal static System.Drawing.Bitmap GetButton0InactiveImage()
    {
        object obj = GetResourceManager().GetObject("Button0Inactive", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton0PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button0Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton1PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button1Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton2PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button2Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton3PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button3Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton4PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button4Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton5PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button5Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetButton6PressedImage()
    {
        object obj = GetResourceManager().GetObject("Button6Pressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetCheckedRadioImage()
    {
        object obj = GetResourceManager().GetObject("CheckedRadio", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetCheckedStateImage()
    {
        object obj = GetResourceManager().GetObject("CheckedState", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// Like every getter, this performs a fresh resource lookup on each call and caches nothing in
    /// this class. Callers wanting one shared bitmap must keep the returned object themselves.
    /// </summary>
    internal static System.Drawing.Bitmap GetDigitsImage()
    {
        object obj = GetResourceManager().GetObject("Digits", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetHiScoreHeaderImage()
    {
        object obj = GetResourceManager().GetObject("HiScoreHeader", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetKeyboardHigherImage()
    {
        object obj = GetResourceManager().GetObject("KeyboardHigher", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetKeyboardHigherPushedImage()
    {
        object obj = GetResourceManager().GetObject("KeyboardHigherPushed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetKeyboardLowerImage()
    {
        object obj = GetResourceManager().GetObject("KeyboardLower", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetKeyboardLowerPushedImage()
    {
        object obj = GetResourceManager().GetObject("KeyboardLowerPushed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// The name passed to GetObject is case-sensitive by default, because the manager's IgnoreCase
    /// is left false.
    /// </summary>
    internal static System.Drawing.Bitmap GetLettersImage()
    {
        object obj = GetResourceManager().GetObject("Letters", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetMenuImage()
    {
        object obj = GetResourceManager().GetObject("Menu", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetMenuPressedImage()
    {
        object obj = GetResourceManager().GetObject("MenuPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetNextButtonImage()
    {
        object obj = GetResourceManager().GetObject("NextButton", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetNextButtonPressedImage()
    {
        object obj = GetResourceManager().GetObject("NextButtonPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// The No and Yes buttons, like Ok and Next, come as plain and pressed pairs that use separate
    /// resource names.
    /// </summary>
    internal static System.Drawing.Bitmap GetNoButtonImage()
    {
        object obj = GetResourceManager().GetObject("NoButton", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetNoButtonPressedImage()
    {
        object obj = GetResourceManager().GetObject("NoButtonPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }
    internal static System.Drawing.Bitmap GetOkButtonImage()
    {
        object obj = GetResourceManager().GetObject("OkButton", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetOkButtonPressedImage()
    {
        object obj = GetResourceManager().GetObject("OkButtonPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetOptionsFieldImage()
    {
        object obj = GetResourceManager().GetObject("OptionsField", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetQuestionFieldImage()
    {
        object obj = GetResourceManager().GetObject("QuestionField", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// Undo has inactive and pressed images only; no plain undo image is looked up in this class.
    /// </summary>
    internal static System.Drawing.Bitmap GetUndoInactiveImage()
    {
        object obj = GetResourceManager().GetObject("UndoInactive", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetUndoPressedImage()
    {
        object obj = GetResourceManager().GetObject("UndoPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    internal static System.Drawing.Bitmap GetYesButtonImage()
    {
        object obj = GetResourceManager().GetObject("YesButton", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }

    /// <summary>
    /// The last getter follows the same null-through cast rule as every other one above.
    /// </summary>
    internal static System.Drawing.Bitmap GetYesButtonPressedImage()
    {
        object obj = GetResourceManager().GetObject("YesButtonPressed", resourceCulture);
        return (System.Drawing.Bitmap)obj;
    }
}
