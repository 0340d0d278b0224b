using UnityEngine;
//Script For Main Menu Screen

public class MainMenuManager : GUIItemsManager 
{
	
	//reference for GameManger Script
	GameManager mGameManager;
	
	//ref to shopManager obj for instantiate
	
	public GameObject _pHelpScrManager;
	public GameObject _pSubScreenManager;
	//animation prefab
	public GameObject _pFreeChips;
	
	//bonus chips count
	public int _iBonusChips = 500;
	
	//bool for btn disabled
	bool mbBtnsDisabled;
	
	//Date Time
	System.DateTime dtBonusTime ;
	
	/// <summary>
	/// Only the exact PlayerPrefs value "SoundOn" unmutes; any other value, or a missing key,
	/// mutes.
	/// </summary>
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger
		
		//getting refence
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		EnableBtns();
		
		CheckIsAdsRemoved();
		
		if(PlayerPrefs.GetString("SoundStatus") == "SoundOn")
		{
			mGameManager.UnMute();
		}
		else
		{
			mGameManager.Mute();
		}
	}	
	void Update () 
	{
		// Runs every frame. DateTime.Parse throws if the stored bonus time is not a parseable
		// date, so a bad value stops Update each frame.
		if(System.DateTime.Now <= System.DateTime.Parse(DataHandler.GetBonusTime()))
		{
			 
			System.DateTime  dateTime = System.DateTime.Parse(DataHandler.GetBonusTime());			
			// Negating the parts of (now - bonus time) gives the time left. The parts are not
			// zero-padded, so 3 h 5 min 9 s left shows "3:5:9".
			transform.FindChild("TimeText").guiText.text = "" + -System.DateTime.Now.Subtract(dateTime).Hours +":" + -System.DateTime.Now.Subtract(dateTime).Minutes +":" + -System.DateTime.Now.Subtract(dateTime).Seconds;    
		}
		else
		{
			transform.FindChild("TimeText").guiText.text = "00:00:00";   	
		}
		
		// Escape (the Android back key) sends a quit request only while no overlay has disabled
		// the buttons.
		if(Input.GetKeyDown(KeyCode.Escape) && !mbBtnsDisabled)
		{			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit);
		}
		
	}
	
	void UpdateText()
	{
		transform.FindChild("ChipCount").GetComponent<GUIText>().text = "" +  DataHandler.GetChipCount();   		
		transform.FindChild("PowerUpCount").GetComponent<GUIText>().text = "" +  DataHandler.GetPowerUpCount();   
	}
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
			//getting refence to selected item
			//switching actions according to item selected
			
			//To go to Play Area 
			if(item.name == "PlayBtn")
			{				
				DataHandler.SetMode("Simple");
				//count for ads to come
				DataHandler.UpdateNoofTimesGamePlayed(1);
				// Once the play count reaches the GameManager threshold, ChangeBetPlayAreaChipPos
				// is called on every further play.
				if(DataHandler.GetNoofTimesGamePlayed() >= mGameManager._CountForAdsToComeonGamePlay)
				{
					mGameManager.ChangeBetPlayAreaChipPos();
				}
				_screenManager.LoadScreen("PlayArea");
				mGameManager.PauseBgSound();
			}
			//To Go To Bet Play Area
			if(item.name == "BetBtn")
			{
				// The same 1000 chip minimum as the bet result screen, with the same info shop
				// fallback.
				if(DataHandler.GetChipCount() >= 1000)
				{
					DataHandler.SetMode("Bet");
					_screenManager.LoadScreen("BetGame");						
				}
				else
				{
					
					GameObject pNewGUIManger = (GameObject)Instantiate( _pSubScreenManager );
					pNewGUIManger.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("InBetGame");
					DisableBtns();
				}	
			}
			//show Achievements
			if(item.name == "AchivementsBtn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement);
			}
			//show game center
			if(item.name == "GameCentreBtn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score);
			}
			//on Bonus btn press
			if(item.name == "GetBonus")
			{
				// The bonus can be claimed only after the stored time has passed. It adds
				// _iBonusChips (500 by default) and sets the next claim 4 hours ahead. The time is
				// written with ToString and read back with Parse, both in the current culture.
				if(System.DateTime.Now > System.DateTime.Parse(DataHandler.GetBonusTime()))
				{
					DataHandler.UpdateChipCount(_iBonusChips);
					dtBonusTime = System.DateTime.Now.AddHours(4);
					DataHandler.SetBonusTime(dtBonusTime.ToString());
					AnimateFreechips();
				}	
			}
			
			//To get chips
			if(item.name == "GetChips")
			{
				GameObject pNewGUIManger = (GameObject)Instantiate( _pHelpScrManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("Shop");
				DisableBtns();
			}
			//to get Power Up
			if(item.name == "GetPowerUp")
			{
				GameObject pNewGUIManger = (GameObject)Instantiate( _pHelpScrManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("ShopPowerUp");
				DisableBtns();
			}
			//HelpBtn
			if(item.name == "HelpBtn")
			{
				
				GameObject pNewGUIManger = (GameObject)Instantiate( _pHelpScrManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("HowToPlay");
				DisableBtns();
			}
			//To load Stats View Page
			if(item.name == "StatsBtn")
			{				
				
				GameObject pNewGUIManger = (GameObject)Instantiate( _pHelpScrManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("Stats");
				DisableBtns();
				
			}
			//sound button on
			if(item.name == "SoundOn")
			{
				mGameManager.UnMute();
			}
			//sound button off
			if(item.name == "SoundOff")
			{
				
				mGameManager.Mute();
			}
			
		}
	}
	
	
	
	//to disable buttons
	void DisableBtns()
	{
		mbBtnsDisabled = true;
		mGameManager.PlayShutterSound();
		// Disables every direct child tagged "Button". The sound toggle is stopped separately
		// through _RespondsToClick on the first object tagged "ToggleButton".
		for(int i = 0; i < transform.GetChildCount(); i++)
		{	
			if(transform.GetChild(i).tag == "Button")
			{
				transform.GetChild(i).GetComponent<GUIItemButton>().setDisabled(true);
			}				
		}	
		GameObject.FindGameObjectWithTag("ToggleButton").GetComponent<GUIToggleButton>()._RespondsToClick = false;		
	}
	
	//to Enable buttons
	public void EnableBtns()
	{
		mbBtnsDisabled = false;
		for(int i = 0; i < transform.GetChildCount(); i++)
		{	
			if(transform.GetChild(i).tag == "Button")
			{
				transform.GetChild(i).GetComponent<GUIItemButton>().setDisabled(false);
			}				
		}	
		GameObject.FindGameObjectWithTag("ToggleButton").GetComponent<GUIToggleButton>()._RespondsToClick = true;	
		// Refreshes the counts because an overlay may have changed chips or power-ups.
		UpdateText();
		
	}
	//animates fre chips
	void AnimateFreechips()
	{
		GameObject go =  (GameObject)Instantiate( _pFreeChips );
		go.transform.guiText.text = "+"+_iBonusChips;
	}
	public void  SetChipText()
	{
		transform.FindChild("ChipCount").GetComponent<GUIText>().text = "" +  DataHandler.GetChipCount();
	}
	
	////////////////////////////////////////////////////////////////
	// update is/Are given when an external request is processed. following values 
	// would be returned.
	// 1) requestType - this may give info about what type of request is completed
	// 2) resource ID - supply the product id, or achievement ids that were used in the request	
	// 3) Result -  return true/false upon successful complition of the request 
	////////////////////////////////////////////////////////////////	
	void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{		
		// Only the exact string "true" counts as success; any other result is ignored.
		if(result == "true")
		{
			switch (requestType)
			{       
				// Buying the non-consumable both removes ads and grants 5000 chips.
				case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
					Debug.Log("Ads Removed");
					mGameManager.SetIsAdsRemoved();
					DataHandler.UpdateChipCount(5000);
					UpdateText();
					break;
				
			}		
		
			
		}	

	}
	
	/// <summary>
	/// Chooses between hiding and showing the bottom banner from the stored ads-removed flag.
	/// </summary>
	public void CheckIsAdsRemoved()
	{
		
		if(mGameManager.IsAdsRemoved())
		{			
			mGameManager.HideBannerAd();
		}
		else
		{
			mGameManager.ShowBottomBannerAd();
		}
	}
}
