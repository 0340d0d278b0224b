/*
 * Runs the main play screen. It is a GUIItemsManager that creates and positions the DiceManager,
 * writes the round, turn, total and high-score labels, and reacts to button presses. Presses are
 * handled only once the screen has settled. Each of the three power-ups can be used once per play
 * area and draws on the shared power-up count in DataHandler. A drop in the total score is marked
 * and shown as "-500". A total update at round 10 or later stores the high score and, after one
 * second, tears down dice, animations and popups before loading the GameComplete screen.
 * DisableBtns and EnableBtns are the paired switch for buttons and raycast input. They leave used
 * power-up buttons permanently disabled, and EnableBtns also toggles the banner ad.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayAreaManager : GUIItemsManager
{
    private GameManager mGameManger;
    private GameObject mInfoObj, mAnimationsObj, mTempScoreObj,mOptionsObj;
    /// <summary>
    /// The three used-flags make each power-up a once-per-instance action and keep its button
    /// disabled in EnableBtns. mbIsFarkled3times is set when the total drops and is cleared after
    /// AnimateScore shows the penalty text.
    /// </summary>
    private bool mbPowerUpFarkleUsed = false, mbPowerUpFreerollUsed = false, mbPowerUpX2Used = false,mbIsFarkled3times=false;
    /// <summary>
    /// Starts at 1 rather than 0 so a first turn score of 0 still differs from it and gets
    /// animated.
    /// </summary>
    private int miTempTurnScore = 1,miTotalScore;
    private float mfWidthRatio = 1, mfHeightRatio = 1;

    public GameObject _pDiceManager;
    public GameObject _pOptionsScrManager;
    public GameObject _pSubScreenManager;
    public GameObject _pScoreText;

    private DiceManager mDiceManager;
    private bool mbIsfromOptions=false;
    
    // Use this for initialization
    void Start()
    {
        Init();     
        mGameManger = GameObject.Find( "GameManager" ).GetComponent<GameManager>();
        mfHeightRatio = Screen.height / 768.0f;
        mfWidthRatio = Screen.width / 1024.0f;

        // The dice manager is scaled by the height ratio on both x and y so it keeps its shape.
        // Its position uses both ratios. For example, at 1536×1152 it moves to x = 5.925, z =
        // −4.125.
        GameObject lObj = (GameObject)Instantiate(_pDiceManager);
        mDiceManager = lObj.GetComponent<DiceManager>();
        lObj.transform.localScale = new Vector3(lObj.transform.localScale.x * mfHeightRatio, lObj.transform.localScale.y * mfHeightRatio, lObj.transform.localScale.z);

        lObj.transform.position = new Vector3(3.95f*mfWidthRatio, lObj.transform.position.y, -2.75f*mfHeightRatio);
        // The labels start from zero values. The high score is read once here and is not refreshed
        // during play.
        transform.FindChild("Score1").GetComponent<GUIText>().text = "0";                      
        transform.FindChild( "HighScore" ).GetComponent<GUIText>().text = "" + DataHandler.GetOverallHighScore();
        transform.FindChild( "TotalScore" ).GetComponent<GUIText>().text = "00000";
        

        UpdatePowerUpText();
        // EnableBtns runs last, so the ad banner state is also settled when the screen starts.
        EnableBtns();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    #region Score text updates

    /// <summary>
    /// The child name is built from the round number, so round 3 writes to "Score3". A round
    /// without a matching child makes FindChild return null and the call throws.
    /// </summary>
    public void UpdateScoreText( int RoundNo, int Score )
    {        
        transform.FindChild( "Score" + RoundNo ).GetComponent<GUIText>().text = Score.ToString();
    }

    public void UpdateTurnScoreText( int TurnNo, int Score )
    {
        // The text is always written, since a new turn slot or cleared labels can repeat the last
        // score; the pulse is skipped when the score has not changed, so it does not restart.
        mTempScoreObj = transform.FindChild( "TurnScore" ).transform.FindChild( "TurnScore" + TurnNo ).gameObject;
        mTempScoreObj.guiText.text = Score.ToString();
        if( miTempTurnScore != Score )
        {
            AnimateTurnScore( mTempScoreObj );
        }
        miTempTurnScore = Score;
    }

    //clearing turn scores on play area
    public void NullTurnScoreText()
    {
        // This clears the six slots TurnScore0 to TurnScore5. The turn-score pulse memory in
        // miTempTurnScore is not reset here.
        for( int i = 0; i < 6; i++ )
        {
            transform.FindChild( "TurnScore" ).transform.FindChild( "TurnScore" + i ).GetComponent<GUIText>().text = string.Empty;
        }
    }
    /// <summary>
    /// This overload replaces the round's score with the text "Farkle" instead of a number.
    /// </summary>
    public void UpdateScoreText(int RoundNo)
    {
        transform.FindChild("Score" + RoundNo).GetComponent<GUIText>().text = "Farkle";
    }
    public void UpdateTotalScoreText(int TotalScore)
    {
        // Any decrease sets the penalty flag, whatever its size. AnimateScore always prints "-500"
        // for it, so going from 1200 to 900 still shows "-500".
        if (miTotalScore>TotalScore)
        {
            mbIsFarkled3times = true;
        }
        miTotalScore = TotalScore;

        // Round 10 or later is treated as the end of the game. The >= comparison means a tie also
        // counts. A total of 5000 against a stored best of 5000 is saved and marked as a new high
        // score.
        if (mDiceManager._RoundNo >= 10)
        {
            if (miTotalScore >= DataHandler.GetOverallHighScore())
            {
                DataHandler.SetOverallHighScore(miTotalScore);
                mGameManger.SubmitScoreToGameCentre(miTotalScore);
                DataHandler.SetIsNewHighScore(true);
                DataHandler.SetCurrentScore(miTotalScore);
            }
            else
            {
                DataHandler.SetIsNewHighScore(false);
                DataHandler.SetCurrentScore(miTotalScore);
            }
            // The switch to the completion screen is delayed by a coroutine, so AnimateScore below
            // still runs and its "+score" popup stays visible for that second.
            onGameComplete();            
        }
        AnimateScore();
    }
    public void SetTotalScoreText()
    {
        // The total label is not written by UpdateTotalScoreText. It changes only when this method
        // is called.
        transform.FindChild("TotalScore").GetComponent<GUIText>().text = miTotalScore.ToString();
    }
    #endregion

    void OnGUI()
    {

    }

    //---------------------------------------------------
    //			Entry animations completed
    //		Called when all the GUIItems have finished
    //animating into their settled positions on the screen
    //---------------------------------------------------
    public override void OnEntryAnimationCompleted()
    {
        GameObject lTurnScore = transform.FindChild( "TurnScore" ).gameObject;
        // Once the entry animation has settled, the turn-score group is pinned at fixed screen
        // coordinates, keeping only its current y.
        lTurnScore.transform.position = new Vector3( 0.75f, lTurnScore.transform.position.y, 2.0f );
    }

    //---------------------------------------------------
    //				OnItemSelected
    //	Thrown when an item is selected that has
    //	an event. Handle your events here.
    //---------------------------------------------------
    public override void OnSelectedEvent( GUIItem item )
    {
        // Presses that arrive while items are still animating in or out are ignored.
        if( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            //pressing collect btn..
            if( item.name == "CollectBtn" )
            {                               
                // A round score below 300 cannot be collected and opens the "NotEnoughScore" popup
                // instead. Any active free roll is removed before the score is collected.
                if( mDiceManager.GetRoundScore() >= 300 )
                {
                    if (mDiceManager._IsFreeRoll)//destroying free roll dice..
                    {
                        mDiceManager.DestroyFreeRoll();
                    }
                    mDiceManager.CollectScore(); 
                }
                else
                    NotEnoughScore();                
            }
            //pressing options btn..
            if( item.name == "OptionsBtn" )
            {     
                // The buttons are locked before the options screen opens. The options object is
                // kept so DestroyOtherPopUps can close it.
                DisableBtns();
                mOptionsObj = (GameObject)Instantiate( _pOptionsScrManager );
                mOptionsObj.GetComponent<ScreenManager>().LoadScreen( "Options" );

            }
            //pressing power up btns..
            if (item.name== "FarklePowerBtn")
            {
                // This power-up works only while the dice manager reports a farkle. With power-ups
                // left but no farkle, or with it already used, the press does nothing and no popup
                // appears. The popup appears only when the count is 0 or less.
                if( DataHandler.GetPowerUpCount() > 0 && !mbPowerUpFarkleUsed && mDiceManager._IsFarkle )
                {
                    mbPowerUpFarkleUsed = true;
                    DataHandler.UpdatePowerUpCount( -1 );
                    UpdatePowerUpText();
                    mDiceManager.PowerUpFarkle();
                    // A used power-up gets its button disabled and its "PowerUpUsed" indicator
                    // hidden. The used-flag then stops Enable/DisableBtns from touching it again.
                    item.GetComponent<GUIItemButton>().setDisabled(true);                    
                    transform.FindChild( "PowerUpUsed1" ).gameObject.SetActive( false );
                }                    
                else if( DataHandler.GetPowerUpCount() <= 0 )
                    NotEnoughPowerUp();
            }
            else if (item.name == "FreeRollPowerBtn")
            {
                if( DataHandler.GetPowerUpCount() > 0 && !mbPowerUpFreerollUsed)
                {
                    mbPowerUpFreerollUsed = true;
                    DataHandler.UpdatePowerUpCount( -1 );
                    UpdatePowerUpText();
                    // The free-roll marker is removed before the power-up is applied, in the same
                    // order as on collect, while the dice manager still flags it as shown.
                    mDiceManager.DestroyFreeRoll();
                    mDiceManager.PowerUpFreeRoll();
                    item.GetComponent<GUIItemButton>().setDisabled(true);                   
                    transform.FindChild( "PowerUpUsed3" ).gameObject.SetActive( false );
                }                                  
                else if( DataHandler.GetPowerUpCount() <= 0 )
                    NotEnoughPowerUp();
            }
            else if (item.name == "X2PowerBtn")
            {
                // This uses the same 300-point round minimum as collecting. Below it, a press with
                // power-ups left does nothing.
                if( DataHandler.GetPowerUpCount() > 0 && !mbPowerUpX2Used && mDiceManager.GetRoundScore()>=300 )
                {
                    mbPowerUpX2Used = true;
                    DataHandler.UpdatePowerUpCount( -1 );
                    UpdatePowerUpText();
                    mDiceManager.PowerUpx2();
                    item.GetComponent<GUIItemButton>().setDisabled(true);                    
                    transform.FindChild( "PowerUpUsed2" ).gameObject.SetActive( false );
                }                  
                else if( DataHandler.GetPowerUpCount() <= 0 )
                    NotEnoughPowerUp();
            }
        }
    }

    //updating power up count text..
    public void UpdatePowerUpText()
    {
        transform.FindChild( "PowerUpCount" ).GetComponent<GUIText>().text = "" + DataHandler.GetPowerUpCount();
    }   

    //Action while pressing back btn on GameOver Screen
    public void onHomeBtnPress()
    {
        DestroyPlayAreaItems();
        _screenManager.LoadScreen( "MainMenu" );
    }

    //onGameComplete--
    public void onGameComplete()  
    {
        // The coroutine is started by its string name, so this literal must match the method name
        // exactly. A mismatch is not caught by the compiler.
        StartCoroutine("onGameCompleteDealy");
    }

    //destroying objects and loading game complete screen..
    IEnumerator onGameCompleteDealy()
    {
        // This one-second pause lets the final score animation show before the play area is torn
        // down.
        yield return new WaitForSeconds( 1 );
        DestroyPlayAreaItems();
        DestroyOtherPopUps();
        _screenManager.LoadScreen( "GameComplete" );
    }

    //destroying all the popups that are related to play area manager..
    private void DestroyOtherPopUps()
    {
        // Each popup is closed through its own ScreenManager. The field is then cleared so
        // NotEnoughPowerUp and NotEnoughScore can open a fresh one later.
        if( mOptionsObj != null )
        {
            mOptionsObj.GetComponent<ScreenManager>().closeScreenManager();
            mOptionsObj = null;
        }
        if( mInfoObj != null )
        {
            mInfoObj.GetComponent<ScreenManager>().closeScreenManager();
            mInfoObj = null;
        }
    }

    //Destroying objects that are created in this scene..
    private void DestroyPlayAreaItems()
    {
        NullTurnScoreText();
        // These tag strings must match tags defined in the project. Unity throws when asked for a
        // tag that does not exist.
        GameObject[] lAestheticArr = GameObject.FindGameObjectsWithTag( "Asthetic" );
        foreach( var AestheticObj in lAestheticArr )
            Destroy( AestheticObj );

        GameObject[] lDieArr = GameObject.FindGameObjectsWithTag( "Dice" );
        foreach( var DieObj in lDieArr )
            Destroy( DieObj );

        // mTempScoreObj is the turn-score label last written by UpdateTurnScoreText, and that
        // object is destroyed here.
        if( mTempScoreObj != null )
        {
            DestroyAnimObj( mTempScoreObj );
            mTempScoreObj = null;
        }

        if( mAnimationsObj != null )
        {
            Destroy( mAnimationsObj );
            mAnimationsObj = null;
        }

        // The dice manager's own animation objects are cleaned up last, after the dice themselves
        // are gone.
        mDiceManager.DestroyAnimationObj();
    }

    //enabling and disabling btns
    public void DisableBtns()
    {
        // Power-up buttons that are already used are skipped. They were disabled when used and
        // must stay disabled.
        if (!mbPowerUpX2Used)
        {
            transform.FindChild( "X2PowerBtn" ).GetComponent<GUIItemButton>().setDisabled(true);
        }
        if (!mbPowerUpFreerollUsed)
        {
            transform.FindChild( "FreeRollPowerBtn" ).GetComponent<GUIItemButton>().setDisabled(true);
        }
        if (!mbPowerUpFarkleUsed)
        {
            transform.FindChild( "FarklePowerBtn" ).GetComponent<GUIItemButton>().setDisabled(true);
        }
        transform.FindChild( "CollectBtn" ).GetComponent<GUIItemButton>().setDisabled(true);
        transform.FindChild( "OptionsBtn" ).GetComponent<GUIItemButton>().setDisabled(true);
        // Dice picking through the camera raycast is blocked together with the buttons, so popups
        // cannot be bypassed by tapping dice.
        Camera.main.GetComponent<RayCastSelect>().DisableInput();
    }
    public void EnableBtns()
    {
        if( !mbPowerUpX2Used )
        {
            transform.FindChild( "X2PowerBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
        }
        if( !mbPowerUpFreerollUsed )
        {
            transform.FindChild( "FreeRollPowerBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
        }
        if( !mbPowerUpFarkleUsed )
        {
            transform.FindChild( "FarklePowerBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
        }
        transform.FindChild( "CollectBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
        transform.FindChild( "OptionsBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
        Camera.main.GetComponent<RayCastSelect>().EnableInput();

        // Below the games-played threshold the banner is hidden. From the threshold onward the top
        // banner is shown every time the buttons are re-enabled.
        if( DataHandler.GetNoofTimesGamePlayed() < mGameManger._CountForAdsToComeonGamePlay )
            mGameManger.HideBannerAd();
        else
            mGameManger.ShowTopBannerAd();
    }
    public void DisableOptions()
    {
        transform.FindChild( "OptionsBtn" ).GetComponent<GUIItemButton>().setDisabled( true );
    }

    public void EnableOptions()
    {
        transform.FindChild( "OptionsBtn" ).GetComponent<GUIItemButton>().setDisabled( false );
    }

    //Showing pop ups..
    private void NotEnoughPowerUp()
    {
        // Only one info popup exists at a time. If one is already open, the press is absorbed
        // without locking the buttons again.
        if( mInfoObj == null )
        {
            mInfoObj = (GameObject)Instantiate( _pSubScreenManager );
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState( "NotEnoughPowerUp" );       
            DisableBtns();
        }
    }
    private void NotEnoughScore()
    {
        if( mInfoObj == null )
        {
            mInfoObj = (GameObject)Instantiate( _pSubScreenManager );
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetState( "NotEnoughScore" );
           
            DisableBtns();
        }
    }

    //round score animation..
    private void AnimateScore()
    {
        // Once round 10 or later is reached and the dice manager reports a farkle, no floating
        // score is shown. In every other case a popup is placed at x = 0.125, level with the
        // current round's score row.
        if (mDiceManager._RoundNo<10 || !mDiceManager._IsFarkle)
        {
            GameObject lScoreTextObj = (GameObject)Instantiate(_pScoreText);
            Transform lScoreObj = transform.FindChild("Score" + mDiceManager._RoundNo);
            lScoreTextObj.transform.position = new Vector3((0.125f), lScoreObj.position.y,3.0f);
            if (mbIsFarkled3times)
            {
                lScoreTextObj.transform.guiText.text = "-500";
                mbIsFarkled3times = false;
            }
            else
                lScoreTextObj.transform.guiText.text = "+" + mDiceManager.GetRoundScore();
            lScoreTextObj.transform.guiText.fontSize = 25;            
        }
    
    }

    //scale animations..
    private void AnimateTurnScore(GameObject ScoreObj)
    {
        // Any previous pulse is destroyed first, so only one animation holder exists at a time.
        // The new pulse scales the label to 2× over 0.1 s and back to 1× over 0.1 s, repeats
        // through CRepeat and then calls DestroyAnimObj on its own holder.
        if( mAnimationsObj != null )
        {
            Destroy( mAnimationsObj );
            mAnimationsObj = null;
        }
        mAnimationsObj = new GameObject();

        CScaleTo lScaleAction = mAnimationsObj.AddComponent<CScaleTo>();
        lScaleAction.actionWith( ScoreObj, new Vector2( 2.0f, 2.0f ), ( 0.1f ) );

        CScaleTo lScaleAction1 = mAnimationsObj.AddComponent<CScaleTo>();
        lScaleAction1.actionWith( ScoreObj, new Vector2( 1.0f, 1.0f ), ( 0.1f ) );

        CSequence lSeqAction = mAnimationsObj.AddComponent<CSequence>();
        lSeqAction.actionWithActions( new CAction[] { lScaleAction, lScaleAction1 } );

        CRepeat lRepeatAction = mAnimationsObj.AddComponent<CRepeat>();
        lRepeatAction.actionWithAction( lSeqAction, 0 );

        CCallFuncWithObj lCallBackAction = mAnimationsObj.AddComponent<CCallFuncWithObj>();
        lCallBackAction.actionWithCallBack( DestroyAnimObj, mAnimationsObj );

        CSequence lMainSeqAction = mAnimationsObj.AddComponent<CSequence>();
        lMainSeqAction.actionWithActions( new CAction[] { lRepeatAction, lCallBackAction} );
        lMainSeqAction.runAction();        
    }
    /// <summary>
    /// Used both as the animation's end callback and during teardown. The null check covers objects
    /// already destroyed by the other path.
    /// </summary>
    private void DestroyAnimObj( GameObject mAnimObj )
    {
        if( mAnimObj != null )
        {
            Destroy( mAnimObj );
            mAnimObj = null;
        }
    }
}
