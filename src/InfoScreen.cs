/*
 * Shows one of three messages over the play area and closes itself when a skip button is tapped: a
 * farkle banner, a notice that the selection is not valid, or a hint to take a die. SetState picks
 * the message, and ShowTheState swaps the background, the text and which skip button is visible.
 * OnSelectedEvent then closes the screen, and OnExitAnimationCompleted restores input after the
 * closing animation, using the flags that the buttons set.
 */
using UnityEngine;

public class InfoScreen : GUIItemsManager
{
	GameObject minfoText;
	/// <summary>
	/// At most one of these is true at a time: SetState sets one and clears the other two, and
	/// ResetStates clears all three.
	/// </summary>
	public bool _IsFarkle,_IsNotValid,_IsNoneSelected;
	public Texture2D _tFarkle,_tBG;

	/// <summary>
	/// These flags are set by the skip buttons so that OnExitAnimationCompleted can tell a skip
	/// from any other way of closing.
	/// </summary>
	public bool mbSkipBtnPressed,mbSkip1Pressed;
	
	private GameManager mGameManager;
	private DiceManager mDiceManager;
	private BetDiceManager mBetDiceManager;
	
	void Start()
	{
		Init();
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		// Only one of the two dice managers is looked up, so the other stays null. The same mode
		// test in OnSelectedEvent picks which one to call.
		if(DataHandler.GetMode() == "Bet")
		{
			mBetDiceManager = GameObject.Find("BetDiceManager(Clone)").GetComponent<BetDiceManager>();
		}
		else
		{
			mDiceManager = GameObject.Find("DiceManager(Clone)").GetComponent<DiceManager>();
		}
		mbSkip1Pressed = mbSkipBtnPressed = false;
	}

	public override void OnSelectedEvent(GUIItem item)
	{	
		// Taps are ignored while the manager is in any state other than Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "SkipBtn")
			{
				ResetStates();

				_screenManager.closeScreenManager();
				mbSkipBtnPressed = true;

				mGameManager.PlayShutterSound();
			}
			if(item.name == "SkipBtn1")
			{
				// SkipBtn1 is only shown for a farkle, so the active dice manager is told about
				// the skip before the screen closes.
				if(DataHandler.GetMode() == "Bet")
				{
					mBetDiceManager.onSkipBtnPress();
				}
				else
				{
					mDiceManager.onSkipBtnPress();
				}
				ResetStates();
				_screenManager.closeScreenManager();
				mbSkip1Pressed = true;
				
				mGameManager.PlayShutterSound();
			}
		}
	}

	public override void OnExitAnimationCompleted()
	{
		Camera.main.GetComponent<RayCastSelect>().EnableInput();
		// Input is always re-enabled first. Dice input is then turned off again unless one of the
		// skip buttons caused the close.
		if(!mbSkip1Pressed && !mbSkipBtnPressed)
		{
			Camera.main.GetComponent<RayCastSelect>().DisableDiceInput();
		}
	}

	void Update()
	{
	
	}
	
	public void SetState(string State)
	{
		// Any other string changes neither the flags nor the display.
		switch(State)
		{
		case "Farkled":
		{
			_IsFarkle = true;
			_IsNotValid = _IsNoneSelected = false;
			ShowTheState();
			break;
		}

		case "NoneSelected":
		{
			_IsFarkle = _IsNotValid = false;
			_IsNoneSelected = true;
			ShowTheState();
			break;
		}

		case "NotValid":
		{
			_IsFarkle = _IsNoneSelected = false;
			_IsNotValid = true;
			ShowTheState();
			break;
		}

		}
	}

	void ShowTheState()
	{
		minfoText = transform.FindChild("InfoText").gameObject;
		if(_IsFarkle)
		{
			transform.FindChild("BG").guiTexture.texture = _tFarkle;

			// The farkle message is carried by the texture alone, so the text is cleared and the
			// background is squashed into a thin strip.
			transform.FindChild("BG").transform.localScale = new Vector3(0.55f, 0.1f, 5.0f);
			minfoText.guiText.text = string.Empty;
			transform.FindChild("BGGrey").gameObject.SetActive(false);
			transform.FindChild("SkipBtn").gameObject.SetActive(false);
			transform.FindChild("SkipBtn1").gameObject.SetActive(true);
		}
		else if(_IsNotValid)
		{
			transform.FindChild("BG").guiTexture.texture = _tBG;
			minfoText.guiText.text = "Not a Valid Selection";
			// Screens at least 1536 pixels wide get the larger font. For example, a screen 1024
			// wide gets size 35.
			if(Screen.width >=1536)
			{
				minfoText.guiText.fontSize = 55;
			}
			else
			{
				minfoText.guiText.fontSize = 35;
			}
			
			transform.FindChild("BGGrey").gameObject.SetActive(true);
			transform.FindChild("SkipBtn").gameObject.SetActive(true);
			transform.FindChild("SkipBtn1").gameObject.SetActive(false);
		}
		else if(_IsNoneSelected)
		{
			transform.FindChild("BG").guiTexture.texture = _tBG;
			minfoText.guiText.text = "Tap on a die to take it\nfrom the table you have to take\natleast one to roll again";
			if(Screen.width >=1536)
			{
				minfoText.guiText.fontSize = 40;
			}
			else
			{
				minfoText.guiText.fontSize = 23;
			}
			transform.FindChild("BGGrey").gameObject.SetActive(true);
			transform.FindChild("SkipBtn").gameObject.SetActive(true);
			transform.FindChild("SkipBtn1").gameObject.SetActive(false);
		}
	}
	
	void ResetStates()
	{
		_IsFarkle = _IsNotValid = _IsNoneSelected = false;
	}
}
