/*
 * Runs a Farkle-style dice game of up to ten rounds. A shaker animation ends in a callback that
 * spawns the remaining dice, and each die then reports its face to UpdateValueinDice, which
 * decides whether the roll farkled. The player's picks go through Score and ReduceSocre, which
 * adjust the scores and revalidate. A shaker press either re-rolls the unpicked dice or shows a
 * warning, and CollectScore banks the round. The face counters miValue1..miValue6 and tempScore
 * first count rolled faces and then count selected faces, so they must be zeroed between those two
 * uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Orders dice objects by their DiceObject face value, lowest first, for SortDiceObjects.
/// </summary>
class Comparesion:IComparer<GameObject>
  {
   
    public int Compare(GameObject g1, GameObject g2 )
    {
        // Returns 1, -1 or 0 so that List.Sort puts the lower face ahead; equal faces keep no
        // defined order.
        if (g1.GetComponent<DiceObject>().GetDiceFaceValue() > g2.GetComponent<DiceObject>().GetDiceFaceValue())
            return 1;
        else  if (g1.GetComponent<DiceObject>().GetDiceFaceValue() < g2.GetComponent<DiceObject>().GetDiceFaceValue())
            return -1;
        return 0;
    }
}

public class DiceManager : MonoBehaviour {
    #region Externals
    private GameManager mGameManger;
    private TileManager mTileManager;
    private PlayAreaManager mPlayAreaManager;
    private AchivementsHandler mAchivementsManager;
    /// <summary>
    /// Prefab cloned once for each rolled die by the CreateDice coroutines.
    /// </summary>
    public GameObject _pDie;
    /// <summary>
    /// Prefab shown as a badge once every die of the current roll is selected.
    /// </summary>
    public GameObject _pFreeRoll;
    /// <summary>
    /// Prefab for the message popup opened by CallInfo.
    /// </summary>
    public GameObject _pInfo;
    #endregion Externals

    #region Local Data Members

  
    /// <summary>
    /// Holds the action components of the running shaker animation; it is destroyed when the
    /// animation finishes or a new one starts.
    /// </summary>
    GameObject mAnimationsObj;
    GameObject mFreeRoll;
    GameObject mInfo;
  
    


    /// <summary>
    /// Indexed by die slot: CreateDiceN fills slot N-1. ResetValues reallocates it with miDiceLeft
    /// slots.
    /// </summary>
    public GameObject[]      dieArray = new GameObject[6];
    /// <summary>
    /// Sorted face values: the rolled faces during the farkle check, then the selected faces during
    /// scoring. Pair and triple tests read it by position.
    /// </summary>
    public ArrayList         tempScore = new ArrayList();
	/// <summary>
	/// Selected dice kept sorted by face. Each die stores its own index here so ReduceSocre can
	/// remove it.
	/// </summary>
	public List<GameObject>  tempDiceObj = new List<GameObject>();

    /// <summary>
    /// Score of the current round; it is what CollectScore banks and what LoadNextRound clears.
    /// </summary>
    public int 		miScore		 = 0;
	/// <summary>
	/// Points gained by selections since the last shake; DestroyAnimObj zeroes it before each roll.
	/// </summary>
	public int		miTurnScore	 = 0;
	

    /// <summary>
    /// Number of face reports UpdateValueinDice waits for before judging the roll.
    /// </summary>
    public int      miNoOfDiceInThisTurn = 6;

    /// <summary>
    /// Counts re-rolls within a round and serves as the row index when selected dice are laid out;
    /// OnFreeRoll resets it to 0.
    /// </summary>
    public int      _TurnNo = 0;
	public int      _RoundNo = 1;

    public int      miDiceLeft = 0;
    public int      miCurrentDieCount = 0;
    public int      miSelectedDieCount = 0;
    public int      miTotalScore = 0;
    public int      miCount = 0;
    /// <summary>
    /// Consecutive farkles; reaching 3 costs 500 points in Farkled, and a successful CollectScore
    /// clears it.
    /// </summary>
    public int      miFarkleCount = 0;

    /// <summary>
    /// Per-face counters, reused for rolled faces and for selected faces.
    /// </summary>
    public int      miValue1 = 0;
    public int      miValue2 = 0; 
    public int      miValue3 = 0;
    public int      miValue4 = 0;
    public int      miValue5 = 0;
    public int      miValue6 = 0;
    public int      miTempCount = 0;

    string          msInfo = "Round 1";

    public bool     _IsFarkle= false;
    public bool     _IsStraight = false;
    public bool     _IsDoubles = false;
    public bool     _IsTripples = false;
    public bool     _IsValidSelection= false;
    public bool     mbIsfromRoll = false;
    public bool     _IsFreeRoll= false;
    public bool     mbPowerUpFarkle = false;
    /// <summary>
    /// While true, ShakerSelected ignores presses so a roll cannot start mid-shake.
    /// </summary>
    bool            mbShakerAnimating = false;
    /// <summary>
    /// Set once a roll has been judged as scoring; read through GetIsAllDiceRolled.
    /// </summary>
    bool            mbAlldiceRolled = false;
  
    public float    DiceRangeXmin = 250;
    public float    DiceRangeXmax = 500;
    public float    DiceRangeYmin = -1.5f;
    public float    DiceRangeYmax = -1.3f;
    /// <summary>
    /// Screen size relative to 1024x768. For example, a 2048x1536 screen gives 2.0 for both ratios,
    /// which scale dice spawn points and the free roll badge.
    /// </summary>
    float  mfWidthRatio = 1.0f;
	float  mfHeightRatio = 1.0f;
    
    public Texture2D _tShakerSelected;
    public Texture2D _tShakerNormal;
    public Texture2D _tFreeRoll;
    public GUIStyle _sSkipBtn;

    #endregion Local Data Members
    #region Init Data
    // Use this for initialization
    void  Start () {
        // Looks up collaborators by object name, so the GameManager and PlayArea(Clone) objects
        // must already exist when Start runs.
        mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
        mTileManager = GameObject.Find("PlayArea(Clone)").GetComponent<TileManager>();
        mPlayAreaManager = GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>();
        mAchivementsManager = transform.GetComponent<AchivementsHandler>();
        mfHeightRatio = (float)Screen.height / 768;
        mfWidthRatio = (float)Screen.width / 1024;
        {
            // Puts the round number back to 1 and shares it with DataHandler at scene start.
            _RoundNo = 1;
            DataHandler.SetRoundNo(_RoundNo);
        }
        
        OnStart();
    }

    
    #endregion Init Data

    #region Monobehaviour Callbacks
    void Update()
    {

    }
    #endregion Monobehaviour Callbacks

    #region Game Logic
    /// <summary>
    /// Prepares a six-die roll. ResetValues sizes dieArray from miDiceLeft, so miDiceLeft must be
    /// set first. The first shake comes after a 2.5 second delay.
    /// </summary>
    void OnStart()
    {
        _IsValidSelection = true;
        miDiceLeft = 6;
        ResetValues();
        StartCoroutine("StartDelay");
    }
    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(2.5f);
        ShakerAniamtion();
    }

    /// <summary>
    /// Builds and starts the shaker action chain: turn to 135, swing 165/135 twice, settle at 150,
    /// then call DestroyAnimObj, which performs the actual roll. Any previous chain is destroyed
    /// first so that two chains never drive the shaker at once.
    /// </summary>
    public void ShakerAniamtion()
    {
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }
        // Shows the shaker as selected and disables play area options until the roll has been
        // judged.
        transform.renderer.material.mainTexture = _tShakerSelected;
        mGameManger.PlayEffectSound("Shaker");
        mPlayAreaManager.DisableOptions();
        mbShakerAnimating = true;
        mbAlldiceRolled = false;
        mAnimationsObj = new GameObject();
        CRotateTo shakerPos = mAnimationsObj.AddComponent<CRotateTo>();
        shakerPos.actionWith(gameObject, new Vector3(270,  135, 0), 0.04f);
        CRotateTo shakerPos1 = mAnimationsObj.AddComponent<CRotateTo>();
        shakerPos1.actionWith(gameObject, new Vector3(270,  165, 0), 0.075f);
        CRotateTo shakerPos2 = mAnimationsObj.AddComponent<CRotateTo>();
        shakerPos2.actionWith(gameObject, new Vector3(270,  135, 0), 0.075f);
        CRotateTo shakerPos3 = mAnimationsObj.AddComponent<CRotateTo>();
        shakerPos3.actionWith(gameObject, new Vector3(270,  150, 0),0.04f);
        CSequence repeatRotation = mAnimationsObj.AddComponent<CSequence>(); 
        // Inner two-step swing that the repeat action below plays twice.
        repeatRotation.actionWithActions(new CAction[]{shakerPos1,shakerPos2} );

        CRepeat shakerPos4 = mAnimationsObj.AddComponent<CRepeat>();
        shakerPos4.actionWithAction(repeatRotation,2);

        CCallFuncWithObj cAction = mAnimationsObj.AddComponent<CCallFuncWithObj>();
        // The chain ends by handing its own host object to DestroyAnimObj, which both cleans it up
        // and triggers the roll.
        cAction.actionWithCallBack( new CCallFuncWithObj.CallBack(DestroyAnimObj), mAnimationsObj);
       
        CSequence sAnimations = mAnimationsObj.AddComponent<CSequence>(); 
       
        sAnimations.actionWithActions(new CAction[]{shakerPos,shakerPos4,shakerPos3,cAction});
        sAnimations.runAction();
        
        

    }

    /// <summary>
    /// End-of-shake callback. It restores the idle shaker texture, zeroes the turn score and rolls
    /// miDiceLeft dice. It then re-enables raycast input, which CollectScore and CallInfo may have
    /// disabled.
    /// </summary>
    void DestroyAnimObj(GameObject mAnimObj)
    {

        if (mAnimObj != null)
        {
            Destroy(mAnimObj);
            // Clears only the parameter; the mAnimationsObj field still refers to the destroyed
            // object.
            mAnimObj = null;
        }
        transform.renderer.material.mainTexture = _tShakerNormal;
        mbShakerAnimating = false;
        miTurnScore = 0;
        mPlayAreaManager.UpdateTurnScoreText(_TurnNo, miTurnScore);
        Roll(miDiceLeft);
        Camera.main.GetComponent<RayCastSelect>().EnableInput();
        mGameManger.PlayEffectSound("DiceRoll");
    }

    /// <summary>
    /// Lets other code stop a shake in progress before its roll callback fires.
    /// </summary>
    public void DestroyAnimationObj()
    {
        if (mAnimationsObj != null)
        {
            Destroy(mAnimationsObj);
            mAnimationsObj = null;
        }
     
    }


    /// <summary>
    /// Starts the first Count dice coroutines. For example, Count 4 spawns dice 1 to 4, Count 0
    /// spawns none, and any Count above 6 behaves like 6.
    /// </summary>
    void Roll(int Count)
    {
        if (Count > 0)
        {
            StartCoroutine("CreateDice1");

            if (Count > 1)
            {
                StartCoroutine("CreateDice2");

                if (Count > 2)
                {
                    StartCoroutine("CreateDice3");

                    if (Count > 3)
                    {
                        StartCoroutine("CreateDice4");

                        if (Count > 4)
                        {
                            StartCoroutine("CreateDice5");

                            if (Count > 5)
                            {
                                StartCoroutine("CreateDice6");
                            }
                        }
                    }
                }    
            }
       }

    }
    void OnGUI()
    {
       
    }
    /// <summary>
    /// Re-roll request. It is accepted only with dice left, no pending farkle and no shake running.
    /// mbIsfromRoll tells the validation result to re-roll on success or to warn on failure.
    /// </summary>
    public void ShakerSelected()
    {
        if ((miDiceLeft > 0) &&(!_IsFarkle) && (!mbShakerAnimating) )
        {
            mbIsfromRoll = true;
            CheckForValidSelection();
        }
    }
    public void CollectScore()
    {
        // Banking needs at least 300 round points and no pending farkle, and works only through
        // round 10.
        if ((miScore >= 300) && (!_IsFarkle) && (_RoundNo <= 10))
        {
            Camera.main.GetComponent<RayCastSelect>().DisableInput();
            miTotalScore += miScore;
            mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
            miFarkleCount = 0;
            LoadNextRound();
            mGameManger.PlayEffectSound("Collect");
        }
    }
    /// <summary>
    /// Checks that every selected die contributes to a scoring combination, using the per-face
    /// counts of the selection. With 1 and 3 selected, miValue1 is 1 and miValue5 is 0, so the
    /// two-dice test fails and the pick is invalid; 1, 1, 5 passes the three-dice test. A farkle
    /// power-up skips every check.
    /// </summary>
    public void CheckForValidSelection()
    {
        if (mbPowerUpFarkle)
        {
            OnValidSelection();
        }
        else
        {
            if (miSelectedDieCount == 6)//wherein 6 dice were selected
            {
                // Three pairs, two triples or a straight, all flagged by Score, make a full
                // six-die pick valid.
                if (_IsDoubles || _IsStraight || _IsTripples)
                {
                    OnValidSelection();
                }
                else if (miValue1 > 5 || miValue2 > 5 || miValue3 > 5 || miValue4 > 5 || miValue5 > 5 || miValue6 > 5)
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 4 || miValue3 > 4 || miValue4 > 4 || miValue6 > 4) && (miValue1 == 1 || miValue5 == 1))
                {
                    OnValidSelection();
                }
                else if ((miValue1 > 3 && miValue5 > 0) || (miValue1 > 0 && miValue5 > 3))
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue6 > 3) && (miValue1 > 1 || miValue5 > 1 || (miValue1 == 1 && miValue5 == 1)))
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && ((miValue1 > 1 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 1)))
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 5)//wherein 5 dice were selected
            {
                if (miValue1 > 4 || miValue2 > 4 || miValue3 > 4 || miValue4 > 4 || miValue5 > 4 || miValue6 > 4)
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue6 > 3) && (miValue1 == 1 || miValue5 == 1))
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && ((miValue1 > 1) || (miValue5 > 1) || (miValue1 == 1 && miValue5 == 1)))
                {
                    OnValidSelection();
                }
                else if ((miValue1 > 3 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 3))
                {
                    OnValidSelection();
                }
                else if ((miValue1 > 2 && miValue5 > 1) || (miValue1 > 1 && miValue5 > 2))
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 4)//wherein 4 dice is selected
            {
                if (miValue1 > 3 || miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue5 > 3 || miValue6 > 3)
                {
                    OnValidSelection();
                }
                else if ((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && (miValue1 == 1 || miValue5 == 1))
                {
                    OnValidSelection();
                }
                else if ((miValue1 > 2 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 2) || (miValue1 > 1 && miValue5 > 1))
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 3)//wherein 3 dice are selected
            {
                if (miValue1 > 2 || miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue5 > 2 || miValue6 > 2)
                {
                    OnValidSelection();
                }
                else if ((miValue1 > 1 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 1))
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 2)//wherein 2 dice are selected
            {
                if ((miValue1 > 1) || (miValue5 > 1) || (miValue1 == 1 && miValue5 == 1))
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 1)//wherein 1 dice is selected
            {
                if (miValue1 == 1 || miValue5 == 1)
                {
                    OnValidSelection();
                }
                else
                {
                    OnInValidSelection();
                }
            }
            else if (miSelectedDieCount == 0)
            {
                // With nothing selected, the player gets a warning popup but the selection is
                // neither accepted nor rejected.
                if (!_IsFarkle)
                {
                    CallInfo("NoneSelected");
                    mGameManger.PlayEffectSound("Warning");
                }
            }
        }
    }
    /// <summary>
    /// Acts on a valid selection. When triggered by the shaker, it keeps the selected dice,
    /// destroys the rest and re-rolls that many. When triggered by a pick, it only shows the free
    /// roll badge once every die is selected.
    /// </summary>
    public void OnValidSelection()
    {
        if (mbIsfromRoll)
        {
            miDiceLeft = 0;
            // Advancing the turn moves the next selections onto a new layout row.
            _TurnNo++;
            // Counts and removes unselected dice; their number becomes the size of the next roll.
            for (int i = dieArray.Length; i > 0; i--)
            {
                if (dieArray[i - 1].GetComponent<DiceObject>()._bIsSelected == false)
                {
                    miDiceLeft++;
                    Destroy(dieArray[i - 1]);
                }
            }
            // All dice kept: a fresh six-die roll replaces the usual re-roll.
            if (miDiceLeft == 0)
            {
                Camera.main.GetComponent<RayCastSelect>().DisableInput();
                DestroyFreeRoll();
                OnFreeRoll();
            }
            else
            {
                // ResetValues freezes the kept dice and resizes dieArray for the smaller roll
                // before the shake starts.
                ResetValues();
                ShakerAniamtion();
            }
        }
        else
        {
            if (_IsValidSelection == true)
            {
                miCount = 0;
                for (int i = dieArray.Length; i > 0; i--)
                {
                    if (dieArray[i - 1].GetComponent<DiceObject>()._bIsSelected == false)
                    {
                        miCount++;
                    }
                }
                // The _IsFreeRoll check keeps a second badge from being created while one is
                // shown.
                if ((miCount == 0) && (_IsFreeRoll == false))
                {
                    _IsFreeRoll = true;
					mFreeRoll = (GameObject)Instantiate(_pFreeRoll);
					mFreeRoll.renderer.material.mainTexture = _tFreeRoll; 
					// The badge position and its x/y scale follow the screen ratios, so its
					// placement tracks resolution.
					mFreeRoll.transform.position = new Vector3(3 * mfWidthRatio,1,-1 * mfHeightRatio);
					mFreeRoll.transform.localScale = new Vector3(mFreeRoll.transform.localScale.x *  mfHeightRatio, mFreeRoll.transform.localScale.y*  mfHeightRatio, mFreeRoll.transform.localScale.z);
                  
                    mGameManger.PlayEffectSound("FreeRoll");

                }
            }
        }
        
        
    }
    /// <summary>
    /// Warns only for shaker-triggered checks; checks made while picking dice stay silent.
    /// </summary>
    public void OnInValidSelection()
    {
        if (mbIsfromRoll)
        {
            msInfo = "Not A Valid Selection";
            InfoOnInvalidSelection();
        }
      
    }
    void InfoOnInvalidSelection()
    {
        CallInfo("NotValid");
        mGameManger.PlayEffectSound("Warning");
    }
    
    /// <summary>
    /// Starts over with six dice at turn 0. It removes every object tagged Dice, including dice
    /// kept from earlier turns, then shakes after 0.75 seconds.
    /// </summary>
    public void OnFreeRoll()
    {
       

        miDiceLeft = 6;
        _TurnNo = 0;
        //Destroy all the dice objects in the scene
        GameObject[] dice= GameObject.FindGameObjectsWithTag("Dice");
        foreach (Object diceObj in dice)
            Destroy(diceObj);

        mPlayAreaManager.NullTurnScoreText();
        ResetValues();
        StartCoroutine("RoundDelay");
    }
    /// <summary>
    /// Zeroes the face counters again just before the shake.
    /// </summary>
    IEnumerator RoundDelay()
    {
        yield return new WaitForSeconds(0.75f);
        miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
        ShakerAniamtion();
    }
    /// <summary>
    /// Moves to the next round while the round number is below 10, clearing the round and turn
    /// scores and rolling six fresh dice. At round 10 it only refreshes the total, and no new roll
    /// starts.
    /// </summary>
    public void LoadNextRound()
    {
        if (_RoundNo < 10)
        {
            _RoundNo++;
            DataHandler.SetRoundNo(_RoundNo);
            //Update round control
            miScore = 0;
            miTurnScore = 0;
         
            mPlayAreaManager.UpdateScoreText(_RoundNo, miScore);
            OnFreeRoll();
          
        }
        else if (_RoundNo >= 10)
        {
            mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
        }
       
    }
    #endregion Game Logic
    #region Dice manager Logic

    /// <summary>
    /// Each coroutines Create one dice object in diferent ocation.
    /// </summary>
 
    IEnumerator CreateDice1()
    {
        // A zero wait still defers creation to a later frame instead of running it inside Roll.
        yield return new WaitForSeconds(0.0f);
        dieArray[0]= (GameObject)Instantiate(_pDie, new Vector3( (Screen.width/275f),(_pDie.transform.position.y + 0.2f)*mfHeightRatio,(-0.9f* mfHeightRatio)),
                        _pDie.transform.rotation);                                      
        dieArray[0].rigidbody.velocity = new Vector3(-1, 0, 3);
    }
    IEnumerator CreateDice2()
    {
        yield return new WaitForSeconds(0.0f);
        dieArray[1] = (GameObject)Instantiate(_pDie, new Vector3((Screen.width / 425f ), (_pDie.transform.position.y + 0.2f) * mfHeightRatio, (-1.3f * mfHeightRatio)),
                                     _pDie.transform.rotation);                                    
        dieArray[1].rigidbody.velocity = new Vector3(-2, 0, 3);
    }
    IEnumerator CreateDice3()
    {
        // Dice 3 to 6 start a little later than dice 1 and 2, staggering the pairs.
        yield return new WaitForSeconds(0.01f);
        dieArray[2] = (GameObject)Instantiate(_pDie, new Vector3( (Screen.width/275f), (_pDie.transform.position.y+1.0f) *mfHeightRatio, (-0.9f* mfHeightRatio)),
                                        _pDie.transform.rotation);            
        dieArray[2].rigidbody.velocity = new Vector3(-1,0, 4.5f);
    }
    IEnumerator CreateDice4()
    {
        yield return new WaitForSeconds(0.01f);
        dieArray[3] = (GameObject)Instantiate(_pDie,new Vector3( (Screen.width/425f ), (_pDie.transform.position.y+1.0f)*mfHeightRatio, (-1.3f* mfHeightRatio)),
                                        _pDie.transform.rotation);                                 
        dieArray[3].rigidbody.velocity = new Vector3(-2, 0, 4.5f);
    }
    IEnumerator CreateDice5()
    {
        yield return new WaitForSeconds(0.02f);
        dieArray[4] = (GameObject)Instantiate(_pDie,  new Vector3((Screen.width/275f), (_pDie.transform.position.y + 1.8f)*mfHeightRatio, (-0.9f* mfHeightRatio)),
                                        _pDie.transform.rotation);                                 
        dieArray[4].rigidbody.velocity = new Vector3(-1, 0, 7);
    }
    IEnumerator CreateDice6()
    {
        yield return new WaitForSeconds(0.02f);
        dieArray[5] = (GameObject)Instantiate(_pDie, new Vector3((Screen.width/425f), (_pDie.transform.position.y + 1.8f)*mfHeightRatio, (-1.3f* mfHeightRatio) ),
                                        _pDie.transform.rotation);                                 
        dieArray[5].rigidbody.velocity = new Vector3(-2, 0, 7);
    }
 
    /// <summary>
    /// Called once per settled die with its face. When the expected number of faces has arrived,
    /// the roll counts as scoring if it has any 1 or 5, or three of another face. For six dice,
    /// three distinct pairs also count. For example, 2,2,3,3,6,6 scores, while a four-die 2,2,3,3
    /// farkles.
    /// </summary>
    public void UpdateValueinDice(int DiceFaceValue)
    {
        miCurrentDieCount++;
        tempScore.Add(DiceFaceValue);
        // Kept sorted so the pair test can compare neighbours: sorted pairs sit at positions 0-1,
        // 2-3 and 4-5.
        tempScore.Sort();
        if (DiceFaceValue == 1)
            miValue1++;
        if (DiceFaceValue == 2)
            miValue2++;
        if (DiceFaceValue == 3)
            miValue3++;
        if (DiceFaceValue == 4)
            miValue4++;
        if (DiceFaceValue == 5)
            miValue5++;
        if (DiceFaceValue == 6)
            miValue6++;
        if (miCurrentDieCount >= miNoOfDiceInThisTurn)
        {
            if (miValue1 > 0 || miValue5 > 0)//returns true if single one or single five
                NotFarkled();
            else  if (miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2)//Three 2s or 3s or 4s or 6s
                NotFarkled();
            else if (miCurrentDieCount > 5)//Six Dice rolled and none of the rule above is full filled.
            {
                // Pairs must differ, so three equal pairs do not pass this test.
                if ((int)tempScore[0] == (int)tempScore[1] && (int)tempScore[2] == (int)tempScore[3] && (int)tempScore[4] == (int)tempScore[5]
                    && (int)tempScore[0] != (int)tempScore[2] && (int)tempScore[0] != (int)tempScore[4] && (int)tempScore[2] != (int)tempScore[4])
                    //if there are three distinct pairs
                    NotFarkled();
                else
                    onFarkleCondition();
                    
            }
            else
               onFarkleCondition();
        }
    }
    /// <summary>
    /// Marks the farkle, shows its popup and schedules the penalty after 5 seconds. Skip or a
    /// farkle power-up can end or cancel that wait first.
    /// </summary>
    private void onFarkleCondition()
    {
        _IsFarkle = true;
        miFarkleCount++;
        onFarkle();
        StartCoroutine("FarkleDelay");
    }
    IEnumerator FarkleDelay()
    {
        yield return new WaitForSeconds(5);
        // Rechecks the flag because a farkle power-up may have cleared it during the wait.
        if (_IsFarkle)
        {
            Farkled();
            if (mInfo != null)
            {
                mInfo.GetComponent<ScreenManager>().closeScreenManager();
                mGameManger.PlayShutterSound();
            }
        }
    }
    /// <summary>
    /// Ends the farkle wait early and applies the farkle at once.
    /// </summary>
    public void onSkipBtnPress()
    {
        StopCoroutine("FarkleDelay");
        Farkled();
    }
    void onFarkle()
    {
        CallInfo("Farkled");
        mGameManger.PlayEffectSound("Farkle");
        return;
    }
    /// <summary>
    /// Applies a farkle: the unbanked round score is lost because LoadNextRound clears it. On the
    /// third consecutive farkle it also takes 500 from the total, which can go negative.
    /// </summary>
    public void Farkled()
    {
        if (miFarkleCount >= 3)//three consecutive farkles
        {
            miTotalScore -= 500;
            mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
            miFarkleCount = 0;
        }
        mPlayAreaManager.UpdateScoreText(_RoundNo);
        LoadNextRound();
    }
    /// <summary>
    /// Accepts a scoring roll. Achievements see the rolled face counts before they are zeroed. The
    /// zeroing matters because Score reuses the same counters for the dice the player picks.
    /// </summary>
    void NotFarkled()
    {
        mAchivementsManager.CheckForAchivements(miValue1, miValue2, miValue3, miValue4, miValue5, miValue6);
        
        _IsFarkle = false;
        miCurrentDieCount = 0;
        tempScore.Clear();

        miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
        mbAlldiceRolled = true;
        mPlayAreaManager.EnableOptions();
    }

    /// <summary>
    /// Clears per-roll state. Must run after miDiceLeft is set, since dieArray size and the
    /// expected face count both come from it.
    /// </summary>
    void ResetValues()
    {
        miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
        _IsFarkle = mbPowerUpFarkle= false;
        _IsFreeRoll = mbIsfromRoll= false;
        miCurrentDieCount = 0;
        miSelectedDieCount = 0;
        miTurnScore = 0;
        dieArray = new GameObject[miDiceLeft];
        miNoOfDiceInThisTurn = miDiceLeft;
        _IsDoubles = _IsStraight = _IsTripples = false;

		// Dice kept from the last selection become static and leave tempDiceObj, so the next
		// selection is scored and laid out on its own.
		foreach(GameObject pObj in tempDiceObj)
		{
			pObj.GetComponent<DiceObject>().SetAsStaticObj();
		}

        tempDiceObj.Clear();
        tempScore.Clear();
    }
    /// <summary>
    /// Adds a picked die to the selection. It scores it incrementally, updates the score texts,
    /// revalidates silently and relays out the selection. Picks are ignored while a farkle is
    /// pending.
    /// </summary>
    public void Score(int DiceFaceValue, GameObject pObj)
    {
        if (_IsValidSelection == false)
        {
            _IsValidSelection = true;
        }

        if (_IsFarkle == false)
        {
            miSelectedDieCount++;
            tempScore.Add(DiceFaceValue);
            tempScore.Sort();
			tempDiceObj.Add(pObj);
            //Score calculation.
            //========================== Single ================================
            if (DiceFaceValue == 1)
            {
                miValue1++;
                if (miValue1 >= 3)
                {
                    if (miValue1 == 3)
                    {
                        miScore-=200;
						miTurnScore -=200;
                    }
                    miScore += 1000;
					miTurnScore+=1000;
                    PlayComboMusic();
                }
                else
                {
                    miScore += 100;
					miTurnScore += 100;
                }
            }
            // Faces 2, 3, 4 and 6 score nothing alone. The third one adds 100 times the face, and
            // each further one adds the same again.
            if (DiceFaceValue == 2)
            {
                miValue2++;
                if (miValue2 >= 3)
                {
                    miScore += 200;
					miTurnScore += 200;
                    PlayComboMusic();
                }
            }
            if (DiceFaceValue == 3)
            {
                miValue3++;
                if (miValue3 >= 3)
                {
                    miScore += 300;
					miTurnScore += 300;
                    PlayComboMusic();
                }
            }
            if (DiceFaceValue == 4)
            {
                miValue4++;
                if (miValue4 >= 3)
                {
                    miScore += 400;
					miTurnScore += 400;
                    PlayComboMusic();
                }
            }
            if (DiceFaceValue == 5)
            {
                miValue5++;
                if (miValue5 >= 3)
                {
                    if (miValue5 == 3)
                    {
                        miScore-=100;
						miTurnScore -=100;
                    }
                    miScore += 500;
					miTurnScore += 500;
                    PlayComboMusic();
                }
                else
                {
                    miScore += 50;
					miTurnScore += 50;
                }
            }
            if (DiceFaceValue == 6)
            {
                miValue6++;
                if (miValue6 >= 3)
                {
                    miScore += 600;
					miTurnScore += 600;
                    PlayComboMusic();
                }
            }
            //================================ Double,Tripple & Straight =============================
            if (miSelectedDieCount == 6)
            {
                // A straight first removes the 150 already counted for its 1 and 5, so the six
                // dice total exactly 1500.
                if (miValue1 == 1 && miValue2 == 1 && miValue3 == 1 &&
                     miValue4 == 1 && miValue5 == 1 && miValue6 == 1 && _IsStraight == false)
                {
                    miScore -= 150;
					miTurnScore-=150;
                    miScore += 1500;
					miTurnScore+=1500;
                    _IsStraight = true;
                }
                else
                {
                    // Three distinct pairs are worth 750 in place of any single points. With
                    // 1,1,3,3,5,5, the 200 and 100 from the singles are taken back, leaving 750.
                    if ((int)tempScore[0] == (int)tempScore[1] && (int)tempScore[2] == (int)tempScore[3] && (int)tempScore[4] == (int)tempScore[5] && 
                         _IsDoubles == false && (int)tempScore[0] != (int)tempScore[2] && (int)tempScore[0] != (int)tempScore[4] && (int)tempScore[2] != (int)tempScore[4])
                    {
                        if (miValue1 > 0)
                        {
                            miScore -= 200;
							miTurnScore -=200;
                        }
                        if (miValue5 > 0)
                        {
                            miScore -= 100;
							miTurnScore-=100;
                        }
                        miScore += 750;
						miTurnScore += 750;
                        _IsDoubles = true;
                    }
                    // Two triples only raise a flag for CheckForValidSelection; their points come
                    // from the per-face rules above.
                    if (_IsDoubles == false && _IsTripples == false &&
                    (int)tempScore[0] == (int)tempScore[1] && (int)tempScore[0] == (int)tempScore[2]
                    && (int)tempScore[1] == (int)tempScore[2]
                    &&
                    (int)tempScore[3] == (int)tempScore[4] && (int)tempScore[3] == (int)tempScore[5]
                    && (int)tempScore[4] == (int)tempScore[5])
                    {
                        _IsTripples = true;
                    }
                } 
            }
        
            mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
			mPlayAreaManager.UpdateTurnScoreText(_TurnNo,miTurnScore);
            // Clearing mbIsfromRoll makes the following check show only the free roll badge and
            // never re-roll or warn.
            mbIsfromRoll = false;
            CheckForValidSelection();
            SortDiceObjects();
        
        
        }


    }
    /// <summary>
    /// Undoes Score for a die being unpicked; it must run before miSelectedDieCount is decremented
    /// at its end. Leaving three 1s subtracts 800, turning 1000 into the 200 of two singles;
    /// leaving a larger set subtracts 1000.
    /// </summary>
    public void ReduceSocre(int DiceFaceValue, GameObject pObj)
    {
        if (DiceFaceValue == 1)
        {
            if (miValue1 >= 3)
            {
                if (miValue1 == 3)
                {
                    miScore -= 800;
					miTurnScore -= 800;
                }
                else
                {
                    miScore -= 1000;
					miTurnScore -= 1000;
                }
                PlayComboMusic();
            }
            else
            {
                miScore -= 100;
				miTurnScore -= 100;
            }
            // The guard keeps the counter from going below zero.
            if(miValue1>0)
                miValue1--;
        }
        if (DiceFaceValue == 2)
        {
            if (miValue2 >= 3)
            {
                miScore -= 200;
				miTurnScore -= 200;
                PlayComboMusic();
            }
            miValue2--;
        }
        if (DiceFaceValue == 3)
        {
            if (miValue3 >= 3 )
            {
                miScore -= 300;
				miTurnScore -= 300;
                PlayComboMusic();
            }
            miValue3--;
        }
        if (DiceFaceValue == 4)
        {
            if (miValue4 >= 3 )
            {
                miScore -= 400;
				miTurnScore -= 400;
                PlayComboMusic();
            }
            miValue4--;
        }
        if (DiceFaceValue == 5)
        {
            if (miValue5 >=3 )
            {
                if (miValue5 == 3)
                {
                    miScore -= 400;
					miTurnScore -= 400;
                }
                else
                {
                    miScore -= 500;
					miTurnScore -= 500;
                }
                PlayComboMusic();
            }
            else
            {
                miScore -= 50;
				miTurnScore -= 50;
                
            }
            if(miValue5>0)
                miValue5--;
        }
        if (DiceFaceValue == 6)
        {
            if (miValue6 >= 3)
            {
                miScore -= 600;
				miTurnScore -= 600;
                PlayComboMusic();
            }

            miValue6--;
        }
        //============================= Double,Tripple & Straight ================
        if (miSelectedDieCount == 6)
        {
            // Breaking a straight takes off 1350; the face branch above has already removed any
            // single value. For example, removing a 3 from 1500 leaves 150, the remaining 1 and 5,
            // and removing the 1 leaves 50.
            if (_IsStraight)
            {
                miScore -= 1350;
				miTurnScore-=1350;
                _IsStraight = false;
            }
            else if (_IsDoubles)
            {

                _IsDoubles = false;
                miScore -= 750;
				miTurnScore -=750;
                if (miValue1 > 0)
                {
                    miScore += 200;
					miTurnScore +=200;
                }
                if (miValue5 > 0)
                {
                    miScore += 100;
					miTurnScore +=100;
                }
            }
            if (_IsTripples )
            {
                _IsTripples = false;
            }
        }
        // The selection is no longer complete, so any free roll badge is removed.
        if (_IsFreeRoll)
        {
            DestroyFreeRoll();
        }
   
        tempScore.Sort();
        // BinarySearch relies on the sort just done and finds an entry equal to the removed face.
        int index = tempScore.BinarySearch(DiceFaceValue);
        tempScore.RemoveAt(index);
		// Removes the die by the index SortDiceObjects stored on it; the sort that follows
		// renumbers the remaining dice.
		tempDiceObj.RemoveAt(pObj.GetComponent<DiceObject>().GetPosOfObjInList());
		
		mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
		mPlayAreaManager.UpdateTurnScoreText(_TurnNo,miTurnScore);
		
		SortDiceObjects();
        miSelectedDieCount--;
    }
    /// <summary>
    /// Removes the badge and clears _IsFreeRoll so it can be shown again; does nothing if no badge
    /// exists.
    /// </summary>
    public void DestroyFreeRoll()
    {
        if (_IsFreeRoll && mFreeRoll != null)
        {
            Destroy(mFreeRoll);
            mFreeRoll = null;
            _IsFreeRoll = false;
        }
            
    }
    /// <summary>
    /// Number of dice currently selected.
    /// </summary>
    public int GetRowCount()
    {
        return miSelectedDieCount;
    }

    public int GetTurnCount()
    {
        return _TurnNo;
    }
    public int GetRoundScore()
    {
        return miScore;
    }
    public bool GetIsAllDiceRolled()
    {
        return mbAlldiceRolled;
    }

	/// <summary>
	/// Places each selected die, in list order, on the tile for column index and row _TurnNo. Tile
	/// coordinates are divided by 100, and the height is fixed at 0.05.
	/// </summary>
	public void ArrangeInOrder()
	{
		int index = 0;
		foreach(GameObject obj in tempDiceObj)
		{
			Vector3 tempVector = mTileManager.GetPosWRTIndex(new Vector2(index , _TurnNo)); 
		   obj.transform.position = new Vector3(tempVector.x/100, 0.05f, tempVector.z/100);	
		   index++;	
		}

	}

	/// <summary>
	/// Sorts the selection by face and stores each die's new index for ReduceSocre, then lays the
	/// dice out again.
	/// </summary>
	public void SortDiceObjects()
	{
		int index = 0;
        Comparesion comparer = new Comparesion();
        tempDiceObj.Sort(comparer);

		foreach (GameObject obj in tempDiceObj)
		{
			obj.GetComponent<DiceObject>().SetPosOfObjInList(index);
			index++;
		}
		
		ArrangeInOrder();

	}

    #endregion Dice Manager Logic
    #region Powerup Logic
    /// <summary>
    /// Doubles the round score only; the turn score is left as it was.
    /// </summary>
    public void PowerUpx2()
	{
        miScore += miScore;
		mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
	}
	/// <summary>
	/// Grants an immediate six-die roll, which also resets the turn count and discards the kept
	/// dice.
	/// </summary>
	public void PowerUpFreeRoll()
	{
        OnFreeRoll();
	}
	/// <summary>
	/// Cancels a pending farkle: it stops the penalty wait, closes the popup and takes back one
	/// farkle count. The turn count goes back by one. mbPowerUpFarkle makes the next validation
	/// accept any selection until ResetValues clears it.
	/// </summary>
	public void PowerUpFarkle()
	{
        _IsFarkle = false;
        mbPowerUpFarkle = true;
        _TurnNo--;
        StopCoroutine("FarkleDelay");
        if (mInfo != null)
        {
            mInfo.GetComponent<ScreenManager>().closeScreenManager();
            mGameManger.PlayShutterSound();
        }
        if (miFarkleCount > 0)
        {
            miFarkleCount--;
           
        }
	}
    #endregion Powerup Logic
    #region Misc Logic
    /// <summary>
    /// Opens the message popup in the given state and blocks raycast input. Only one popup exists
    /// at a time, so a message sent while one is open is dropped.
    /// </summary>
    void CallInfo(string sInfo)
    {
        if (mInfo == null)
        {
            mInfo = (GameObject)Instantiate(_pInfo);
            mInfo.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<InfoScreen>().SetState(sInfo);
            Camera.main.GetComponent<RayCastSelect>().DisableInput();
            mGameManger.PlayShutterSound();
        }
    }
    /// <summary>
    /// Sound played whenever a three-or-more combination is formed or broken.
    /// </summary>
    void PlayComboMusic()
    {
        mGameManger.PlayEffectSound("Combo");
    }
 
    #endregion Misc logic
}
