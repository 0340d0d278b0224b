using UnityEngine;
using System.Text.Json.Nodes;
using FBKit;

//Script For Stats Screen

public class StatsScreen : GUIItemsManager
{
	GameManager mGameManager;
	
	void Start()
	{
		Init(); //initailizing basic functionalities of input manger
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		// One line per finished bet game: date, chips after it, chips won or lost.
		string lText = "";
		foreach(JsonNode entry in StatsHandler.getStats())
		{
			int lScored = (int)entry["Scored"].GetValue<double>();
			if(lText != "")
			{
				lText += "\n";
			}
			lText += entry["textField1"].GetValue<string>() + "  " + entry["textField4"].GetValue<string>() + "  " + (lScored >= 0 ? "+" : "") + lScored;
		}
		transform.FindChild("StatsText").guiText.text = lText;
	}
	
	//overridden function for selection of GUIItems
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackBtn")
			{
				GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
				mGameManager.PlayShutterSound();
				_screenManager.closeScreenManager();
			}
		}
	}
}
