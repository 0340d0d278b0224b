// The start: launches the game headless and reads one command a line from standard input.
// Settings (environment): DICE_PREFS (the PlayerPrefs file, default dicegame.prefs.json),
// DICE_SEED (the random seed, default from the clock), DICE_SCREEN (WIDTHxHEIGHT, default 1024x768).
using System;

static class Program
{
	static string Setting(string name, string fallback)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? fallback : value;
	}

	static void Main()
	{
		string[] size = Setting("DICE_SCREEN", "1024x768").Split('x');
		int seed = int.Parse(Setting("DICE_SEED", Environment.TickCount.ToString()));
		Session session = Session.Start(Setting("DICE_PREFS", "dicegame.prefs.json"), seed, int.Parse(size[0]), int.Parse(size[1]));
		Console.WriteLine("seed " + seed + "; " + Session.Help);
		Console.WriteLine(session.Show());
		string line;
		while (!session.Ended && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(session.Do(line));
		}
	}
}
