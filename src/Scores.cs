/*
 * Keeps a high-score table of names and scores in memory, always sorted highest first by
 * ScoreComparer. The constructor loads scores.config from the data directory and falls back to a
 * built-in list when fewer than five valid entries load. AddScore inserts a new score, re-sorts
 * the list and trims it to AppSettings.MaxHighScores. SaveScores writes the list back in the same
 * XML layout that LoadFromFile reads.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

public class ScoreTable
{
	ArrayList list = new ArrayList();
	
	public ScoreTable()
	{
		LoadScores();
	}
	
	public void LoadScores()
	{
		string pathName = Path.Combine(AppSettings.DataDirectory, "scores.config");
		
		if (File.Exists(pathName))
		{
			LoadFromFile(pathName);
		}
		
		// Defaults replace the table whenever the file is missing, unreadable as a Scores document
		// or yields fewer than five valid entries.
		if (list.Count < 5)
		{
			CreateDefaults();
		}
	}
	
	public void SaveScores()
	{
		string pathName = Path.Combine(AppSettings.DataDirectory, "scores.config");
		SaveToFile(pathName);
	}
	
	private void SaveToFile(string fileName)
	{
		XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.Default);
		writer.WriteStartDocument();
		writer.WriteStartElement("Scores");
		
		for (int i = 0; i < list.Count; i++)
		{
			ScoreEntry score = (ScoreEntry) list[i];
			writer.WriteStartElement("Player");
			writer.WriteAttributeString("Name", score.PlayerName);
			writer.WriteAttributeString("Score", score.Score.ToString());
			writer.WriteEndElement();
		}
		
		writer.WriteEndElement();
		writer.WriteEndDocument();
		writer.Close();
	}
	
	private void LoadFromFile(string fileName)
	{
		XmlTextReader reader = new XmlTextReader(fileName);
		// DTDs are ignored and there is no resolver, so no external resource is read while
		// loading.
		reader.DtdProcessing = DtdProcessing.Ignore;
		reader.XmlResolver = null;
		
		reader.Read();
		while (!reader.EOF && 
			 (reader.NodeType != XmlNodeType.Element))
		{
			reader.Read();
		}

		// Player entries are read only when the first element is Scores; otherwise the list stays
		// as it was.
		if ((reader.NodeType == XmlNodeType.Element) &&
			(reader.Name == "Scores"))
		{
			while (!reader.EOF)
			{
				reader.Read();
				if ((reader.NodeType == XmlNodeType.Element) && 
					(reader.Name == "Player"))
				{
					ScoreEntry entry = new ScoreEntry();
					// A Player element needs at least two attributes to be read; elements with
					// fewer, or without a whole-number Score, are skipped.
					if (reader.AttributeCount > 1)
					{
						entry.PlayerName = reader.GetAttribute("Name");
						if (int.TryParse(reader.GetAttribute("Score"), out entry.Score))
							list.Add(entry);
					}
				}
			}
			list.Sort(new ScoreComparer());
		}
		
		reader.Close();
	}
	
	private void CreateDefaults()
	{
		// Any entries that were partly loaded are discarded before the ten defaults are added.
		list.Clear();
		
		list.Add(new ScoreEntry("John", 1000));
		list.Add(new ScoreEntry("Steve", 900));
		list.Add(new ScoreEntry("Julia", 800));
		list.Add(new ScoreEntry("Rick", 700));
		list.Add(new ScoreEntry("Frank", 600));
		list.Add(new ScoreEntry("Jim", 500));
		list.Add(new ScoreEntry("Nick", 400));
		list.Add(new ScoreEntry("Tina", 300));
		list.Add(new ScoreEntry("Ted", 200));
		list.Add(new ScoreEntry("Chris", 100));
		
		list.Sort(new ScoreComparer());
	}
	
	public string[] FormatEntries()
	{
		string[] strings = new string[list.Count];
		for (int i = 0; i < strings.Length; i++)
		{
			strings[i] = ((ScoreEntry) list[i]).ToString();
		}
		return strings;
	}
	
	public bool IsHighScore(int score)
	{
		// A score qualifies only if it is strictly greater than the last entry within the
		// MaxHighScores window; a tie does not. This reads list[count - 1], so it needs at least
		// one entry.
		int count = Math.Min(AppSettings.MaxHighScores, list.Count);
		int lowest = ((ScoreEntry) list[count - 1]).Score;
		return (score > lowest);
	}
	
	public void AddScore(ScoreEntry score)
	{
		list.Add(score);
		list.Sort(new ScoreComparer());
		
		while (list.Count > AppSettings.MaxHighScores) 
			list.RemoveAt(list.Count - 1);
	}
	
	public int TopScore
	{
		get
		{
			if (list.Count > 0)
			{
				return ((ScoreEntry) list[0]).Score;
			}
			// 1000 is returned when the table is empty.
			return 1000;
		}
	}
}

public struct ScoreEntry
{
	public string PlayerName;
	public int Score;
	
	public ScoreEntry(string name, int points)
	{
		this.PlayerName = name;
		this.Score = points;
	}
	
	public override string ToString()
	{
		return this.PlayerName + "\t" + this.Score;
	}
}

public class ScoreComparer : IComparer
{
	public int Compare(Object a, Object b)
	{
		ScoreEntry a1 = (ScoreEntry) a;
		ScoreEntry b1 = (ScoreEntry) b;
		
		// invert
		return b1.Score - a1.Score;
	}
}
