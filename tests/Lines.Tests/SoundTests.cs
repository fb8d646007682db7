/*
 * Checks that the click sound path is click.wav beside the test assembly and that the file starts
 * like a wave, with bytes 0 to 3 reading RIFF and bytes 8 to 11 reading WAVE.
 */
using System.IO;
using System.Text;
using Xunit;

public class SoundTests
{
	[Fact]
	public void ClickSoundIsTheProgramFoldersWave()
	{
		LinesForm form = Ui.Start();
		string program = Path.GetDirectoryName(typeof(LinesForm).Assembly.Location);
		string click = Path.Combine(AppSettings.ExecutableDirectory, AppSettings.PressSoundFile);
		Assert.Equal(Path.Combine(program, "click.wav"), click);
		Assert.Equal(typeof(LinesForm).Assembly.Location, AppSettings.ExecutablePath);
		byte[] header = new byte[12];
		using (FileStream file = File.OpenRead(click))
			file.Read(header, 0, 12);
		Assert.Equal("RIFF", Encoding.ASCII.GetString(header, 0, 4));
		Assert.Equal("WAVE", Encoding.ASCII.GetString(header, 8, 4));
		form.Close();
	}
}
