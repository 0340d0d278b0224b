/*
 * Pages through the help images in _tBG on the BG texture. mPreviousCount is the current page
 * index and mNextCount is the number of pages after it. Next and Previous move one page and
 * disable themselves at the ends. Back re-enables whichever parent screen it finds and closes this
 * screen manager.
 */
using UnityEngine;
//Script For HowtoPlay Screen

public class HowToPlay : GUIItemsManager 
{
	GameManager mGameManger;
	public Texture2D[] _tBG;
	int mPreviousCount;
	int mNextCount;
	
	void Start () 
	{
		Init(); //initailizing basic functionalities of input manger
		mPreviousCount = 0;
		// Starts on page 0 with 2 pages after it. Each move shifts one between the counters, so
		// their sum stays 2 and _tBG needs at least three textures.
		mNextCount = 2;
		mGameManger = GameObject.Find ("GameManager").GetComponent<GameManager>();
		mGameManger.PlayShutterSound();
		transform.FindChild("PreviousBtn").GetComponent<GUIItemButton>().setDisabled(true);
		
	}	
	
	// Update is called once per frame
	void Update () {
	}
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
			//getting refence to selected item
			//switching actions according to item selected
			
			//To Go back to Previous screen
			if(item.name == "BackBtn")
			{				
				// Checked in order: main menu, play area, bet play area; only the first one found
				// is re-enabled.
				if(GameObject.Find("MainMenu(Clone)") != null)
				{
					GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
				}
				else if(GameObject.Find("PlayArea(Clone)") != null)
				{
					GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().EnableBtns();
				}	
				else if(GameObject.Find("PlayAreaBet(Clone)") != null)
				{
					GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
				}	
				mGameManger.PlayShutterSound();
				_screenManager.closeScreenManager();
				
			}
			//on previous button
			if(item.name == "PreviousBtn")
			{				
				// Example: on page 1 (1 and 1), Previous gives index 0 and 2 remaining, disables
				// Previous, enables Next and shows texture 0.
				if(mPreviousCount > 0)
				{					
					item.GetComponent<GUIItemButton>().setDisabled(false);
					mPreviousCount--;
					if(mPreviousCount <= 0)
					{
						transform.FindChild("PreviousBtn").GetComponent<GUIItemButton>().setDisabled(true);
					}
					mNextCount ++;
					if(mNextCount > 0)
					{
						transform.FindChild("NextBtn").GetComponent<GUIItemButton>().setDisabled(false);
					}
					transform.FindChild("BG").guiTexture.texture = _tBG[mPreviousCount];
				}
				else
				{					
					item.GetComponent<GUIItemButton>().setDisabled(true);
				}
				
			}
			//on Next button
			if(item.name == "NextBtn")
			{				
				// Example: from page 0 (0 and 2), Next gives index 1 and 1 remaining; another Next
				// gives 2 and 0 and disables Next.
				if(mNextCount > 0)
				{					
					item.GetComponent<GUIItemButton>().setDisabled(false);
					mPreviousCount ++;
					if(mPreviousCount > 0)
					{
						transform.FindChild("PreviousBtn").GetComponent<GUIItemButton>().setDisabled(false);
					}
					mNextCount--;
					if(mNextCount <= 0)
					{
						transform.FindChild("NextBtn").GetComponent<GUIItemButton>().setDisabled(true);
					}
					transform.FindChild("BG").guiTexture.texture = _tBG[mPreviousCount];
				}
				else
				{					
					item.GetComponent<GUIItemButton>().setDisabled(true);
				}
				
			}
		}
	}
	
	//overrides entry complete event
	public override void OnEntryAnimationCompleted ()
	{
		// The bottom banner ad is shown only when this screen is opened while no main menu exists.
		if(GameObject.Find("MainMenu(Clone)") != null)
		{
			return;
		}
		mGameManger.ShowBottomBannerAd();
	}
}
