/*
 * Shows the result of a bet round. Start reads the round's score, bet score, bet chips and win
 * chips from DataHandler. A score equal to or above the bet score counts as a win, which credits
 * the win chips. Start then writes a stats entry and fills the labels. Button presses are handled
 * only while the manager state is Settled. They reload the bet game, return to the main menu, or
 * open an overlay from a prefab and disable this screen's buttons until EnableBtns is called.
 */
using UnityEngine;
using FBKit;
//Script For BetGameComplete Screen

public class BetGameComplete : GUIItemsManager 
{
	//reference for GameManger Script
	GameManager mGameManager;
	
	//Texture ref for won
	public Texture2D _SmileyWon;
	
	//Texture ref for lost
	public Texture2D _SmileyLost;
	

	//score ref
	int miCurrentScore;
	/// <summary>
	/// Target score of the bet; a tie counts as a win because the test is &gt;=, so score 500
	/// against bet score 500 wins.
	/// </summary>
	int miBetScore;
	
	//chips ref
	int miBetChips;
	int miCurrentChips;
	/// <summary>
	/// Chips credited on a win; the stats entry records the net gain, this value minus miBetChips.
	/// </summary>
	int miWinChips;
	
	public GameObject _pShopScreenManager;

	public GameObject _pSubScreenManager;
	
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger

		//getting refence
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		mGameManager.PlayBGSound();
		miCurrentScore = DataHandler.GetCurrentScore();
		miBetChips = DataHandler.GetCurrentBetChips();
		miBetScore = DataHandler.GetCurrentBetScore();
		miWinChips = DataHandler.GetCurrentWinChips();
		//change image texture and text according to the score

		if(miCurrentScore >= miBetScore)
		{
			
			// Win branch: the full miWinChips goes into the chip count, while stats get the net,
			// e.g. 2000 won on a 1000 bet records +1000.
			transform.FindChild("Result").guiText.text = "You Have Won " + miWinChips + " Chips";
		    transform.FindChild("Smily").guiTexture.texture = _SmileyWon;
			DataHandler.UpdateChipCount(miWinChips);
			// Runs after UpdateChipCount, so the chip count stored in the stats entry is the
			// balance after the credit.
			StatsCalculation(miWinChips - miBetChips);
			mGameManager.PlayGameCompleteSound("BetGameWon");
		}
		else
		{
			// Loss branch: the chip count is not changed here; stats record the bet as a negative
			// value, e.g. -1000.
			transform.FindChild("Result").guiText.text = "You Have Lost " + miBetChips + " Chips";
			StatsCalculation(-miBetChips);
			transform.FindChild("Smily").guiTexture.texture = _SmileyLost;
			mGameManager.PlayGameCompleteSound("BetGameLost");
		}
		
		//change text
		if(miCurrentScore < 0)
		{
			// Clamping happens after the win/lose test, so only the displayed score is raised to
			// 0.
			miCurrentScore = 0;
		}
		// Read after any credit above, so the label shows the updated balance.
		transform.FindChild("ChipCount").guiText.text = DataHandler.GetChipCount().ToString();
		transform.FindChild("PowerUpCount").guiText.text = DataHandler.GetPowerUpCount().ToString();
		transform.FindChild("BetChips").guiText.text = miBetChips.ToString();
		transform.FindChild("YourScore").guiText.text = miCurrentScore.ToString();
		transform.FindChild("BetScore").guiText.text = miBetScore.ToString();

	}	
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Builds a JSON object with today's date as MM/dd/yyyy, the current chip count as a string and
	/// the signed chip change under "Scored". It passes the printed text to StatsHandler, then
	/// saves.
	/// </summary>
	void StatsCalculation(int WinorLose)
	{
		string date = System.DateTime.Now.ToString("MM/dd/yyyy");
		
	
		JSONObject json = new JSONObject();
		json.type = JSONObject.Type.OBJECT;
		json.AddField("textField1", date);  
		json.AddField("textField4", "" + DataHandler.GetChipCount());
		
		json.AddField("Scored",WinorLose);
		Debug.Log("Win or Lose : " + WinorLose);
		StatsHandler.enterStats(json.print());
		StatsHandler.saveStats();
	}
	/// <summary>
	/// Refreshes only the chip and power-up labels; EnableBtns calls it so amounts changed in an
	/// overlay appear on return.
	/// </summary>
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
				// Replay needs at least 1000 chips. With fewer, a sub-screen opens with its first
				// manager's infoShop set to "InBetGame" and this screen's buttons are disabled;
				// UpdatePlayTimes runs in both cases.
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
				mGameManager.UpdatePlayTimes();

			}
			//To go back to main menu
			if(item.name == "HomeBtn")
			{
				_screenManager.LoadScreen("MainMenu");	
				mGameManager.UpdatePlayTimes();
			}
			//to get chips
			if(item.name == "GetChips")
			{
				// Disabling the buttons keeps this screen from reacting while the shop overlay is
				// open.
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
	
	//overrides entry complete event
	public override void OnEntryAnimationCompleted ()
	{
		// Swaps the banner ad for a full-screen ad once the screen has finished animating in.
		mGameManager.HideBannerAd();
		mGameManager.ShowFullScreenAd();

	}

	/// <summary>
	/// Refreshes the counts first, then re-enables all four buttons.
	/// </summary>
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
		
	}
}
