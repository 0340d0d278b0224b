/*
 * Runs the shop screen, where chips are bought through the Unibill store and power-ups are bought
 * with chips. Awake hooks the store events only when the device reports network reachability, and
 * OnDestroy unhooks them. Taps in OnSelectedEvent do one of three things: switch between the chip
 * and power-up panels, step a pending power-up count whose chip price is kept in miTempChipCount,
 * or start a store purchase. onPurchased then credits chips through DataHandler. When the exit
 * animation ends, the first known parent screen that is found gets its buttons back.
 */
using UnityEngine;

public class ShopManager : GUIItemsManager
{
	private GameObject mChipsBg;
	private GameObject mPowerUpBg;
	/// <summary>
	/// This is the chip price of a single power-up. UpdatePowerUpPurchaseText multiplies it by the
	/// pending count.
	/// </summary>
	public int _iPowerUpCost = 2000;

	public GameObject _pSubScreenManager;

	GameManager mGameManger;

	/// <summary>
	/// miTempChipCount is the chip cost of the miTempPowerUpCount pending power-ups.
	/// miCurrentChipCount is the balance last read from DataHandler.
	/// </summary>
	int miTempChipCount;
	int miTempPowerUpCount;
	int miCurrentChipCount;
	
	bool mbIsBuyChips;

	#region Unibill RelatedStuff
	// Is there an internet access ?
	public bool bInternetAccess;
	#endregion
	
	void Awake()
	{
		#region Unibill RelatedStuff
		// Without reachability, no store handlers are attached, so onPurchased and the other
		// callbacks never run for this instance.
		if(TestConnection())
		{
			Unibiller.onBillerReady += onInitialised;
			Unibiller.onPurchaseCompleteEvent += onPurchased;
			Unibiller.onPurchaseCancelled += onCancelled;
			Unibiller.onPurchaseFailed += onFailed;
			
			Unibiller.Initialise();
		}
		#endregion
	}

	// A closed shop lets go of the billing events, so only open shops answer a purchase.
	void OnDestroy()
	{
		Unibiller.onBillerReady -= onInitialised;
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
		Unibiller.onPurchaseCancelled -= onCancelled;
		Unibiller.onPurchaseFailed -= onFailed;
	}

	void Start()
	{
	    Init();
		mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
		mPowerUpBg = transform.FindChild("BGPowerUpPackage").gameObject;
		mChipsBg = transform.FindChild("BGChipPackage").gameObject;
		UpdateText();
		UpdatePowerUpPurchaseText();
		
		mGameManger.PlayShutterSound();
		
		if(!mGameManger.IsAdsRemoved())
		{
		}
	}
	
	void Update()
	{
		
	}
	
	#region UnibillRelatedStuff
	/**
	 * Called when Unibill has successfully initialised, which guarantees purchase and inventory information is 
	 * available from the Biller object.
	 */
	void onInitialised(UnibillState result) {
		Debug.Log("inicialisacion de Unibill: " + result);
	}
		
	void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
	}
	
	
	// Checks whether the device reports any network reachability and returns the result
	public bool TestConnection()
	{
		bInternetAccess = (Application.internetReachability!=NetworkReachability.NotReachable) ? true : false;
			
		return bInternetAccess;
	}
	#endregion

	#region NGUIRelatedStuff
	public override void OnSelectedEvent(GUIItem item)
	{	
		// Each name is tested in its own if rather than an else-if, so a tap runs every branch
		// whose name matches.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackBtn")
			{
				mGameManger.PlayShutterSound();
				_screenManager.closeScreenManager();
			}
			
			if(item.name == "BtnBuyChips")
			{
				OnBuyChips();
			}
			if(item.name == "BtnBuyPowerUps")
			{
				OnBuyPowerUps();
			}
			if(item.name == "BtnPowerUp+")
			{
				miTempPowerUpCount++;
				UpdatePowerUpPurchaseText();
			}
			// The decrement is guarded so the pending count never drops below zero.
			if(item.name == "BtnPowerUp-" && miTempPowerUpCount > 0)
			{
				miTempPowerUpCount--;
				UpdatePowerUpPurchaseText();
			}
			if(item.name == "BuyBtnPowerUp")
			{
				// Example: with 7000 chips and 3 pending power-ups, the cost is 3 × 2000 = 6000,
				// so 6000 chips are taken and 3 power-ups are added. The pending counts stay as
				// they were after the purchase.
				if(miCurrentChipCount >= miTempChipCount && miTempChipCount >= 0)
				{
					DataHandler.UpdateChipCount(-miTempChipCount);
					DataHandler.UpdatePowerUpCount(miTempPowerUpCount);
					UpdateText();
				}
				else if(miCurrentChipCount <= miTempChipCount)
				{
					DisableBtns();
					GameObject lTempObj = (GameObject)Instantiate(_pSubScreenManager);
					lTempObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughChips");
				}
			}

			if(item.name == "BuyBtn1")
			{
				// initiate a purchase
				Unibiller.initiatePurchase("com.appear.farklefree.5000funds", "");


			}
			if(item.name == "BuyBtn2")
			{
				// initiate a purchase
				Unibiller.initiatePurchase("com.appear.farklefree.15600funds","");
			}
			if(item.name == "BuyBtn3")
			{
				// initiate a purchase
				Unibiller.initiatePurchase("com.appear.farklefree.27500funds","");
			}
			if(item.name == "BuyBtn4")
			{
				// initiate a purchase
				Unibiller.initiatePurchase("com.appear.farklefree.65000funds","");
			}
			if(item.name == "BuyBtn5")
			{
				// initiate a purchase
				Unibiller.initiatePurchase("com.appear.farklefree.150000funds","");
			}
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
		// Only the first screen found, in this order, gets its buttons back. The banner ad is
		// shown only when returning to the main menu.
		if(GameObject.Find("MainMenu(Clone)") != null)
		{
			GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().EnableBtns();
			mGameManger.ShowBottomBannerAd();
		}
		else if(GameObject.Find("PlayArea(Clone)") != null)
		{
			GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().EnableBtns();
			GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().UpdatePowerUpText();
		}
		else if(GameObject.Find("PlayAreaBet(Clone)") != null)
		{
			GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().EnableBtns();
		}
		else if(GameObject.Find("GameComplete(Clone)") != null)
		{
			GameObject.Find("GameComplete(Clone)").GetComponent<GameComplete>().EnableBtns();
		}
		else if(GameObject.Find("BetGameComplete(Clone)") != null)
		{
			GameObject.Find("BetGameComplete(Clone)").GetComponent<BetGameComplete>().EnableBtns();
		}
		else if(GameObject.Find("BetGame(Clone)") != null)
		{
			GameObject.Find("BetGame(Clone)").GetComponent<BetGame>().EnableBtns();
		}
		
	}

	#endregion
	
	void UpdateText()
	{
		// This refreshes the cached balance that the power-up purchase check in OnSelectedEvent
		// compares against.
		miCurrentChipCount = DataHandler.GetChipCount();
		transform.FindChild("ChipCount").guiText.text = miCurrentChipCount.ToString();
		transform.FindChild("PowerUpCount").guiText.text = DataHandler.GetPowerUpCount().ToString();
	}
	
	void UpdatePowerUpPurchaseText()
	{
		// Example: 4 pending power-ups at the default cost of 2000 give 8000.
		miTempChipCount = _iPowerUpCost * miTempPowerUpCount;
		transform.FindChild("BuyChipCount").guiText.text = miTempChipCount.ToString();
		transform.FindChild("BuyPowerUpCount").guiText.text = miTempPowerUpCount.ToString();
	}
	
	public void OnBuyChips()
	{
		// This loop covers BuyBtn1 to BuyBtn5, which match the five store products handled in
		// OnSelectedEvent.
		for(int i = 1; i < 6; i++)
		{
			transform.FindChild("BuyBtn" + i).gameObject.SetActive(true);
		}
		// The two backgrounds swap depth: the chip panel goes to 3.15 and the power-up panel to
		// 3.1. OnBuyPowerUps reverses these values.
		mChipsBg.transform.position = new Vector3(mChipsBg.transform.position.x, mChipsBg.transform.position.y, 3.15f);
		mPowerUpBg.transform.position = new Vector3(mPowerUpBg.transform.position.x, mPowerUpBg.transform.position.y, 3.1f);
		transform.FindChild("BuyBtnPowerUp").gameObject.SetActive(false);
		transform.FindChild("BGInfoText1").gameObject.SetActive(false);
		transform.FindChild("BGPowerUpBar").gameObject.SetActive(false);
		transform.FindChild("BtnPowerUp+").gameObject.SetActive(false);
		transform.FindChild("BtnPowerUp-").gameObject.SetActive(false);
		transform.FindChild("BuyChipCount").gameObject.SetActive(false);
		transform.FindChild("BuyPowerUpCount").gameObject.SetActive(false);
	}
	
	public void OnBuyPowerUps()
	{
		for(int i = 1; i < 6; i++)
		{
			transform.FindChild("BuyBtn" + i).gameObject.SetActive(false);
		}
		mChipsBg.transform.position = new Vector3(mChipsBg.transform.position.x, mChipsBg.transform.position.y, 3.1f);
		mPowerUpBg.transform.position = new Vector3(mPowerUpBg.transform.position.x, mPowerUpBg.transform.position.y, 3.15f);
		transform.FindChild("BuyBtnPowerUp").gameObject.SetActive(true);
		transform.FindChild("BGInfoText1").gameObject.SetActive(true);
		transform.FindChild("BGPowerUpBar").gameObject.SetActive(true);
		transform.FindChild("BtnPowerUp+").gameObject.SetActive(true);
		transform.FindChild("BtnPowerUp-").gameObject.SetActive(true);
		transform.FindChild("BuyChipCount").gameObject.SetActive(true);
		transform.FindChild("BuyPowerUpCount").gameObject.SetActive(true);
		// The counts start again from zero, as the texts below show.
		miTempPowerUpCount = 0;
		miTempChipCount = 0;
		transform.FindChild("BuyChipCount").guiText.text = "0";
		transform.FindChild("BuyPowerUpCount").guiText.text = "0000";
	}
	
	public void ResetCounts()
	{
		// The cached balance is reloaded from DataHandler, so the next purchase is checked against it.
		miCurrentChipCount = DataHandler.GetChipCount();
		miTempPowerUpCount = 0;
		// With the pending count at zero, this recomputes the cost as 0 and redraws both counters
		// before the buy button is enabled.
		UpdatePowerUpPurchaseText();
		EnableBtns();
	}
	
	void DisableBtns()
	{
		transform.FindChild("BuyBtnPowerUp").GetComponent<GUIItemButton>().setDisabled(true);
	}
	void EnableBtns()
	{
		transform.FindChild("BuyBtnPowerUp").GetComponent<GUIItemButton>().setDisabled(false);
	}
	
	void UpdatePurchsedValues(int ChipCount)
	{
		DataHandler.UpdateChipCount(ChipCount);
		UpdateText();
		// A completed chip purchase also marks ads as removed. If the main menu is open, it is
		// asked to re-check that status.
		if(!mGameManger.IsAdsRemoved())
		{
			mGameManger.SetIsAdsRemoved();
			if(GameObject.Find("MainMenu(Clone)") != null)
			{
				GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().CheckIsAdsRemoved();
			}
		}
	}

	void onPurchased (PurchaseEvent e) {
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		Debug.Log ("Receipt received");
		Debug.Log(string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name,
		                        Unibiller.GetPurchaseCount(e.PurchasedItem)));
		// An id that matches none of these cases credits no chips.
		switch(e.PurchasedItem.Id)
		{
			case "com.appear.farklefree.5000funds":
			{
				UpdatePurchsedValues(5000);
				break;
			}
			case "com.appear.farklefree.15600funds":
			{
				UpdatePurchsedValues(15600);
				break;
			}
			case "com.appear.farklefree.27500funds":
			{
				UpdatePurchsedValues(27500);
				break;
			}
			case "com.appear.farklefree.65000funds":
			{
				UpdatePurchsedValues(65000);
				break;
			}
			case "com.appear.farklefree.150000funds":
			{
				UpdatePurchsedValues(150000);
				break;
			}
		}
		// This runs after every completed purchase, whatever the product and whether or not any
		// chips were credited.
		DataHandler.SetAdsStatus(1);
	}
	
	void onCancelled(PurchasableItem item) {
		Debug.Log ("Purchase cancelled: " + item.Id);
	}
	
	void onFailed (PurchasableItem item)
	{
		Debug.Log ("Purchase failed: " + item.Id);
	}
}
