using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;

public class AppSettings
{
    public static int Dpi = 96;
    public static bool IsStandardDpi = true;
    public static int ReferenceDpi = 96;
    public static bool SoundEnabled = true;

    public static ChunkMode Difficulty = ChunkMode.CLASSIC;

    public static int BestScore = 0;
    public static string PlayerName = string.Empty;

    public static int MaxHighScores = 10;
    

    public static string Version = "1.1.0";

    #region filesystem:
    public static string DataDirectory=""; //all the modifyable data goes here
    public static string ExecutableDirectory="";   //all the riadonly is here
    public static string ExecutablePath="";      //the full path to 'lines.exe'
    //NOTE: new data is written in DataDirectory, not in ExecutableDirectory;
    //if new stuff were written in the same directory where exe stands,
    //we would have flash card overflow after several days on a PDA
    #endregion

    public static string ClickSoundFile = "click.wav";
    public static string DenySoundFile = "deny.wav";
    public static string KeyClickSoundFile = "click.wav";
    public static string CompleteSoundFile = "complete.wav";
    public static string PressSoundFile = "click.wav";
    public static string AppearSoundFile = "appear.wav";
    
    #region Library region:
    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
    static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] System.Text.StringBuilder lpszPath, int nFolder, bool fCreate);

    [DllImport("coredll.dll", EntryPoint = "GetDeviceCaps")]
    protected static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

    public static void DetectDpi()
    {
        // Every platform other than WinCE is given a fixed 192 here, not a measured value. Only on
        // WinCE is the value read from the device.
        if (Environment.OSVersion.Platform != PlatformID.WinCE)
            Dpi = 192;
        else
            Dpi = GetDeviceCaps(IntPtr.Zero, 88);

        // IsStandardDpi is true only for exactly 96, so every non-WinCE run reports a non-standard
        // density.
        if (Dpi == 96)
            IsStandardDpi = true;
        else
            IsStandardDpi = false;
    }

    /// <summary>
    ///sets the directory where the application binaries are putted, all the riad only stuff is here,
    ///and the directory for user data,
    ///so we don't get confused what is user stuff and what is system stuff
    ///e.g we could have c:\program files\appname
    /// </summary>
    public static void InitializePaths()
    {
        Assembly asm = Assembly.GetExecutingAssembly();
        ExecutablePath = asm.GetName().CodeBase;
        ExecutableDirectory = Path.GetDirectoryName(ExecutablePath);
        DataDirectory = ExecutableDirectory;
            if (Environment.OSVersion.Platform != PlatformID.WinCE) 
            {
                    StringBuilder sb = new StringBuilder(260);
                    // 0x001A is CSIDL_APPDATA, the per-user roaming application data folder. The
                    // result is not checked, so a failed call leaves sb empty, and the data folder
                    // then becomes the relative path "BrateVik\\Lines".
                    SHGetSpecialFolderPath(IntPtr.Zero, sb, 0x001A, false);
                    ExecutablePath = new Uri(ExecutablePath).LocalPath;
                   ExecutableDirectory = Path.GetDirectoryName(ExecutablePath);
                    DataDirectory = Path.Combine(sb.ToString(), "BrateVik\\Lines");

                    // CreateDirectory also creates any missing parent folders. The Exists check
                    // only skips a redundant call.
                    if (!Directory.Exists(DataDirectory))
                        Directory.CreateDirectory(DataDirectory);
                    
                
            }
            // Replaces the start-time default with the executable's creation time. On WinCE this
            // runs with the unstripped CodeBase value.
            CreationTicks = File.GetCreationTime(ExecutablePath).Ticks;
    }
    #endregion
    public static long CreationTicks = DateTime.Now.Ticks;
}

/// <summary>
/// A wave sound held in memory, or played directly by name. Every playback request is asynchronous,
/// so the caller never waits for the sound to finish.
/// </summary>
public class SoundClip
{
    public SoundClip(Stream sound_stream)
    {
        sound = new byte[sound_stream.Length];
        // A single Read is assumed to fill the whole buffer. A stream longer than int.MaxValue
        // would overflow the cast.
        sound_stream.Read(sound, 0, (int)sound_stream.Length);
    }
    public SoundClip(string name)
    {
        String asmName = Assembly.GetExecutingAssembly().GetName().Name;
        // Manifest names are "<assembly name>.<name>". If nothing matches, s is null and the next
        // line throws.
        Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(asmName + "." + name);
        sound = new byte[s.Length];
        s.Read(sound, 0, (int)s.Length);
    }
    public SoundClip(byte[] sound_bytearray)
    {
        // The array is kept as is, not copied, so changing it later changes what Play sends.
        sound = sound_bytearray;
    }

    #region external DLL logic
    enum SoundFlags
    {
        None = 0x0000,  /* play synchronously (default) */
        Async = 0x0001,  /* play asynchronously */
        NoDefault = 0x0002,  /* silence (!default) if sound not found */
        Memory = 0x0004,  /* pszSound points to a memory file */
        Loop = 0x0008,  /* loop the sound until next sndPlaySound */
        NoStop = 0x0010,  /* don't stop any currently playing sound */

        NoWait = 0x00002000, /* don't wait if the driver is busy */
        Alias = 0x00010000, /* name is a registry alias */
        AliasId = 0x00110000, /* alias is a predefined id */
        FileName = 0x00020000, /* name is file name */
        /// <summary>
        /// The value 0x00040004 includes the Memory bit 0x0004.
        /// </summary>
        Resource = 0x00040004  /* name is resource name or atom */
    }
    [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    static extern int WCE_PlaySound(string pszSound, IntPtr hMod, int fdwSound);
    [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    static extern int WCE_PlaySoundBytes(IntPtr pszSound, IntPtr hMod, int fdwSound);


    [DllImport("winmm.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    static extern int Desktop_PlaySound(string pszSound, IntPtr hMod, int fdwSound);
    [DllImport("winmm.DLL", EntryPoint = "PlaySound", SetLastError = true)]
    static extern int Desktop_PlaySoundBytes(IntPtr pszSound, IntPtr hMod, int fdwSound);
    #endregion

    #region Platform independent code:




    byte[] sound = null;
    GCHandle pinned;
    /// <summary>
    /// Asynchronous play of a named file or alias. Any exception, for example a missing native DLL
    /// on the other platform, is swallowed so sound never breaks the game.
    /// </summary>
    public static void PlayFile(string resource)
    {
        try
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                WCE_PlaySound(resource, IntPtr.Zero, (int)SoundFlags.Async);
            else
                Desktop_PlaySound(resource, IntPtr.Zero, (int)SoundFlags.Async);
        }
        catch
        {

        }
    }
    /// <summary>
    /// The Memory flag makes PlaySound treat the bytes as a complete in-memory wave file.
    /// Asynchronous playback keeps reading the array after the call returns, so the array stays
    /// pinned from the first Play until the clip is collected, and the clip must stay alive.
    /// </summary>
    public void Play()
    {
        try
        {
            if (!pinned.IsAllocated)
                pinned = GCHandle.Alloc(sound, GCHandleType.Pinned);
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                WCE_PlaySoundBytes(pinned.AddrOfPinnedObject(), IntPtr.Zero, (int)(SoundFlags.Async | SoundFlags.Memory));
            else
                Desktop_PlaySoundBytes(pinned.AddrOfPinnedObject(), IntPtr.Zero, (int)(SoundFlags.Async | SoundFlags.Memory));
        }
        catch
        {

        }
    }
    ~SoundClip()
    {
        if (pinned.IsAllocated)
            pinned.Free();
    }
    #endregion
}

public class BitmapText
{
    public BitmapText() { }

    static public void DrawText(Graphics g, String text, Point start_point)
    {
        int drawnswidth = 0;
        for (int i = 0; i < text.Length; i++)
        {
            char ccur = text[i];
            // Casting to byte keeps only the low 8 bits, so characters above 255 wrap around. For
            // example, 'A' (65) becomes index 32, and '!' (33) becomes 0.
            int cnumber = (byte)ccur - 33; //32 - number of space
            if (cnumber == -1) //space
            {
                // A space advances by one third of the glyph height. For example, a height of 30
                // gives a space of 10 pixels.
                drawnswidth += GraphicsAssets.SelectLetters().Height / 3;
                continue;
            }
            // Only indices 0 to 90, that is characters 33 to 123, are drawn. Anything else is
            // skipped and takes no width.
            if (cnumber < 0 || cnumber > 90)
                continue;
            // The source rectangle is a column of the letter strip: GlyphOffsets gives its left x
            // and GlyphWidths its width.
            g.DrawImage(GraphicsAssets.SelectLetters(), start_point.X + drawnswidth, start_point.Y, new Rectangle(GlyphOffsets[cnumber], 0, GlyphWidths[cnumber], GraphicsAssets.SelectLetters().Height), GraphicsUnit.Pixel);
            drawnswidth += GlyphWidths[cnumber];
        }
    }
    static public int MeasureText(String text)
    {
        int drawnswidth = 0;
        for (int i = 0; i < text.Length; i++)
        {
            char ccur = text[i];
            int cnumber = (byte)ccur - 33; //32 - number of space
            if (cnumber == -1) //space
            {
                // Uses the cached SpaceWidth, while drawing recomputes it from the current letter
                // bitmap. The two agree only while that bitmap's height is unchanged.
                drawnswidth += SpaceWidth;
                continue;
            }
            if (cnumber < 0 || cnumber > 90)
                continue;
            drawnswidth += GlyphWidths[cnumber];
        }
        return drawnswidth;
    }
    static public int GetGlyphHeight()
    {
        return GraphicsAssets.SelectLetters().Height;
    }
    static internal void DrawTextReversed(Graphics g, String text, Point end_point)
    {
        // This just draws the given text, but going backwards- from the end point.
        int drawnswidth = 0;
        // Walks from the last character, placing each glyph to the left of the previous one, so
        // the text ends at end_point.X.
        for (int i = text.Length - 1; i >= 0; i--)
        {
            char ccur = text[i];
            int cnumber = (byte)ccur - 33; //32 - number of space
            if (cnumber == -1) //space
            {
                drawnswidth += GraphicsAssets.SelectLetters().Height / 3;
                continue;
            }
            if (cnumber < 0 || cnumber > 90)
            {
                continue;
            }
            g.DrawImage(GraphicsAssets.SelectLetters(), end_point.X - drawnswidth - GlyphWidths[cnumber], end_point.Y, new Rectangle(GlyphOffsets[cnumber], 0, GlyphWidths[cnumber], GraphicsAssets.SelectLetters().Height), GraphicsUnit.Pixel);
            drawnswidth += GlyphWidths[cnumber];
        }
    }
    /// <summary>
    /// Both tables need at least 91 entries, one per character from 33 to 123. They are static
    /// initializers, so they are read once when the class is first used.
    /// </summary>
    static public byte[] GlyphWidths = GraphicsAssets.SelectGlyphWidths();
    static public short[] GlyphOffsets = GraphicsAssets.SelectGlyphOffsets();
    static public int SpaceWidth = GraphicsAssets.SelectLetters().Height / 3;
}

/// <summary>
/// The difficulty chosen in the options; CLASSIC is the default before any is chosen.
/// </summary>
public enum ChunkMode
{
    CLASSIC,
    Newbie,
    Player,
    Expert
}
