using UnityEngine;

//Script For Quit Confirmation Screen

public class InfoQuit : GUIItemsManager 
{
	//reference for GameManger Script
	GameManager mGameManager;
	
	//info text object
	GameObject minfoText;
	
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger
		minfoText = transform.FindChild("InfoText").gameObject;
		// Uses the larger font at screen widths of 1536 pixels and up, 25 below that.
		if(Screen.width >= 1536)
		{
			minfoText.guiText.fontSize = 45;
		}
		else
		{
			minfoText.guiText.fontSize = 25;
		}
		// The stake shown is the current bet, the amount the player gives up by quitting.
		minfoText.guiText.text = "Are you Sure Want To Quit\n You Will Lose " + DataHandler.GetCurrentBetChips() + " Chips ";
		
		//getting refence
		mGameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		mGameManager.PlayShutterSound();
	}	
	
	// Update is called once per frame
	void Update () {
	}
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
			//quit the bet game
			if(item.name == "Yes")
			{
				// Both answers need the "PlayAreaBet(Clone)" object in the scene. Yes ends the bet
				// game through it; No gives its buttons back.
				GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().onHomeBtnPress();
				_screenManager.closeScreenManager();
				mGameManager.PlayShutterSound();
			}
			//go back to the bet game
			if(item.name == "No")
			{
				GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
				_screenManager.closeScreenManager();
				mGameManager.PlayShutterSound();
			}
		}
	}
}
