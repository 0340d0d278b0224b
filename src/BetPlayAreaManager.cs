/*
 * Runs the bet game screen: it spawns the dice manager and shows per-round scores, rounds left,
 * the bet and win amounts, and a bar that fills toward the bet score. UpdateTotalScoreText keeps
 * miTotalScore and miRoundNo, sets the bar target, and ends the game when the dice manager reaches
 * round 10 or the total reaches miBetScore. Ending waits one second in a coroutine, then removes
 * dice, decorations, animations and open popups before loading the completion screen. DisableBtns
 * and EnableBtns bracket the options and not-enough-score popups, switching input, buttons and bar
 * drawing together.
 */
using UnityEngine;
using System.Collections;

public class BetPlayAreaManager : GUIItemsManager {

    private GameManager mGameManger;

    public GameObject _pDiceManager;
    public GameObject _pOptionsScrManager;
    public GameObject _pScoreText;
    public GameObject _pSubScreenManager; 

    private BetDiceManager mDiceManager;

    public Texture2D _LoadingTex;

    /// <summary>
    /// Fraction of the bar currently drawn; it trails percentage, the target fraction of the bet
    /// score reached.
    /// </summary>
    public float mfPercent;

    public float percentage = 0.001f;
    public float mfSpeed = 0.001f;

    private float mfWidthRatio = 1.0f, mfHeightRatio = 1.0f;

    //holding the Width of the BarTopLayer
    public float mfbarWidth;

    /// <summary>
    /// Rounds left as shown in RoundCount; it starts at 10 and drops on each farkle and on each
    /// total update that does not lower the score.
    /// </summary>
    private int miRoundNo = 10;

    //////////
    ////////// Variables for Animating the Score Last farkled is 500 or above
    //////////
    
    private int miTempTurnScore = 1;
    private int miBetScore;
    private int miTotalScore;

    private GameObject mTempScoreObj;
    private GameObject mAnimationsObj;

    private GameObject mInfoObj;
    private GameObject mOptionsObj;

    private bool mbShowGUI;
    /// <summary>
    /// Set when the total drops, which AnimateScore then shows as -500 before clearing it.
    /// </summary>
    private bool mbIsFarkled3times;
	// Use this for initialization
	void Start () {

        Init();

        mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();

        mfWidthRatio = (float)Screen.width / 1024;
        mfHeightRatio = (float)Screen.height / 768;

        mbShowGUI = true;

        miBetScore = DataHandler.GetCurrentBetScore();
        // The dice manager is scaled by the height ratio on both axes so the dice keep their
        // shape, and placed against a 1024x768 layout, e.g. at x 7.9 and z -5.5 on a 2048x1536
        // screen.
        GameObject tTempDiceMangr = (GameObject)Object.Instantiate(_pDiceManager);
        mDiceManager = tTempDiceMangr.GetComponent<BetDiceManager>();
        tTempDiceMangr.transform.localScale = new Vector3(tTempDiceMangr.transform.localScale.x * mfHeightRatio, tTempDiceMangr.transform.localScale.y * mfHeightRatio, tTempDiceMangr.transform.localScale.z);
        tTempDiceMangr.transform.position = new Vector3(3.95f * mfWidthRatio, tTempDiceMangr.transform.position.y, -2.75f * mfHeightRatio);

        transform.FindChild("Score1").GetComponent<GUIText>().text = "0";
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = "00000";
        transform.FindChild("BetScore").GetComponent<GUIText>().text = DataHandler.GetCurrentBetScore().ToString();
        transform.FindChild("WinChip").GetComponent<GUIText>().text = DataHandler.GetCurrentWinChips().ToString();

        transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();

        transform.FindChild("BetChips").GetComponent<GUIText>().text = DataHandler.GetCurrentBetChips().ToString();
        

        EnableBtns();
	}

    void Update()
    {
        // The bar fills in steps of mfSpeed per frame until it passes the target. When the target
        // drops, UpdateProgressBarValue lowers it at once.
        if (mfPercent <= percentage)
        {
            // Because the check comes before the step, the fill can pass the target by up to one
            // mfSpeed step.
            mfPercent += mfSpeed;
        }
    }

   
    public void UpdateScoreText(int RoundNo,int Score)
    {
        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = Score.ToString();
    }

    ////////Used for FarkledEvent

    public void UpdateScoreText(int RoundNo)
    {
        // On a farkle the round row shows "Farkle" and a round is used up; the counter label only
        // changes while it is zero or more.
        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = "Farkle";

        miRoundNo--;
        if (miRoundNo >= 0)
        {
            transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();
        }
    }

    ///Animating the TurnScore
    public void UpdateTurnScoreText(int TurnNo, int Score)
    {
        // The turn text is always written, since a new turn slot or cleared labels can repeat the
        // last score. It is animated only when the score changes, so the pulse does not restart.
        mTempScoreObj = transform.FindChild("TurnScore").transform.FindChild("TurnScore" + TurnNo).gameObject;

        mTempScoreObj.guiText.text = Score.ToString();

        if (miTempTurnScore != Score)
        {
            AnimateTurnScore(mTempScoreObj);
        }
        // miTempTurnScore starts at 1, so a first score of 0 still pulses.
        miTempTurnScore = Score;
    }

    public void NullTurnScoreText()
    {
        // Clears the six turn score slots TurnScore0 to TurnScore5.
        for (int i = 0; i < 6; i++)
        {
            transform.FindChild("TurnScore").transform.FindChild("TurnScore" + i).GetComponent<GUIText>().text = string.Empty;
        }
    }

    public void UpdateTotalScoreText(int TotalScore)
    {
        // A total lower than before means a penalty was taken, so the flag is set for AnimateScore
        // and no round is counted; any other update uses up one round.
        if (miTotalScore > TotalScore)
        {
            mbIsFarkled3times = true;
        }
        else
        {
            miRoundNo--;
        }
        miTotalScore = TotalScore;

        UpdateProgressBarValue(miTotalScore);


        if (miRoundNo >= 0)
        {
            transform.FindChild("RoundCount").GetComponent<GUIText>().text = miRoundNo.ToString();
        }

        // The game ends when the dice manager has played 10 rounds or the total reaches the bet
        // score, e.g. 5000 of a 5000 bet; both paths store the total first, and AnimateScore still
        // runs because the end is delayed.
        if (mDiceManager._RoundNo >= 10)
        {
            DataHandler.SetCurrentScore(miTotalScore);
            onGameComplete();
        }
        else if (miTotalScore >= miBetScore)
        {
            DataHandler.SetCurrentScore(miTotalScore);
            onGameComplete();
        }

        AnimateScore();
    }

    public void SetTotalScoreText()
    {
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = miTotalScore.ToString();
    }

    void OnGUI()
    {
        if (mbShowGUI)
        {
            // The group width grows with mfPercent and clips the fixed-width texture, so only the
            // filled share shows; mfbarWidth is read from BarTopLayer after the entry animation.
            GUI.BeginGroup(new Rect(16 * mfWidthRatio, 112.5f * mfHeightRatio, mfbarWidth * Screen.width * mfPercent, 15 * mfHeightRatio));

            GUI.DrawTexture(new Rect(0, 0, 210 * mfWidthRatio, 7 * mfHeightRatio), _LoadingTex);

            GUI.EndGroup();
        }
    }

    public override void OnEntryAnimationCompleted()
    {
        GameObject tTurnScoreObj = transform.FindChild("TurnScore").gameObject;
        tTurnScoreObj.transform.position = new Vector3(0.775f,tTurnScoreObj.transform.position.y,2f);

        mfbarWidth = transform.FindChild("BarTopLayer").gameObject.transform.localScale.x;
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "CollectBtn")
            {
                // A round must be worth at least 300 points to collect; a pending free roll is
                // removed first, and lower scores open the not-enough-score popup.
                if (mDiceManager.GetRoundScore() >= 300)
                {
                    if (mDiceManager._IsFreeRoll)
                    {
                        mDiceManager.DestroyFreeRoll();
                    }

                    mDiceManager.CollectScore();
                }

                else
                {
                    NotEnoughScore();
                }
            }

            if (item.name == "OptionsBtn")
            {
                DisableBtns();
                mOptionsObj =  (GameObject)Object.Instantiate(_pOptionsScrManager);
                mOptionsObj.GetComponent<ScreenManager>().LoadScreen("Options");
            }
        }
    }

    public void DisableOptions()
    {
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(true);
    }

    public void EnableOptions()
    {
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(false);
    }

    public void onHomeBtnPress()
    {
        DestroyPlayAreaItems();
        _screenManager.LoadScreen("MainMenu");
    }

    public void onGameComplete()
    {
        StartCoroutine("onGameCompleteDealy");
    }

    private IEnumerator onGameCompleteDealy()
    {
       // The wait comes before anything is removed, so the last round stays on screen for one
       // second.
       yield return new WaitForSeconds(1);

       DestroyPlayAreaItems();
       DestroyOtherPopUps();
       _screenManager.LoadScreen("BetGameComplete");
    }

    private void DestroyOtherPopUps()
    {
        if (mOptionsObj != null)
        {
            mOptionsObj.GetComponent<ScreenManager>().closeScreenManager();
            mOptionsObj = null;
        }

        if (mInfoObj != null)
        {
            mInfoObj.GetComponent<ScreenManager>().closeScreenManager();
            mInfoObj = null;
        }
    }

    private void DestroyPlayAreaItems()
    {
        // Turn labels are cleared and the bar hidden before objects tagged Asthetic and Dice are
        // destroyed; the last pulsed turn label and the pulse holder go too, and the dice manager
        // removes its own animation objects.
        NullTurnScoreText();

        mbShowGUI = false;

        GameObject[] pGameObjects = GameObject.FindGameObjectsWithTag("Asthetic");

        foreach (var item in pGameObjects)
        {
            Destroy(item);
        }

        GameObject[] pDice = GameObject.FindGameObjectsWithTag("Dice");

        foreach (var item in pDice)
        {
            Destroy(item);
        }

        if (mTempScoreObj != null)
        {
            DestroyAnimObj(mTempScoreObj);
            mTempScoreObj = null;
        }

        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }

        mDiceManager.DestroyAnimationObj();
    }

    

    public void UpdateProgressBarValue(int TotalScore)
    {
        // Target fill is total over bet score, capped at 1, e.g. 2500 of 5000 gives 0.5.
        percentage = (float)TotalScore / miBetScore;

        if (percentage >= 1)
        {
            percentage = 1;
        }
        // A penalty lowers the total, and the bar drops back to it.
        if (mfPercent > percentage)
        {
            mfPercent = percentage;
        }
    }

    public void DisableBtns()
    {
        mbShowGUI = false;
        Camera.main.GetComponent<RayCastSelect>().DisableInput();
        transform.FindChild("CollectBtn").GetComponent<GUIItemButton>().setDisabled(true);
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(true);
    }

    public void EnableBtns()
    {
        mbShowGUI = true;
        Camera.main.GetComponent<RayCastSelect>().EnableInput();
        transform.FindChild("CollectBtn").GetComponent<GUIItemButton>().setDisabled(false);
        transform.FindChild("OptionsBtn").GetComponent<GUIItemButton>().setDisabled(false);

        // The top banner ad appears only once the stored play count has reached the GameManager
        // threshold; below it the banner is hidden.
        if(DataHandler.GetNoofTimesGamePlayed() < mGameManger._CountForAdsToComeonGamePlay)
        {
            mGameManger.HideBannerAd();
        }
        else
        {
            mGameManger.ShowTopBannerAd();
        }
    }

    private void NotEnoughScore()
    {
        // Only one info popup exists at a time; while mInfoObj is set, further short collects do
        // nothing.
        if (mInfoObj == null)
        {
            mInfoObj = (GameObject)Object.Instantiate(_pSubScreenManager);
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState("NotEnoughScore");
            DisableBtns();
        }
    }

    void AnimateScore()
    {
        // The floating score is skipped only when the tenth round ends in a farkle; it appears
        // beside the row for the dice manager's current round.
        if (mDiceManager._RoundNo < 10 || !mDiceManager._IsFarkle)
        {
            GameObject tScoreObj = (GameObject)Object.Instantiate(_pScoreText);

            Transform tScore = transform.FindChild("Score" + mDiceManager._RoundNo);

            tScoreObj.transform.position = new Vector3(0.125f, tScore.position.y, 3f);

            if (mbIsFarkled3times)
            {
                tScoreObj.transform.guiText.text = "-500";
                mbIsFarkled3times = false;
            }
            else
            {
                tScoreObj.transform.guiText.text = "+" + mDiceManager.GetRoundScore();
            }
            tScoreObj.transform.guiText.fontSize = 25;
        }
    }

    void AnimateTurnScore(GameObject ScoreObj)
    {
        // Any earlier pulse holder is destroyed first, so only one turn score pulses at a time.
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }

        // The holder scales the label up to 2x in 0.1 seconds and back to 1x in 0.1 seconds as a
        // repeated sequence, then a callback destroys the holder.
        mAnimationsObj = new GameObject();

        CScaleTo tScaleTo = mAnimationsObj.AddComponent<CScaleTo>();
        tScaleTo.actionWith(ScoreObj, new Vector2(2, 2), 0.1f);


        CScaleTo tScaleFrom = mAnimationsObj.AddComponent<CScaleTo>();
        tScaleFrom.actionWith(ScoreObj, new Vector2(1, 1), 0.1f);


        CSequence tSeq = mAnimationsObj.AddComponent<CSequence>();
        tSeq.actionWithActions(new CAction[2] { tScaleTo, tScaleFrom });

        CRepeat tRepeat = mAnimationsObj.AddComponent<CRepeat>();
        tRepeat.actionWithAction(tSeq, 0);


        CCallFuncWithObj tDestroy = mAnimationsObj.AddComponent<CCallFuncWithObj>();
        tDestroy.actionWithCallBack(DestroyAnimObj, mAnimationsObj);


        CSequence tSeq2 = mAnimationsObj.AddComponent<CSequence>();
        tSeq2.actionWithActions(new CAction[2] { tRepeat, tDestroy });
        tSeq2.runAction();
    }

    void DestroyAnimObj(GameObject mAnimObj)
    {
        // Destroys the given object if it still exists; used for pulse holders and, on teardown,
        // the last pulsed turn score label.
        if (mAnimObj != null)
        {
            Destroy(mAnimObj);
            mAnimObj = null;
        }
    }
}
