/*
 * Sets up the bet screen, where the player picks a chip stake and a target score before starting a
 * bet game. Start loads the stored bet, win and chip values from DataHandler and sets the chip
 * slider's limit from the chip count. The slider controls call the public UpdateText, which turns
 * slider positions into miBetChips, miBetScore and mfMultiplier and refreshes the win preview.
 * Play saves these values, deducts the stake and loads the play area, while Get Chips opens a shop
 * behind DisableBtns, and EnableBtns later recomputes the chip limits.
 */
using UnityEngine;

public class BetGame : GUIItemsManager {

    private GameManager mGameManager;

    public Texture2D _tBGChip1;
    public Texture2D _tBGChip2;

    private int miBetScore = 5000;
    private int miBetChips = 1000;
    private int miCurrentChips;

    /// <summary>
    /// Upper bound on the chips the slider can add above the 1000 minimum stake: 9000 caps the bet
    /// at 10000; otherwise it is the chip count minus 1000, so the largest bet equals all the
    /// player's chips.
    /// </summary>
    private int miTempMaxChipCount = 10000;
    private int miWinChips;

    private float _fWidthRatio = 1.0f, _fHeightRatio = 1.0f;
    private float mfMultiplier = 1.5f;

    public GameObject _pSubScreenManager;

	// Use this for initialization
	void Start () {
        
        Init();

        mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        _fWidthRatio = (float)Screen.width / 1024;
        _fHeightRatio = (float)Screen.height / 768;

        miBetChips = DataHandler.GetCurrentBetChips();
        miBetScore = DataHandler.GetCurrentBetScore();
        miWinChips = DataHandler.GetCurrentWinChips();
        miCurrentChips = DataHandler.GetChipCount();

        transform.FindChild("ChipCount").guiText.text = miCurrentChips.ToString();
        transform.FindChild("BetChips").guiText.text = "1000";
        transform.FindChild("BetScore").guiText.text = "5000";

        // With 10000 or more chips the slider spans 1000 to 10000 and its min and max labels are
        // blanked; otherwise the labels show 1000 and the chip count, e.g. 4000 chips gives a
        // limit of 3000 and a top bet of 4000.
        if (miCurrentChips >= 10000)
        {
            transform.FindChild("BGBetChips").guiTexture.texture = _tBGChip1;

            transform.FindChild("BetScoreMin").guiText.text = string.Empty;
            transform.FindChild("BetScoreMax").guiText.text = string.Empty;

            miTempMaxChipCount = 9000;
        }
        
        else
        {
            transform.FindChild("BGBetChips").guiTexture.texture = _tBGChip2;

            transform.FindChild("BetScoreMin").guiText.text = "1000";
            transform.FindChild("BetScoreMax").guiText.text = miCurrentChips.ToString();

            miTempMaxChipCount = miCurrentChips - 1000;
        }

        mGameManager.HideBannerAd();
	}
	
	// Update is called once per frame
	void Update () {
	}

    public override void OnSelectedEvent(GUIItem item)
    {
        // Clicks are ignored until the manager reaches the Settled state, so the buttons do
        // nothing during entry or exit animations.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "PlayBtn")
            {
                // The stake is saved and deducted before the play area loads, since that screen
                // reads the bet values back from DataHandler in its Start.
                UpdateInPlayerPrefs();

                DataHandler.UpdateNoofTimesGamePlayed(1);

                // Once the play counter reaches the GameManager threshold, the chip position in
                // the bet play area is changed; the play area uses the same threshold to decide on
                // the top banner ad.
                if (DataHandler.GetNoofTimesGamePlayed() >= mGameManager._CountForAdsToComeonGamePlay)
                {
                    mGameManager.ChangeBetPlayAreaChipPos();
                }

                _screenManager.LoadScreen("PlayAreaBet");

                DisableProgressbar();

                mGameManager.PauseBgSound();
            }

            if (item.name == "HomeBtn")
            {
                _screenManager.LoadScreen("MainMenu");

                DisableProgressbar();
            }

            if (item.name == "GetChips")
            {
                // The shop runs in its own screen manager instance over this screen, and this
                // screen's buttons and sliders stay off until EnableBtns is called.
                GameObject tShopScrMngr = (GameObject)Instantiate(_pSubScreenManager);

                tShopScrMngr.GetComponent<ScreenManager>().LoadScreen("Shop");

                DisableBtns();
            }
        }
    }

    private void DisableProgressbar()
    {
        transform.FindChild("BGBetChips").GetComponent<GUIProgressBar>().DisableGUI();
        transform.FindChild("BGBetScore").GetComponent<GUIProgressBar>().DisableGUI();
    }

    private void EnableProgressbar()
    {
        transform.FindChild("BGBetChips").GetComponent<GUIProgressBar>().ShowGUI();
        transform.FindChild("BGBetScore").GetComponent<GUIProgressBar>().ShowGUI();
    }

    void OnGUI()
    {
    }

    public override void OnEntryAnimationCompleted()
    {
        transform.FindChild("BetChips").gameObject.transform.position = new Vector3(0.235f, 0.645f, 3f);
        transform.FindChild("BetScore").gameObject.transform.position = new Vector3(0.24f, 0.41f, 3f);
        EnableProgressbar();
    }

    /// <summary>
    /// Copies the chosen stake, target score and winnings to DataHandler and subtracts the stake
    /// from the chip count, e.g. a 2500 chip bet lowers 8000 chips to 5500.
    /// </summary>
    private void UpdateInPlayerPrefs()
    {
        DataHandler.SetCurrentBetChips(miBetChips);
        DataHandler.SetCurrentBetScore(miBetScore);
        DataHandler.SetCurrentWinChips(miWinChips);
        DataHandler.UpdateChipCount(-miBetChips);
    }

    private void UpdateChipText(int ChipValue)
    {
        // The stake is always the 1000 minimum plus the slider amount.
        miBetChips = 1000 + ChipValue;
        transform.FindChild("BetChips").guiText.text = miBetChips.ToString();

        UpdateWinChipText();
    }

    private void UpdateMultiplierText(float Value)
    {
        // Value is the slider fraction (0..1). It is bucketed in six steps of about 0.1667 that
        // span the whole bar, so 0.2 gives bucket 1 (6000 points, 2x) and 1.0 gives bucket 5.
        int tMultiplierValue = (int)(Value / 0.1667f);

        switch (tMultiplierValue)
        {
            case 0:
                miBetScore = 5000;
                mfMultiplier = 1.5f;
                break;
            case 1:
                miBetScore = 6000;
                mfMultiplier = 2f;
                break;
            case 2:
                miBetScore = 7000;
                mfMultiplier = 4f;
                break;
            case 3:
                miBetScore = 8000;
                mfMultiplier = 8f;
                break;
            case 4:
                miBetScore = 9000;
                mfMultiplier = 15f;
                break;
            case 5:
                miBetScore = 10000;
                mfMultiplier = 30f;
                break;
        }
        transform.FindChild("BetScore").guiText.text = miBetScore.ToString();

        UpdateWinChipText();
    }

    private void UpdateWinChipText()
    {
        // Winnings are the stake times the multiplier, truncated to an int, e.g. 1000 chips at
        // 1.5x give 1500 and 2500 at 15x give 37500.
        miWinChips = (int)(miBetChips * mfMultiplier);
        transform.FindChild("Result").guiText.text = "WIN " + mfMultiplier + "x YOUR BET : " + miWinChips;
    }

    public void UpdateText(float Value, string ObjName)
    {
        switch (ObjName)
        {    
            case "BGBetChips":
                // Value / 10 gives a fraction of miTempMaxChipCount, which is then rounded down to
                // a multiple of 100; with a limit of 9000, Value 5 gives 4500 and a stake of 5500.
                Value = (Value / 10) * miTempMaxChipCount;
                
                int BetChipValue = (int)(Value / 100);

                BetChipValue = BetChipValue * 100;

                UpdateChipText(BetChipValue);
                break;
            case "BGBetScore":
                // The target score slider uses the same scale, so Value / 10 is the 0..1 fraction
                // UpdateMultiplierText expects.
                UpdateMultiplierText(Value/10);
                break;
        }
    }

    /// <summary>
    /// Re-reads the chip count and recomputes the slider limit and labels by the same rule as
    /// Start, so chips gained while the buttons were off take effect.
    /// </summary>
    private void UpdateText()
    {
        miCurrentChips = DataHandler.GetChipCount();
        transform.FindChild("ChipCount").guiText.text = miCurrentChips.ToString();

        if (miCurrentChips >= 10000)
        {
            transform.FindChild("BGBetChips").guiTexture.texture = _tBGChip1;

            transform.FindChild("BetScoreMin").guiText.text = string.Empty;
            transform.FindChild("BetScoreMax").guiText.text = string.Empty;

            miTempMaxChipCount = 9000;
        }

        else
        {
            transform.FindChild("BGBetChips").guiTexture.texture = _tBGChip2;

            transform.FindChild("BetScoreMin").guiText.text = "1000";
            transform.FindChild("BetScoreMax").guiText.text = miCurrentChips.ToString();

            miTempMaxChipCount = miCurrentChips - 1000;
        }
    }

    /// <summary>
    /// Used when the shop opens; it hides both sliders and turns off the three buttons so this
    /// screen does not react underneath.
    /// </summary>
    public void DisableBtns()
    {
        DisableProgressbar();
        transform.FindChild("PlayBtn").GetComponent<GUIItemButton>().setDisabled(true);
        transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(true);
        transform.FindChild("GetChips").GetComponent<GUIItemButton>().setDisabled(true);
    }

    public void EnableBtns()
    {
        UpdateText();

        EnableProgressbar();
        transform.FindChild("PlayBtn").GetComponent<GUIItemButton>().setDisabled(false);
        transform.FindChild("HomeBtn").GetComponent<GUIItemButton>().setDisabled(false);
        transform.FindChild("GetChips").GetComponent<GUIItemButton>().setDisabled(false);
    }
}
