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

	public static LinesForm Start()
	{
		DataFolder = Path.Combine(Path.GetTempPath(), "lines-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("APPDATA", DataFolder);
		AppSettings.ShowHints = false;
		AppSettings.DisplayMode = ChunkMode.CLASSIC;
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
