/*
 * Plays all music and sound effects, stores whether ads are removed, and asks an external handler
 * to show or hide ads, submit scores and request ratings. Awake reads the saved flags. It shows a
 * full-screen ad on later launches and grants starter items on the first launch. Start builds the
 * background and light. Other scripts find this object by name and call its sound methods.
 * PlayGameCompleteSound also counts down to an interstitial ad, and the two pop-up layout methods
 * move pop-ups up or down depending on whether ads are shown.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public AudioClip _aMainMenu;
	public AudioClip _aDiceSelection;
	public AudioClip _aDiceRoll;
	public AudioClip _aFarkle;
	public AudioClip _aFreeRoll;
	public AudioClip _aCollect;
	public AudioClip _aBtnSound;
	public AudioClip _aShaker;
	public AudioClip _aWarning;
	public AudioClip _aCombo;
	public AudioClip _aGameComplete;
	public AudioClip _aShutter;
	public AudioClip _aGameWon;
	public AudioClip _aGameLoss;
	public AudioClip _aAchivement;
	/// <summary>
	/// Three sources: _gBtnSound plays taps, _gEffects plays gameplay effects plus the shutter and
	/// end-of-game sounds, and _gBG plays music. Each object must carry an audio component, because
	/// clips are swapped into it before every Play.
	/// </summary>
	public GameObject _gBtnSound;
	public GameObject _gEffects;
	public GameObject _gBG;
	/// <summary>
	/// Copied from DataHandler in Awake and written by SetIsAdsRemoved. It gates banner ads,
	/// full-screen ads and the chip and pop-up repositioning.
	/// </summary>
	public bool mbIsAdsRemoved;
	/// <summary>
	/// Overwritten in Awake; for example, a screen 1536 pixels high gives 2.0 here.
	/// </summary>
	public float _fHeightRatio = 1.0f;
	public float _fWidthRatio = 1.0f;
	public int _CountForAdsToComeonGamePlay = 5;
	/// <summary>
	/// Threshold for UpdatePlayTimes.
	/// </summary>
	public int _CountToAskforRatingAfter = 3;
	/// <summary>
	/// Not saved anywhere, so the count starts at zero each time this object is created.
	/// </summary>
	private int mPlayCount;

	/// <summary>
	/// Counts game-complete calls until the next interstitial; 0 means no countdown is running.
	/// </summary>
	int miRandSpinToShowCB;
	
	void Awake () 
	{
		_fHeightRatio = Screen.height/768.0f;
		_fWidthRatio = Screen.width/1024.0f;

		// DataHandler stores the flag as an int, with 1 meaning removed.
		if(DataHandler.GetIsAdsRemoved() == 1)
		{
			mbIsAdsRemoved = true;
		}
		else
		{
			mbIsAdsRemoved = false;
			// This is checked before FirstTime is set below. On the very first launch the key is
			// missing and GetInt returns 0, so no full-screen ad appears; every later launch shows
			// one.
			if(PlayerPrefs.GetInt("FirstTime") == 1)
			{
				ShowFullScreenAd();
			}
		}

		// First launch only: grants 3 power-ups and 1000 chips, sets a bonus time four hours
		// ahead, turns sound on and places the pop-ups at their initial positions.
		if(PlayerPrefs.GetInt("FirstTime") == 0)
		{
			PlayerPrefs.SetInt("FirstTime", 1);
			DataHandler.UpdatePowerUpCount(3);
			DataHandler.UpdateChipCount(1000);
			DataHandler.SetBonusTime(System.DateTime.Now.AddHours(4).ToString());
			PlayerPrefs.SetString("SoundStatus", "SoundOn");
			UnMute();
			PlayBGSound();
			InitialPopUpPos();
		}
		// Runs on every launch, so the menu music also starts after the first-launch block.
		PlayBGSound();
	}
	
	void Start()
	{
		// Scaled to screen pixels divided by 100; for example, 1024 by 768 gives 10.24 by 7.68.
		GameObject border = Instantiate(_pBorder) as GameObject;
		border.name = "BG";
		border.transform.localScale = new Vector3(Screen.width/100.0f, Screen.height/100.0f, 0.0f);
		border.collider.material = null;
		Instantiate(_pLight);
		// Only one touch is tracked at a time.
		Input.multiTouchEnabled = false;
	}
	
	void Update ()
	{
		
	}

	public void PlayBtnSound(string Objname)
	{
		// An unknown name keeps the clip the source already had, so Play repeats the last button
		// sound.
		if (Objname == "Button")
			_gBtnSound.audio.clip = _aBtnSound;
		else if(Objname == "DiceSelection")
			_gBtnSound.audio.clip = _aDiceSelection;
		else if(Objname == "Achivement")
			_gBtnSound.audio.clip = _aAchivement;
		_gBtnSound.audio.Play();
	}

	public void PlayEffectSound(string Effect)
	{
		// Same fallback as PlayBtnSound. Because the shutter and end-of-game sounds share this
		// source, a new effect replaces whichever of them is playing.
		if (Effect == "Farkle")
			_gEffects.audio.clip = _aFarkle;
		else if (Effect == "FreeRoll")
			_gEffects.audio.clip = _aFreeRoll;
		else if (Effect == "Collect")
			_gEffects.audio.clip = _aCollect;
		else if (Effect == "Shaker")
			_gEffects.audio.clip = _aShaker;
		else if (Effect == "Combo")
			_gEffects.audio.clip = _aCombo;
		else if (Effect == "Warning")
			_gEffects.audio.clip = _aWarning;
		else if (Effect == "DiceRoll")
			_gEffects.audio.clip = _aDiceRoll;
	
		_gEffects.audio.Play();
	}

	public void PlayBGSound()
	{
		_gBG.audio.clip = _aMainMenu;
		_gBG.audio.Play();
	}

	/// <summary>
	/// Muting leaves the sources playing silently; UnMute reverses it.
	/// </summary>
	public void Mute()
	{
		_gBG.audio.mute = true;
		_gEffects.audio.mute = true;
		_gBtnSound.audio.mute = true;
	}

	public void UnMute()
	{
		_gBG.audio.mute = false;
		_gEffects.audio.mute = false;
		_gBtnSound.audio.mute = false;
	}

	/// <summary>
	/// Mutes only the music; UnMute is the way back.
	/// </summary>
	public void PauseBgSound()
	{
		_gBG.audio.mute = true;
	}

	public void PlayShutterSound()
	{
		_gEffects.audio.clip = _aShutter;
		_gEffects.audio.Play();
	}

	public void PlayGameCompleteSound(string GameName)
	{
		// Any other name plays nothing but still advances the ad countdown below.
		if(GameName == "GameComplete")
		{
			_gEffects.audio.clip = _aGameComplete;
			_gEffects.audio.Play();
		}
		else if(GameName == "BetGameWon")
		{
			_gEffects.audio.clip = _aGameWon;
			_gEffects.audio.Play();
		}
		else if(GameName == "BetGameLost")
		{
			_gEffects.audio.clip = _aGameLoss;
			_gEffects.audio.Play();
		}
	
		// Uses DataHandler's ad status, not mbIsAdsRemoved.
		if(DataHandler.GetAdsStatus() == false )
		{
		
			// Random.Range with ints excludes the upper bound, so the countdown is 8 to 12 calls.
			// For example, a roll of 9 drops to 8 on this call and reaches 0 on the ninth call,
			// which shows the interstitial. The next call then rolls again.
			if(miRandSpinToShowCB == 0)
			{
				miRandSpinToShowCB = Random.Range(8,13);
				print("Random Number: " + miRandSpinToShowCB);
			}
			print("turn before sub: " + miRandSpinToShowCB);
			
			miRandSpinToShowCB --;
			
			print("actual turn: " + miRandSpinToShowCB);
			
			if(miRandSpinToShowCB == 0)
			{
				Chartboost.CBBinding.showInterstitial("Default");
				print("ShowCharboost");
			}
		}
	}
	
	public bool IsAdsRemoved()
	{
		return mbIsAdsRemoved;
	}
	
	/// <summary>
	/// Sets both the field and the saved flag, so Awake restores it on the next launch.
	/// </summary>
	public void SetIsAdsRemoved()
	{
		mbIsAdsRemoved = true;
		DataHandler.SetIsAdsRemoved(1);
	}
	
	/// <summary>
	/// The score is sent as a decimal string.
	/// </summary>
	public void SubmitScoreToGameCentre(int Score) 
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, Score.ToString(),null);
	}
	
	public void ShowBottomBannerAd()
	{
		// Hides any current banner before showing the new one, so only one banner position is
		// active.
		if(mbIsAdsRemoved == false)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
		}
	}
	
	public void ShowTopBannerAd()
	{
		if(mbIsAdsRemoved == false)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		}
	}
	
	/// <summary>
	/// Not gated by ad status, so banners can still be hidden after ads are removed.
	/// </summary>
	public void HideBannerAd()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}
	
	public void ShowFullScreenAd()
	{
		if(mbIsAdsRemoved == false)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}
	}

	/// <summary>
	/// Prefabs and scene objects. The pop-up ones may be null, and the layout methods check for
	/// that before use.
	/// </summary>
	public GameObject _pBorder;
	public GameObject _pLight;
	public GameObject _pInfoShop;
	public GameObject _pInfo;
	public GameObject _pBetPlayArea;
	public GameObject _pMainMenu;
	
	/// <summary>
	/// First resets the pop-ups to their initial positions, then sets the entry and exit end
	/// positions of the main menu items. Each named child must exist with both animation
	/// components.
	/// </summary>
	private void RePositioningPopUps()
	{
		InitialPopUpPos();
		
		
		if(_pMainMenu != null)
		{
			_pMainMenu.transform.FindChild("HelpBtn").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.92f,0.1f,1.0f);
			_pMainMenu.transform.FindChild("HelpBtn").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(2.95f,0.1f,1.0f);
			
			_pMainMenu.transform.FindChild("StatsBtn").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.92f,0.22f,1.0f);
			_pMainMenu.transform.FindChild("StatsBtn").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(2.95f,0.22f,1.0f);
			
			_pMainMenu.transform.FindChild("TimeText").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.1f,0.14f,1.9f);
			_pMainMenu.transform.FindChild("TimeText").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(-0.87f,0.14f,1.9f);

			_pMainMenu.transform.FindChild("BonusCount").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.12f,0.205f,1.9f);
			_pMainMenu.transform.FindChild("BonusCount").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(-0.85f,0.205f,1.9f);
				
			_pMainMenu.transform.FindChild("GetBonus").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.1f,0.083f,1.0f);
			_pMainMenu.transform.FindChild("GetBonus").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(-0.87f,0.083f,1.0f);
		
			_pMainMenu.transform.FindChild("BGBonus").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.1f, 0.15f, 0.1f);
			_pMainMenu.transform.FindChild("BGBonus").GetComponent<MenuItemExitAnim>()._EndPos = new Vector3(-0.872f,0.15f,0.1f);
		}
	}
	
	/// <summary>
	/// With ads shown, lowers the entry end positions of the bet chips and info pop-ups compared
	/// with InitialPopUpPos. For example, BetChips y goes from 0.89 to 0.75 and the info BG from
	/// 0.85 to 0.7. With ads removed nothing changes and the initial positions stay.
	/// </summary>
	public void ChangeBetPlayAreaChipPos()
	{
		if(mbIsAdsRemoved == false)
		{
			if(_pBetPlayArea != null)
			{
				_pBetPlayArea.transform.FindChild("BetChips").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.32f,0.75f,2.0f);
				_pBetPlayArea.transform.FindChild("BGBetChips1").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.30f,0.79f,0.1f);
				_pBetPlayArea.transform.FindChild("BGBetChips2").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.33f,0.79f,0.1f);
				_pBetPlayArea.transform.FindChild("BGBetChips3").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.315f,0.82f,0.1f);
			}
			
			if(_pInfo != null)
			{
				_pInfo.transform.FindChild("BG").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.7f,4.05f);
				_pInfo.transform.FindChild("InfoText").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.7f,4.2f);
				_pInfo.transform.FindChild("SkipBtn1").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.55f,4.1f);
			}
			if(_pInfoShop != null)
			{
				_pInfoShop.transform.FindChild("BG").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.55f,0.7f,5f);
				_pInfoShop.transform.FindChild("InfoText").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.55f,0.7f,5.2f);
			}
		}
	}
	
	/// <summary>
	/// Sets the higher positions, which stay in place when ads are removed. Awake calls it on first
	/// launch, and RePositioningPopUps calls it before its own changes.
	/// </summary>
	public void InitialPopUpPos()
	{
		if(_pInfo != null)
		{
			_pInfo.transform.FindChild("BG").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.85f,4.05f);
			_pInfo.transform.FindChild("InfoText").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.85f,4.2f);
			_pInfo.transform.FindChild("SkipBtn1").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.6f,0.7f,4.1f);
		}
		if(_pInfoShop != null)
		{
			_pInfoShop.transform.FindChild("BG").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.55f,0.85f,5f);
			_pInfoShop.transform.FindChild("InfoText").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.55f,0.85f,5.2f);
		}
		if(_pBetPlayArea != null)
		{
			_pBetPlayArea.transform.FindChild("BetChips").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.32f,0.89f,2.0f);
			_pBetPlayArea.transform.FindChild("BGBetChips1").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.30f,0.93f,0.1f);
			_pBetPlayArea.transform.FindChild("BGBetChips2").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.33f,0.93f,0.1f);
			_pBetPlayArea.transform.FindChild("BGBetChips3").GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.315f,0.96f,0.1f);
		}
	}

	/// <summary>
	/// With the default threshold of 3, every third call sends a rating request and the count
	/// restarts from zero.
	/// </summary>
	public void UpdatePlayTimes()
	{
		mPlayCount ++;
		if(mPlayCount >= _CountToAskforRatingAfter  )
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty,null);
			mPlayCount = 0;
		}
	}
}
