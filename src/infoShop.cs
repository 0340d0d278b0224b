/*
 * Shows an info pop-up about missing chips, power-ups or score, a bet-game requirement or an
 * unlocked achievement. A caller picks the message with SetState or SetStateAchivements, which set
 * one flag and fill the text. Pressing the skip button re-enables the buttons on the screen chosen
 * by that flag. It then clears the flags and closes the pop-up with a shutter sound.
 */
using UnityEngine;

public class infoShop : GUIItemsManager {

	GameObject minfoText;
	GameManager mGameManager;
	
	/// <summary>
	/// After any setter, at most one of these flags is true; ResetStates clears them all.
	/// </summary>
	public bool mbShop;
	public bool mbAchivement;
	public bool mbBetGame;
	public bool mbPowerUp;
	public bool mbLessScore;
	
	void Start () 
	{
		Init(); 
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mGameManager.PlayShutterSound();
	}
	
	void Update () 
	{
		
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps are ignored until the pop-up's manager has settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "SkipBtn")
			{
				// Resets the counts on whichever shop screen exists, checking the chip shop before
				// the power-up shop.
				if(mbShop == true)
				{
					if(GameObject.Find("Shop(Clone)") != null)
					{
						GameObject.Find("Shop(Clone)").GetComponent<ShopManager>().ResetCounts();
					}
					else if(GameObject.Find("ShopPowerUp(Clone)") != null)
					{
						GameObject.Find("ShopPowerUp(Clone)").GetComponent<ShopManager>().ResetCounts();
					}
				}
				else if(mbPowerUp || mbAchivement || mbLessScore)
				{
					// Power-up, achievement and score pop-ups return control to the play area for
					// the current mode.
					if(DataHandler.GetMode() == "Bet")
					{
						GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
					}
					else
					{
						GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().EnableBtns();
					}
				}
				else if(mbBetGame)
				{
					if(GameObject.Find("MainMenu(Clone)") != null)
					{
						GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
					}
					else if(GameObject.Find("BetGameComplete(Clone)") != null)
					{
						GameObject.Find("BetGameComplete(Clone)").GetComponent<BetGameComplete>().EnableBtns();
					}
				}
				ResetStates();
				_screenManager.closeScreenManager();
				mGameManager.PlayShutterSound();
			}
		}
	}
	
	public void SetState(string State)
	{
		// An unknown state string changes no flag and leaves the text as it was.
		switch(State)
		{
			case "NotEnoughChips":
			{
				mbShop = true;
				mbBetGame = mbPowerUp = mbLessScore = mbAchivement = false;
				ShowTheState();
			}
			break;
			
			case  "InBetGame":
			{
				mbBetGame = true;
				mbShop = mbAchivement = mbLessScore = mbPowerUp = false;
				ShowTheState();
			}
			break;
			
			case "NotEnoughPowerUp":
			{
				mbPowerUp = true;
				mbShop = mbAchivement = mbLessScore = mbBetGame = false;
				ShowTheState();
			}
			break;
			
			case "NotEnoughScore":
			{
				mbLessScore = true;
				mbShop = mbAchivement = mbPowerUp = mbBetGame = false;
				ShowTheState();
			}
			break;
							
		}
	}
	
	public void SetStateAchivements(string Achivement)
	{
		// Fills the text itself instead of going through ShowTheState, using the same font-size
		// rule.
		minfoText = transform.FindChild ("InfoText").gameObject;
		mbAchivement = true;
		mbBetGame = mbPowerUp = mbShop = mbLessScore = false;
		minfoText.guiText.text = "Achivement UnLocked \n" + Achivement;
		// Screens at least 1536 pixels wide get size 35, and all others get 20.
		if (Screen.width >= 1536)
			minfoText.guiText.fontSize = 35;
		else
			minfoText.guiText.fontSize = 20;
	}
	
	private void ShowTheState()
	{
		minfoText = transform.FindChild ("InfoText").gameObject;
		if (Screen.width >= 1536)
			minfoText.guiText.fontSize = 35;
		else
			minfoText.guiText.fontSize = 20;
		if(mbShop)
		{
			minfoText.guiText.text = "Not Enough Chips\n Play Risk Mode To Earn Chips\nor Purchase Chips At Shop ";
		}
		else if(mbBetGame)
		{
			minfoText.guiText.text = "Minimum 1000 Required To Play\nYou can Purchase at Shop";
		}
		else if(mbPowerUp)
		{
			minfoText.guiText.text = " Not Enough PowerUps\nYou can Purchase at Shop";
		}
		else if(mbLessScore)
		{
			minfoText.guiText.text = " You need atlest 300 points\nto Collect the Score";
		}
	}
	
	private void ResetStates()
	{
		mbBetGame = mbPowerUp = mbShop = mbLessScore = mbAchivement = false;
	}
}
