/*
 * Holds game state shared across scenes in static members, so no instance is needed. Round number,
 * score, mode, previous scene, bet and win values and the new-high-score flag live in static
 * fields and last only while the game runs. Chips, power-ups, play count, high score, sound, bonus
 * time, ad flags and achievements go through PlayerPrefs and persist between launches. Persisted
 * counters change only through Update methods, which add a delta to the stored value instead of
 * overwriting it.
 */
using UnityEngine;


public class DataHandler
{
	/// <summary>
	/// Starts at 1, not 0. ScoreText shortens its duration by a tenth per round from this value, so
	/// even round 1 is already 10% shorter.
	/// </summary>
	private static int miRoundNo = 1;
    private static bool mbIsNewHighScore;
    private static int miCurrentScore;
    private static string msMode;

    private static int mibetChips;
    private static int mibetScore;
    private static int miWinChips;
    private static string mPreviousScene;
	private static bool _AdsInactive;

	public static void SetAdsStatus(int AdsStatus)
	{
		PlayerPrefs.SetInt("AdsStatus", AdsStatus);
	}

	public static bool GetAdsStatus()
	{
		// A missing key reads as 0, so ads count as active until a nonzero status is saved. Any
		// nonzero value, not only 1, returns true, and the result is also cached in _AdsInactive.
		int Status = PlayerPrefs.GetInt("AdsStatus");

		  if(Status == 0)
		  {
			_AdsInactive = false;
		 return false;
		  }
		else
		  {
			_AdsInactive = true;
		return true;
		  }
	}

	public static void SetMode(string Mode)
	{
		msMode = Mode;
	}

	public static string GetMode()
	{
		return msMode;
	}

    public static void SetPreviousScene(string name)
    {
        mPreviousScene = name;
    }

    public static string GetPreviousScene()
    {
        return mPreviousScene;
    }

    public static void UpdateChipCount(int Chips)
    {
        // Reads, adds and writes back, so a negative Chips deducts. With no saved key the base is
        // 0: calls of +500 then -200 leave 300. Nothing here stops the total from going below
        // zero.
        PlayerPrefs.SetInt("ChipCount", PlayerPrefs.GetInt("ChipCount") + Chips);
    }

    public static int GetChipCount()
    {
        return PlayerPrefs.GetInt("ChipCount");
    }

    public static void SetSoundStatus(string Status)
    {
        PlayerPrefs.SetString("SoundStatus", Status);
    }

    public static string GetSoundStatus()
    {
        return PlayerPrefs.GetString("SoundStatus");
    }

    public static void SetCurrentScore(int Score)
    {
        miCurrentScore = Score;
    }

    public static int GetCurrentScore()
    {
        
        return miCurrentScore;
    }

    public static void SetRoundNo(int RoundNo)
    {
        miRoundNo = RoundNo;
    }

    public static int GetRoundNo()
    {
        return miRoundNo;
    }

    public static void SetOverallHighScore(int HighScore)
    {
        PlayerPrefs.SetInt("OverallHighScore", HighScore);
    }

    public static int GetOverallHighScore()
    {
        return PlayerPrefs.GetInt("OverallHighScore");
    }

    public static void SetIsNewHighScore(bool IsNewHighScore)
    {
        mbIsNewHighScore = IsNewHighScore;
    }

    public static bool GetIsNewHighScore()
    {
        return mbIsNewHighScore;
    }

    public static void UpdatePowerUpCount(int Count)
    {
        // Same read-add-write as UpdateChipCount, so the count starts from 0 when the key was
        // never written.
        PlayerPrefs.SetInt("PowerUp", PlayerPrefs.GetInt("PowerUp") + Count);
    }

    public static int GetPowerUpCount()
    {
        return PlayerPrefs.GetInt("PowerUp");
    }
	
	public static void SetIsAdsRemoved(int Value)
	{
		PlayerPrefs.SetInt("IsAdsRemoved",Value);
	}
	
	public static int GetIsAdsRemoved()
	{
		return PlayerPrefs.GetInt("IsAdsRemoved");
	}

    public static void SetCurrentBetChips (int Chips)
    {
        mibetChips = Chips;
    }


    public static int GetCurrentBetChips()
    {
        return mibetChips;
    }


    public static void SetCurrentBetScore(int BetScore)
    {
        mibetScore = BetScore;
    }

    public static int GetCurrentBetScore()
    {
        return mibetScore;
    }

    public static void SetCurrentWinChips(int WinChips)
    {
        miWinChips = WinChips;
    }

    public static int GetCurrentWinChips()
    {
        return miWinChips;
    }

    public static void SetBonusTime(string time)
    {
        PlayerPrefs.SetString("BonusTime", time);
    }

    public static string GetBonusTime()
    {
        return PlayerPrefs.GetString("BonusTime");
    }

    
     public static void SetAchivementStatus(string AchivementName, int Status)
    {
           // The achievement name itself is the PlayerPrefs key, with no prefix, so it shares one
           // key space with every other key in this class.
           PlayerPrefs.SetInt( AchivementName, Status);
    }

    public static int GetAchivementStatus(string AchivementName)
    {
        return PlayerPrefs.GetInt(AchivementName);
    }

    public static void UpdateNoofTimesGamePlayed(int Count)
    {
        // Adds Count to the stored total the same way as the chip count.
        PlayerPrefs.SetInt("PlayCount", PlayerPrefs.GetInt("PlayCount") + Count);
    }

    public static int GetNoofTimesGamePlayed()
    {
        return PlayerPrefs.GetInt("PlayCount");
    }

}
