// One launch of the game through the start (Session), on a PlayerPrefs file of its own, with the
// few look-ups and the plain player that the tests share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Run : IDisposable
{
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "dice-test-" + Guid.NewGuid() + ".json");
	public Session Session { get; private set; }

	/// <summary>prefs: the saved state to launch on, as PlayerPrefs JSON; null for a first launch.
	/// width: the screen width, at a 4:3 aspect.</summary>
	public Run(int seed = 1, string prefs = null, int width = 1024)
	{
		if (prefs != null)
			File.WriteAllText(PrefsFile, prefs);
		Session = Session.Start(PrefsFile, seed, width, width * 3 / 4);
	}

	/// <summary>A returning player's saved state.</summary>
	public static string Saved(int chips, int powerUps = 3, int gamesPlayed = 0, string bonusTime = null)
	{
		return "{\"FirstTime\":1,\"SoundStatus\":\"SoundOn\",\"ChipCount\":" + chips + ",\"PowerUp\":" + powerUps + ",\"PlayCount\":" + gamesPlayed
			+ ",\"BonusTime\":\"" + (bonusTime ?? DateTime.Now.AddHours(4).ToString()) + "\"}";
	}

	public void Relaunch(int seed = 1)
	{
		Session = Session.Start(PrefsFile, seed, 1024, 768);
	}

	public string Do(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
			output = Session.Do(command);
		return output;
	}

	public string Show()
	{
		return Session.Show();
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Disabled(string screen, string button)
	{
		return GameObject.Find(screen).transform.FindChild(button).GetComponent<GUIItemButton>().IsDisabled;
	}

	public static int Face(GameObject die)
	{
		DiceObject d = die.GetComponent<DiceObject>();
		return d != null ? d.GetDiceFaceValue() : die.GetComponent<DiceObjectBet>().GetDiceFaceValue();
	}

	public static bool Kept(GameObject die)
	{
		DiceObject d = die.GetComponent<DiceObject>();
		return d != null ? d._bIsSelected : die.GetComponent<DiceObjectBet>()._bIsSelected;
	}

	public static List<int> Faces()
	{
		return Session.Dice().Select(Face).ToList();
	}

	/// <summary>Taps the dice of the throw that score: 1s, 5s, three or more alike, or all six
	/// when they are a straight or three pairs.</summary>
	public void KeepScoringDice()
	{
		List<GameObject> dice = Session.Dice();
		List<GameObject> free = dice.Where(d => !Kept(d)).ToList();
		List<GameObject> pick = free.Where(d => Face(d) == 1 || Face(d) == 5 || free.Count(e => Face(e) == Face(d)) >= 3).ToList();
		if (free.Count == 6 && (free.GroupBy(Face).All(g => g.Count() == 2) || free.Select(Face).Distinct().Count() == 6))
			pick = free;
		foreach (GameObject die in pick)
			Do("tap die " + (dice.IndexOf(die) + 1));
	}

	/// <summary>Plays the open play area as a plain player would until a game-complete screen shows:
	/// keeps what scores, banks from 300 on, shakes otherwise, and closes the pop-ups.</summary>
	public void PlayToTheEnd(string shaker)
	{
		for (int step = 0; step < 500; step++)
		{
			if (GameObject.Find("GameComplete(Clone)") != null || GameObject.Find("BetGameComplete(Clone)") != null)
				return;
			if (GameObject.Find("SkipBtn1") != null)
			{
				Do("tap SkipBtn1", "wait 2");
				continue;
			}
			if (GameObject.Find("SkipBtn") != null)
			{
				Do("tap SkipBtn");
				continue;
			}
			if (Session.Dice().Count == 0 || Faces().Contains(0))
			{
				Do("wait 1");
				continue;
			}
			KeepScoringDice();
			bool allKept = Session.Dice().All(Kept);
			int score = shaker == "DiceManager(Clone)" ? Get<DiceManager>(shaker).miScore : Get<BetDiceManager>(shaker).miScore;
			Do(score >= 300 && !allKept ? "tap CollectBtn" : "tap " + shaker, "wait 2");
		}
		throw new InvalidOperationException("the game did not end");
	}

	public void Dispose()
	{
		File.Delete(PrefsFile);
		Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
	}
}
