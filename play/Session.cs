// The host's side of play: starts the game on the stand-in engine, turns typed commands into
// touches, keys and waiting, and prints what the screen shows. The console start and the tests
// both drive the game through this class.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using StandIn;
using UnityEngine;

public sealed class Session
{
	/// <summary>Game time that runs on after each touch or key, so the game can answer.</summary>
	public const float Moment = 1f;

	public const string Help = "commands: tap NAME | tap die N | slide NAME F | key escape | wait S | show | quit";

	public bool Ended { get { return Engine.HasQuit; } }

	/// <summary>Launches the game: the scene is built and runs for a moment.</summary>
	public static Session Start(string prefsPath, int seed, int width, int height)
	{
		// Reset comes before Load, so the scene is built into a fresh engine with the given prefs
		// file, seed and screen size. The run afterwards lets a moment of game time pass before
		// the first command.
		Engine.Reset(prefsPath, seed, width, height);
		Scene.Load();
		Engine.Run(Moment);
		return new Session();
	}

	public string Do(string line)
	{
		// Empty entries are dropped, so "tap  die 2" still gives the words tap, die, 2. rest keeps
		// the text after the first word unsplit, so a tap name may contain spaces.
		string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap":
				// Only the three-word form "tap die N" goes to TapDie; "tap die" alone looks for
				// an object named die.
				if (words.Length == 3 && words[1] == "die")
					return TapDie(int.Parse(words[2]));
				return Tap(rest);
			case "slide":
				// Any word count other than three returns the help text. The number is parsed in
				// the invariant culture, so 0.5 works and 0,5 does not.
				return words.Length == 3 ? Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)) : Help;
			case "key":
				if (rest != "escape")
					return "only the escape (back) key is known";
				Engine.PressKey(KeyCode.Escape);
				Engine.Run(Moment);
				return Ended ? "the game quit" : "pressed escape";
			case "wait":
				// A wait amount that is not a number makes float.Parse throw a FormatException out
				// of Do.
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				return Ended ? "the game quit" : "waited " + rest + " s";
			case "show":
				return Show();
			case "quit":
				// Program's loop stops on the next check, because Ended reads Engine.HasQuit.
				Application.Quit();
				return "bye";
		}
		return Help;
	}

	string Touch(Vector3 point, string what)
	{
		Engine.Touch(point);
		Engine.Run(Moment);
		return Ended ? "the game quit" : "tapped " + what;
	}

	string Tap(string name)
	{
		GameObject target = null;
		// An enabled GUI element with a larger z replaces the current pick. An object with only a
		// collider is taken only while nothing is picked. Because front stays at float.MinValue
		// then, any later GUI element still replaces it.
		float front = float.MinValue;
		foreach (GameObject go in Engine.SceneObjects)
		{
			if (go.name != name || !go.activeInHierarchy)
				continue;
			GUIElement element = Element(go);
			if (element != null && element.enabled && go.transform.position.z > front)
			{
				target = go;
				front = go.transform.position.z;
			}
			else if (element == null && go.collider != null && target == null)
			{
				target = go;
			}
		}
		if (target == null)
			return "nothing named " + name + " is on the screen";
		GUIElement shown = Element(target);
		if (shown == null)
			return Touch(Camera.main.WorldToScreenPoint(target.transform.position), name);
		Rect r = shown.GetScreenRect();
		// A GUI item is touched at the centre of its screen rectangle; a collider object is
		// touched where the camera projects its position.
		return Touch(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0), name);
	}

	string TapDie(int number)
	{
		List<GameObject> dice = Dice();
		// Numbers are 1-based: "tap die 1" touches the first die in the list Dice returns.
		if (number < 1 || number > dice.Count)
			return "there is no die " + number;
		return Touch(Camera.main.WorldToScreenPoint(dice[number - 1].transform.position), "die " + number);
	}

	string Slide(string name, float fraction)
	{
		GameObject go = GameObject.Find(name);
		GUIProgressBar bar = go == null ? null : go.GetComponent<GUIProgressBar>();
		if (bar == null)
			return "no slider named " + name + " is on the screen";
		// The slider's rectangle is laid out for 1024x768, GUI coordinates from the top left.
		float sx = UnityEngine.Screen.width / 1024f, sy = UnityEngine.Screen.height / 768f;
		Rect r = bar.frameRect;
		// Example: fraction 0.5 on a 1024x768 screen, with the rectangle at x 312, y 300, 400 by
		// 30, gives x (312 + 200) = 512 and y 768 - 315 = 453. The touch y counts from the bottom.
		Engine.Touch(new Vector3((r.x + fraction * r.width) * sx, UnityEngine.Screen.height - (r.y + r.height / 2) * sy, 0));
		Engine.Run(Moment);
		return "slid " + name + " to " + fraction.ToString(CultureInfo.InvariantCulture);
	}

	static GUIElement Element(GameObject go)
	{
		// A GUITexture is preferred over a GUIText when an object has both.
		if (go.guiTexture != null)
			return go.guiTexture;
		return go.guiText;
	}

	/// <summary>The dice on the table, in the order they were thrown.</summary>
	public static List<GameObject> Dice()
	{
		List<GameObject> dice = new List<GameObject>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Dice"))
			dice.Add(go);
		return dice;
	}

	static string Owner(GameObject go)
	{
		// Climbs to the nearest ancestor with a GUIItemsManager; without one, the root object's
		// name is used.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.GetComponent<GUIItemsManager>() != null)
				return t.name;
			if (t.parent == null)
				return t.name;
		}
		return go.name;
	}

	/// <summary>What the screen shows, and what the phone services were asked for since last time.</summary>
	public string Show()
	{
		StringBuilder text = new StringBuilder();
		List<string> groups = new List<string>();
		Dictionary<string, List<string>> lines = new Dictionary<string, List<string>>();
		foreach (GameObject go in Engine.SceneObjects)
		{
			if (!go.activeInHierarchy)
				continue;
			GUIElement element = Element(go);
			string line = null;
			// Each object gives at most one line, checked in order: a GUI item as [name], then
			// non-empty text, then a picture with its texture name.
			if (go.GetComponent<GUIItem>() != null && element != null && element.enabled)
			{
				GUIItemButton button = go.GetComponent<GUIItemButton>();
				line = "[" + go.name + "]" + (button != null && button.IsDisabled ? " (disabled)" : "");
			}
			else if (go.guiText != null && go.guiText.enabled && go.guiText.text != "")
			{
				line = go.name + ": " + go.guiText.text.Replace("\n", " / ");
			}
			else if (go.guiTexture != null && go.guiTexture.enabled)
			{
				line = "picture " + go.name + " (" + (go.guiTexture.texture == null ? "none" : go.guiTexture.texture.name) + ")";
			}
			if (line == null)
				continue;
			string owner = Owner(go);
			// The groups list keeps owners in first-seen order, which the dictionary alone does
			// not promise.
			if (!lines.ContainsKey(owner))
			{
				groups.Add(owner);
				lines[owner] = new List<string>();
			}
			lines[owner].Add(line);
		}
		foreach (string group in groups)
			text.AppendLine("== " + group + "\n   " + string.Join("\n   ", lines[group]));

		List<string> dice = new List<string>();
		foreach (GameObject die in Dice())
		{
			DiceObject d = die.GetComponent<DiceObject>();
			DiceObjectBet b = die.GetComponent<DiceObjectBet>();
			int face = d != null ? d.GetDiceFaceValue() : b.GetDiceFaceValue();
			bool kept = d != null ? d._bIsSelected : b._bIsSelected;
			// A face value of 0 prints as rolling; otherwise the face is shown, with kept added
			// for a selected die.
			dice.Add((dice.Count + 1) + ") " + (face == 0 ? "rolling" : face + (kept ? " kept" : "")));
		}
		if (dice.Count > 0)
			text.AppendLine("dice: " + string.Join(", ", dice) + (GameObject.Find("FreeRoll(Clone)") != null ? "; free roll marker" : ""));
		if (Engine.Drawn.Count > 0)
			text.AppendLine("drawn: " + string.Join(", ", Engine.Drawn));
		GameObject gm = GameObject.Find("GameManager");
		if (gm != null)
		{
			List<string> muted = new List<string>();
			for (int i = 0; i < gm.transform.GetChildCount(); i++)
			{
				if (gm.transform.GetChild(i).audio.mute)
					muted.Add(gm.transform.GetChild(i).name);
			}
			text.AppendLine("sound: " + (muted.Count == 0 ? "on" : "muted " + string.Join(", ", muted)));
		}
		text.AppendLine("requests: " + (Engine.Requests.Count == 0 ? "none" : string.Join(", ", Engine.Requests)));
		// Cleared after printing, so each Show lists only the requests made since the previous
		// one.
		Engine.Requests.Clear();
		if (Engine.Errors.Count > 0)
			text.AppendLine("script errors so far: " + Engine.Errors.Count + " (printed on stderr)");
		return text.ToString().TrimEnd();
	}
}
