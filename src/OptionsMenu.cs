using UnityEngine;

//Script For Options Screen

public class OptionsMenu : GUIItemsManager 
{
	GameObject _pSubScreenManager;

	GameManager mGameManger;
	PlayAreaManager mPlayAreaManager;
	BetPlayAreaManager mBetPlayAreaManager;
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger
		mGameManger = GameObject.Find ("GameManager").GetComponent<GameManager>();
		mGameManger.PlayShutterSound();
		// Only the manager for the current mode is looked up; the other field stays null. Later
		// calls check the mode again, so the mode must not change while this screen is open.
		if(DataHandler.GetMode() == "Bet")
		{
			mBetPlayAreaManager = GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>();
		}
		else
		{
			mPlayAreaManager = GameObject.Find ("PlayArea(Clone)").GetComponent<PlayAreaManager>();
		}
	}	
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
			//getting refence to selected item
			//switching actions according to item selected
			
			//To close screen
			if(item.name == "CloseBtn")
			{
				if(DataHandler.GetMode() == "Bet")
				{
					mBetPlayAreaManager.EnableBtns();
				}
				else
				{
					mPlayAreaManager.EnableBtns();
				}
				mGameManger.PlayShutterSound();
				_screenManager.closeScreenManager();
				
				
			}
			//To go To Mainmenu screen
			if(item.name == "HomeBtn")
			{				
				if(DataHandler.GetMode() == "Bet")
				{
					// In bet mode, Home opens the InfoQuit confirmation instead of leaving,
					// because quitting gives up the stake.
					_screenManager.LoadScreen("InfoQuit");
				}
				else
				{
					// Outside bet mode, the play area handles going home and this overlay closes.
					mPlayAreaManager.onHomeBtnPress();
					_screenManager.closeScreenManager();
					
				}			
				mGameManger.PlayShutterSound();
			}
			//To load shop screen
			if(item.name == "ShopBtn")
			{				
				_screenManager.LoadScreen("Shop");
				mGameManger.PlayShutterSound();
			}
			//To Load Help Screen
			if(item.name == "HowToPlayBtn")
			{				
				_screenManager.LoadScreen("HowToPlay");
				mGameManger.PlayShutterSound();
			}
			
			
		}
	}
	
	//overrides entry complete event
	public override void OnEntryAnimationCompleted ()
	{
		// Every time the options screen opens, a full-screen ad is requested.
		mGameManger.ShowFullScreenAd();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
