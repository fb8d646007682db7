using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as Main does, in a fresh data folder, and drives it as a user would.
/// </summary>
static class Ui
{
	public static string DataFolder;

	/// <summary>Starts the program; again is true to keep the data folder of the last start.</summary>
	public static LinesForm Start(bool again = false)
	{
		if (!again)
			DataFolder = Path.Combine(Path.GetTempPath(), "lines-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("APPDATA", DataFolder);
		AppSettings.SoundEnabled = false;
		AppSettings.Difficulty = ChunkMode.CLASSIC;
		LinesForm form = LinesForm.Start();
		form.Show();
		Application.DoEvents();
		return form;
	}

	public static T Get<T>(object owner, string field)
	{
		return (T) owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	public static void Click(Control control, int x, int y)
	{
		Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
	}

	/// <summary>A full board in five colours (2 to 6) with no run of two in any direction.</summary>
	public static int[,] Pattern()
	{
		int[,] map = new int[9, 9];
		for (int x = 0; x < 9; x++)
			for (int y = 0; y < 9; y++)
				map[x, y] = (x + 2 * y) % 5 + 2;
		return map;
	}

	public static void Item(LinesGameControl menu, int item)
	{
		Click(menu, 240, 141 + 70 * item);
	}

	public static void Key(LinesGameControl menu, Keys key)
	{
		Raise(menu, "OnKeyDown", new KeyEventArgs(key));
		Raise(menu, "OnKeyUp", new KeyEventArgs(key));
	}

	public static void Raise(Control control, string method, EventArgs e)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	/// <summary>Runs the message loop until the condition holds or five seconds pass.</summary>
	public static void Wait(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(5);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(5);
		}
		Assert.True(done());
	}
}
