/*
 * Shows the end of a normal round. Start loads the current score, plays sounds and fills the chip,
 * power-up, overall high score and score labels. When the entry animation completes, a new high
 * score spawns the _pNewHighScore prefab, plays the win sound and delays the full-screen ad by
 * half a second; otherwise the ad shows at once. mHighScoreObj is shared state. It is hidden when
 * the buttons are disabled, shown again when they are enabled, and destroyed before this screen
 * loads another.
 */
using UnityEngine;
using System.Collections;

//Script For Game Complete Screen

public class GameComplete : GUIItemsManager 
{
	
	//reference for GameManger Script
	GameManager mGameManager;
	
	//score ref
	int miCurrentScore;
	
	public GameObject _pShopScreenManager;
	public GameObject _pNewHighScore;
	
	/// <summary>
	/// Null until a new-high-score banner is spawned; DestroyHighScore sets it back to null.
	/// </summary>
	GameObject mHighScoreObj;
	
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger
		
		//getting refence
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		
		miCurrentScore = DataHandler.GetCurrentScore();
		mGameManager.PlayBGSound();
		mGameManager.PlayGameCompleteSound("GameComplete");
		//change text
		if(miCurrentScore < 0)
		{
			// Only the displayed value is raised to 0; nothing is written back to DataHandler.
			miCurrentScore = 0;
		}
		transform.FindChild("ChipCount").guiText.text = DataHandler.GetChipCount().ToString();
		transform.FindChild("PowerUpCount").guiText.text = DataHandler.GetPowerUpCount().ToString();
		
		transform.FindChild("HighScore").guiText.text = DataHandler.GetOverallHighScore().ToString();
		transform.FindChild("YourScore").guiText.text = miCurrentScore.ToString();
		
	}	
	
	// Update is called once per frame
	void Update () {
	}
	
	
	
	//overrides entry complete event
	public override void OnEntryAnimationCompleted ()
	{
		if(DataHandler.GetIsNewHighScore()){
			mHighScoreObj = (GameObject)Instantiate(_pNewHighScore);
			mGameManager.PlayGameCompleteSound("BetGameWon");
			// Started by name, so the string must match the coroutine's method name exactly.
			StartCoroutine("CallAdDealy");
		}
		else
		{
			mGameManager.HideBannerAd();
		mGameManager.ShowFullScreenAd();	
		}
	}
	
	void UpdateText()
	{
		transform.FindChild("ChipCount").guiText.text = DataHandler.GetChipCount().ToString();
		transform.FindChild("PowerUpCount").guiText.text = DataHandler.GetPowerUpCount().ToString();
	}
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
			//getting refence to selected item
			//switching actions according to item selected
			
			//To Replay the game
			if(item.name == "PlayAgainBtn")
			{
				// The banner was instantiated without a parent, so it is removed here before the
				// screen changes.
				DestroyHighScore();
				_screenManager.LoadScreen("PlayArea");
				mGameManager.UpdatePlayTimes();
			}
			//To go back to main menu
			if(item.name == "HomeBtn")
			{
				DestroyHighScore();
				_screenManager.LoadScreen("MainMenu");	
				mGameManager.UpdatePlayTimes();
			}
			//to get chips
			if(item.name == "GetChips")
			{
				GameObject pNewGUIManger = (GameObject)Instantiate( _pShopScreenManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("Shop");
				DisableBtns();
			}
			//To get powerups
			if(item.name == "GetPowerUp")
			{
				GameObject pNewGUIManger = (GameObject)Instantiate( _pShopScreenManager );
				pNewGUIManger.GetComponent<ScreenManager>().LoadScreen("ShopPowerUp");
				DisableBtns();
			}
		}
	}
	
	
	public void EnableBtns()
	{
		UpdateText();
		//PlayAgainBtn
		transform.FindChild("PlayAgainBtn").gameObject.GetComponent<GUIItemButton>().setDisabled(false);
		//HomeBtn
		transform.FindChild("HomeBtn").gameObject.GetComponent<GUIItemButton>().setDisabled(false);
		//GetChips
		transform.FindChild("GetChips").gameObject.GetComponent<GUIItemButton>().setDisabled(false);
		//GetPowerUp
		transform.FindChild("GetPowerUp").gameObject.GetComponent<GUIItemButton>().setDisabled(false);
		// Brings back the high-score banner that DisableBtns hid while an overlay was open.
		if(mHighScoreObj != null)
		{
			mHighScoreObj.SetActive(true);
		}
	}
	
	public void DisableBtns()
	{
		//PlayAgainBtn
		transform.FindChild("PlayAgainBtn").gameObject.GetComponent<GUIItemButton>().setDisabled(true);
		//HomeBtn
		transform.FindChild("HomeBtn").gameObject.GetComponent<GUIItemButton>().setDisabled(true);
		//GetChips
		transform.FindChild("GetChips").gameObject.GetComponent<GUIItemButton>().setDisabled(true);
		//GetPowerUp
		transform.FindChild("GetPowerUp").gameObject.GetComponent<GUIItemButton>().setDisabled(true);
		// Hides the banner so it does not sit over the shop overlay.
		if(mHighScoreObj != null)
		{
			mHighScoreObj.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Does nothing when no banner exists, so it can run on every exit path.
	/// </summary>
	void DestroyHighScore()
	{
		if(mHighScoreObj != null){
			Destroy(mHighScoreObj);
			mHighScoreObj = null;
		}
	}

	IEnumerator CallAdDealy( )
	{
		
		// Waits 0.5 s before swapping the banner ad for the full-screen ad.
		yield return new WaitForSeconds(0.5f);
		mGameManager.HideBannerAd();
		mGameManager.ShowFullScreenAd();	
		
	}
}
