/*
 * Runs a bet-mode dice game: it rolls up to six physics dice, checks for a farkle once every die
 * has reported its face, scores the dice the player picks, and moves through ten rounds. Control
 * runs from ShakerAniamtion through an action chain whose last callback rolls the dice.
 * UpdateValueinDice then tallies faces until all dice have landed, after which Score and
 * ReduceSocre adjust points as dice are picked or unpicked, and ShakerSelected or CollectScore
 * ends a turn or round. The counters miValue1 to miValue6 and tempScore first count rolled faces,
 * are cleared by NotFarkled, and then count only selected dice. ResetValues must run before each
 * roll because it resizes dieArray to the number of dice about to spawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BetDiceManager : MonoBehaviour {
	private GameManager mGameManger;
	private TileManager mTileManager;
	private BetPlayAreaManager mPlayAreaManager;
	private AchivementsHandler mAchivementsManager;
	
	public 	GameObject	_pDie;
	public 	GameObject	_pFreeRoll;
	public 	GameObject	_pInfo;

	private	GameObject	mAnimationsObj;
	private	GameObject	mFreeRoll;
	private GameObject	mInfo;
	
	/// <summary>
	/// Points picked so far in this round; CollectScore needs at least 300 here to bank them into
	/// miTotalScore.
	/// </summary>
	public int miScore;
	public int miTurnScore;
	/// <summary>
	/// Dice still to roll in this turn; it is set back to 6 by OnFreeRoll and recounted by
	/// OnValidSelection from the unselected dice.
	/// </summary>
	public int miDiceLeft;
	public int miCurrentDieCount;
	public int miSelectedDieCount;
	public int miTotalScore;
	public int miCount;
	public int miFarkleCount;
	/// <summary>
	/// Count of each face value, one counter per face from 1 to 6. They hold rolled faces until the
	/// farkle check passes, then selected faces only.
	/// </summary>
	public int miValue1,miValue2,miValue3,miValue4,miValue5,miValue6;

	public int miTempCount;
	/// <summary>
	/// Number of UpdateValueinDice calls to wait for before the farkle check; ResetValues copies
	/// miDiceLeft into it.
	/// </summary>
	public int miNoOfDiceInThisTurn = 6;
	public int _TurnNo 	= 0;
	public int _RoundNo = 1;
	
	public bool _IsFarkle;
	public bool _IsStraight; 
	public bool _IsDoubles;
	public bool _IsTripples;
	public bool _IsValidSelection;
	public bool mbIsfromRoll;
	public bool _IsFreeRoll;
	public bool mbPowerUpFarkle;

	public float DiceRangeXmin = 250; 
	public float DiceRangeXmax = 500; 
	public float DiceRangeYmin = -1.5f; 
	public float DiceRangeYmax = -1.3f;

	private bool mbShakerAnimating;
	private bool mbAlldiceRolled;

	public GameObject[] 	dieArray = new GameObject[6];
	/// <summary>
	/// Face values, kept sorted ascending so that the pair tests can compare neighbours by index.
	/// </summary>
	public ArrayList 		tempScore = new ArrayList();
	/// <summary>
	/// Selected dice in face order; each die's index is stored on the die by SortDiceObjects and
	/// read back by ReduceSocre.
	/// </summary>
	public List <GameObject> tempDiceObj = new List <GameObject>();

	public Texture2D _tShakerSelected;
	public Texture2D _tShakerNormal;
	public Texture2D _tFreeRoll;
	
	public GUIStyle _sSkipBtn;
	
	private float mfWidthRatio =1.0f;
	private float mfHeightRatio =1.0f;
	
	void Start () {
		mGameManger = GameObject.Find("GameManager").GetComponent<GameManager>();
		mTileManager = GameObject.Find("PlayAreaBet(Clone)").GetComponent<TileManager>();
		mPlayAreaManager = GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>();
		mAchivementsManager = transform.GetComponent<AchivementsHandler>();

		// Scale factors against a 1024x768 layout; on a 2048x1536 screen both come out as 2.0,
		// which doubles the spawn offsets and Free Roll sizes.
		mfHeightRatio = Screen.height/768.0f;
		mfWidthRatio = Screen.width/1024.0f;
		
		_RoundNo = 1;
		DataHandler.SetRoundNo(_RoundNo);
		OnStart();
	}
	
	void Update () {
	}
	
	void OnStart() {
		_IsValidSelection = true;
		miDiceLeft = 6;
		ResetValues();
		// The three-second wait gives the scene time to settle before the first shake and roll.
		StartCoroutine("StartDelay");
	}
	
	IEnumerator StartDelay() {
		yield return new WaitForSeconds(3);
		ShakerAniamtion();
	}
	
	/// <summary>
	/// Destroys any running shaker animation before it starts a new one. It then disables the
	/// play-area options and chains a tilt, two repeats of a back-and-forth swing, and a final
	/// tilt, ending with DestroyAnimObj, which rolls the dice.
	/// </summary>
	public void ShakerAniamtion() {
		if(mAnimationsObj != null) {
			Destroy(mAnimationsObj);
			mAnimationsObj = null;
		}
		// Blocks ShakerSelected until DestroyAnimObj clears this flag.
		mbShakerAnimating = true;
		mbAlldiceRolled = false;
		
		mPlayAreaManager.DisableOptions();
		
		mAnimationsObj = new GameObject();
		transform.renderer.material.mainTexture = _tShakerSelected;
		
		CRotateTo cRotateAction1 = mAnimationsObj.AddComponent<CRotateTo>();
		cRotateAction1.actionWith(gameObject,new Vector3(270,135,0),0.04f);
		
		CRotateTo cRotateAction2 = mAnimationsObj.AddComponent<CRotateTo>();
		cRotateAction2.actionWith(gameObject,new Vector3(270,165,0),0.075f);
		
		CRotateTo cRotateAction3 = mAnimationsObj.AddComponent<CRotateTo>();
		cRotateAction3.actionWith(gameObject,new Vector3(270,135,0),0.075f);
		
		CRotateTo cRotateAction4 = mAnimationsObj.AddComponent<CRotateTo>();
		cRotateAction4.actionWith(gameObject,new Vector3(270,150,0),0.04f);
		
		CSequence cSequenceAction = mAnimationsObj.AddComponent<CSequence>();
		cSequenceAction.actionWithActions(cRotateAction2,cRotateAction3);

		CRepeat cRepeateAction = mAnimationsObj.AddComponent<CRepeat>();
		cRepeateAction.actionWithAction(cSequenceAction,2);
		
		CCallFuncWithObj cCallFunc = mAnimationsObj.AddComponent<CCallFuncWithObj>();
		cCallFunc.actionWithCallBack(DestroyAnimObj,mAnimationsObj);
		
		CSequence cSequenceAction2 = mAnimationsObj.AddComponent<CSequence>();
		cSequenceAction2.actionWithActions(cRotateAction1,cRepeateAction,cRotateAction4,cCallFunc);
		cSequenceAction2.runAction();
		
		mGameManger.PlayEffectSound("Shaker");
	}
	
	/// <summary>
	/// Runs as the last step of the shaker chain: it restores the normal texture, zeroes the turn
	/// score, spawns miDiceLeft dice and turns input back on.
	/// </summary>
	void DestroyAnimObj(GameObject mAnimObj) {
		if(mAnimObj != null) {
			Destroy(mAnimObj);
			mAnimObj = null;
		}
		transform.renderer.material.mainTexture = _tShakerNormal;
		mbShakerAnimating = false;
		
		miTurnScore = 0;
		mPlayAreaManager.UpdateTurnScoreText(_TurnNo,miTurnScore);
		
		Roll(miDiceLeft);
		
		Camera .main.GetComponent<RayCastSelect>().EnableInput();
		mGameManger.PlayEffectSound("DiceRoll");
	}
	
	public void DestroyAnimationObj() {
		if(mAnimationsObj != null) {
			Destroy(mAnimationsObj);
			mAnimationsObj = null;
		}
	}
	
	/// <summary>
	/// Starts one spawn coroutine per die, up to six. Each coroutine writes its own slot of
	/// dieArray, so Count must not exceed the length ResetValues gave it.
	/// </summary>
	void Roll(int Count){
		if(Count>0)
		{
			StartCoroutine("CreateDice1");
			if(Count>1)
			{
				StartCoroutine("CreateDice2");
				if(Count>2)
				{
					StartCoroutine("CreateDice3");
					if(Count>3)
					{
						StartCoroutine("CreateDice4");
						if(Count>4)
					 	{
							StartCoroutine("CreateDice5");												
							if(Count>5)
					 		{
								StartCoroutine("CreateDice6");							
							}
						}	
					}
				}
			}
			
		}
	}
	
	void OnGUI() {
	}
	
	public void ShakerSelected() {
		// A roll is refused while dice are farkled, while the shaker is still animating, or when
		// no dice are left.
		if(miDiceLeft>0 && !_IsFarkle && !mbShakerAnimating) {
			// Marks the check as coming from the shaker, so a valid selection ends the turn
			// instead of just updating the Free Roll marker.
			mbIsfromRoll = true;
			CheckForValidSelection();
		}
	}
	
	public void CollectScore() {
		// Banking is only allowed with at least 300 round points, no farkle, and round 10 or less;
		// it also resets the run of farkles.
		if(miScore >= 300 && !_IsFarkle && _RoundNo<=10) {
			Camera.main.GetComponent<RayCastSelect>().DisableInput();
			miTotalScore += miScore;
			mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
			miFarkleCount = 0;
			LoadNextRound();
			mGameManger.PlayEffectSound("Collect");
		}
	}
	
	/// <summary>
	/// Decides whether every selected die scores, given how many are selected and the face counts.
	/// For example, with two dice, one 1 and one 5 pass (miValue1 == 1 &amp;&amp; miValue5 == 1),
	/// but a 1 and a 2 fail. Six dice also pass on a straight, three pairs or two triples. A
	/// power-up farkle skips every test.
	/// </summary>
	public void CheckForValidSelection() {
		if(mbPowerUpFarkle) {
			OnValidSelection();
		} else {
			if(miSelectedDieCount == 6) {
				if(_IsDoubles == true || _IsStraight == true || _IsTripples == true) {
					OnValidSelection();
				} else if(miValue1 > 5 || miValue2 > 5 || miValue3 > 5 || miValue4 > 5 || miValue5 > 5 || miValue6 > 5) {
					OnValidSelection();
				} else if(((miValue2 > 4 || miValue3 > 4 || miValue4 > 4 || miValue6 > 4) && (miValue1 == 1 || miValue5 == 1)) || (miValue1 > 3 && miValue5 > 0) || (miValue1 > 0 && miValue5 > 3)) {
					OnValidSelection();
				} else if((miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue6 > 3) && (miValue1 > 1 || miValue5 > 1 || (miValue1 == 1 && miValue5 == 1))) {
					OnValidSelection();
				} else if((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && ((miValue1 > 1 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 1))) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 5) {
				if(miValue1 > 4 || miValue2 > 4 || miValue3 > 4 || miValue4 > 4 || miValue5 > 4 || miValue6 > 4) {
					OnValidSelection();
				} else if((miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue6 > 3) && (miValue1 == 1 || miValue5 == 1)) {
					OnValidSelection();
				} else if((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && (miValue1 > 1 || miValue5 > 1 || (miValue1 == 1 && miValue5 == 1))) {
					OnValidSelection();
				} else if((miValue1 > 3 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 3)) {
					OnValidSelection();
				} else if((miValue1 > 2 && miValue5 > 1) || (miValue1 > 1 && miValue5 > 2)) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 4) {
				if(miValue1 > 3 || miValue2 > 3 || miValue3 > 3 || miValue4 > 3 || miValue5 > 3 || miValue6 > 3) {
					OnValidSelection();
				} else if((miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue6 > 2) && (miValue1 == 1 || miValue5 == 1)) {
					OnValidSelection();
				} else if((miValue1 > 2 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 2) || (miValue1 > 1 && miValue5 > 1)) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 3) {
				if(miValue1 > 2 || miValue2 > 2 || miValue3 > 2 || miValue4 > 2 || miValue5 > 2 || miValue6 > 2) {
					OnValidSelection();
				} else if((miValue1 > 1 && miValue5 == 1) || (miValue1 == 1 && miValue5 > 1)) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 2) {
				if(miValue1 > 1 || miValue5 > 1 || (miValue1 == 1 && miValue5 == 1)) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 1) {
				if(miValue1 == 1 || miValue5 == 1) {
					OnValidSelection();
				} else {
					OnInValidSelection();
				}
			} else if(miSelectedDieCount == 0) {
				if(!_IsFarkle) {
					CallInfo("NoneSelected");
					mGameManger.PlayEffectSound("Warning");
				}
			}
		}
	}
	
	/// <summary>
	/// On a shaker press it destroys the unselected dice, counts them into miDiceLeft, and either
	/// starts six new dice when none are left or re-rolls the rest. On a pick it only shows the
	/// Free Roll marker when every rolled die is selected.
	/// </summary>
	public void OnValidSelection() {
		if(mbIsfromRoll) {
			miDiceLeft = 0;
			_TurnNo++;
			// Walks dieArray from the end, so dieArray must still hold every rolled die at this
			// point.
			for(int i = dieArray.Length ;i > 0;i--){
				if(dieArray[i-1].GetComponent<DiceObjectBet>()._bIsSelected == false){
					miDiceLeft ++;
					Destroy(dieArray[i-1]);
				}
			}
			if(miDiceLeft == 0) {
				Camera .main.GetComponent<RayCastSelect>().DisableInput();
				DestroyFreeRoll();
				OnFreeRoll();
			} else {
				DestroyFreeRoll();
				ResetValues();
				ShakerAniamtion();
			}
		} else if(_IsValidSelection) {
			miCount = 0;
			for(int i = dieArray.Length;i > 0;i--) {
				if(dieArray[i-1].GetComponent<DiceObjectBet>()._bIsSelected == false) {
					miCount ++;
				}
			}
			if(miCount == 0 && mFreeRoll == null) {
				_IsFreeRoll = true;
				// The marker is created once; mFreeRoll being non-null stops a second copy from
				// appearing.
				mFreeRoll = (GameObject)Instantiate(_pFreeRoll);
				mFreeRoll.renderer.material.mainTexture = _tFreeRoll;
				mFreeRoll.transform.position = new Vector3(3.0f*mfWidthRatio,1.0f,-1.0f*mfHeightRatio);
				mFreeRoll.transform.localScale = new Vector3(mFreeRoll.transform.localScale.x*mfHeightRatio,mFreeRoll.transform.localScale.y*mfHeightRatio,mFreeRoll.transform.localScale.z);			
				mGameManger.PlayEffectSound("FreeRoll");
			}
		}
	}
	
	public void OnInValidSelection() {
		if(mbIsfromRoll) {
			InfoOnInvalidSelection();
		}
	}
	
	void InfoOnInvalidSelection() {
		CallInfo("NotValid");
		mGameManger.PlayEffectSound("Warning");
	}
	
	/// <summary>
	/// Starts a fresh turn with all six dice: it clears every object tagged Dice and the turn
	/// score, then re-rolls after RoundDelay.
	/// </summary>
	public void OnFreeRoll() {
		miDiceLeft = 6;
		_TurnNo = 0;	
		GameObject[] Dices = GameObject.FindGameObjectsWithTag("Dice");
		foreach (Object DObj in Dices)
			Destroy(DObj);
		
		mPlayAreaManager.NullTurnScoreText();
		
		ResetValues();
		StartCoroutine("RoundDelay");
	}
	
	IEnumerator RoundDelay() {
		yield return new WaitForSeconds(0.75f);
		miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
		ShakerAniamtion();
	}
	
	/// <summary>
	/// Moves to the next round up to round 10, clearing the round score and rolling six new dice;
	/// at round 10 it only refreshes the total.
	/// </summary>
	public void LoadNextRound() {
		if(_RoundNo < 10) {
			_RoundNo ++;
			DataHandler.SetRoundNo(_RoundNo);
			miScore = 0;
			miTurnScore = 0;
			mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
			OnFreeRoll();
		} else if(_RoundNo >= 10) {
			mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
		}
	}

	IEnumerator CreateDice1() {
		yield return new WaitForSeconds(0.0f);
		// Odd-numbered dice start in one lane and even-numbered dice in another. Each pair starts
		// higher and is thrown faster along z than the one before, so the six dice do not overlap.
		dieArray[0] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/275f,((_pDie.transform.position.y)+0.2f)*mfHeightRatio,-0.9f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[0].rigidbody.velocity = new Vector3(-1f,0f,3f);
	}
	
	IEnumerator CreateDice2() {
		yield return new WaitForSeconds(0.0f);
		dieArray[1] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/425f,((_pDie.transform.position.y)+0.2f)*mfHeightRatio,-1.3f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[1].rigidbody.velocity = new Vector3(-2f,0f,3f);
	}
	
	IEnumerator CreateDice3() {
		yield return new WaitForSeconds(0.01f);
		dieArray[2] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/275f,((_pDie.transform.position.y)+1f)*mfHeightRatio,-0.9f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[2].rigidbody.velocity = new Vector3(-1f,0f,4.5f);
	}
	
	IEnumerator CreateDice4() {
		yield return new WaitForSeconds(0.01f);
		dieArray[3] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/425f,((_pDie.transform.position.y)+1f)*mfHeightRatio,-1.3f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[3].rigidbody.velocity = new Vector3(-2f,0f,4.5f);
	}

	IEnumerator CreateDice5() {
		yield return new WaitForSeconds(0.02f);
		dieArray[4] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/275f,((_pDie.transform.position.y)+1.8f)*mfHeightRatio,-0.9f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[4].rigidbody.velocity = new Vector3(-1,0,7f);
	}
	
	IEnumerator CreateDice6() {
		yield return new WaitForSeconds(0.02f);
		dieArray[5] = (GameObject)Instantiate(_pDie,new Vector3(Screen.width/425f,((_pDie.transform.position.y)+1.8f)*mfHeightRatio,-1.3f*mfHeightRatio),_pDie.transform.rotation);
		dieArray[5].rigidbody.velocity = new Vector3(-2f,0f,7f);
	}

	/// <summary>
	/// Each call reports one landed die's face. When miNoOfDiceInThisTurn faces are in, the roll
	/// counts as scoring if it has any 1 or 5, three of one other face, or, with six dice, three
	/// distinct pairs such as sorted 2,2,3,3,6,6; otherwise it farkles.
	/// </summary>
	public void UpdateValueinDice(int DiceFaceValue){
		miCurrentDieCount ++;
		
		tempScore.Add(DiceFaceValue);
		// Sorting keeps equal faces next to each other, which the index-based pair test below
		// depends on.
		tempScore.Sort();
				
		if(DiceFaceValue==1){
			miValue1++;
		}
		if(DiceFaceValue==2){			
			miValue2++;
		}
		if(DiceFaceValue==3){			
			miValue3++;
		}
		if(DiceFaceValue==4){
			miValue4++;
		}
		if(DiceFaceValue==5){			
			miValue5++;
		}
		if(DiceFaceValue==6){			
			miValue6++;
		}
		
		if(miCurrentDieCount >= miNoOfDiceInThisTurn)
		{
			if(miValue1 > 0 || miValue5 > 0){
				NotFarkled();
			} else if(miValue2 >= 3 || miValue3 >= 3 || miValue4 >= 3 || miValue6 >= 3){
				NotFarkled();
			} else if(miCurrentDieCount > 5) {
				if((int)tempScore[0]==(int)tempScore[1] && (int)tempScore[2]==(int)tempScore[3] && (int)tempScore[4]==(int)tempScore[5] 
					&& ((int)tempScore[0]!= (int)tempScore[2]) && ((int)tempScore[0]!= (int)tempScore[4]) && ((int)tempScore[2]!= (int)tempScore[4])){
					NotFarkled();
				} else {
					onFarkleCondition();
				}
			} else {
				onFarkleCondition();
			}
		}
	}

	/// <summary>
	/// Shows the farkle screen at once and ends the round after three seconds unless the skip
	/// button calls Farkled first.
	/// </summary>
	void onFarkleCondition() {
		_IsFarkle = true;
		miFarkleCount ++;
		onFarkle();
		StartCoroutine("FarkleDelay");
	}

	IEnumerator FarkleDelay(){
		yield return new WaitForSeconds(3);
		if(_IsFarkle) {
			Farkled();
			if(mInfo != null) {
				mInfo.GetComponent<ScreenManager>().closeScreenManager();
				mGameManger.PlayShutterSound();
			}
		}
	}
	
	public void onSkipBtnPress() {
		// Stops the timed path so Farkled does not run twice for one farkle.
		StopCoroutine("FarkleDelay");
		Farkled();
	}

	void onFarkle(){		
		CallInfo("Farkled");
		mGameManger.PlayEffectSound("Farkle");
	}
	
	public void Farkled() {
		// A third farkle without a collect in between costs 500 from the total and starts the
		// count again.
		if(miFarkleCount >= 3){
			miTotalScore -= 500;
			mPlayAreaManager.UpdateTotalScoreText(miTotalScore);
			miFarkleCount = 0;
		}
		
		mPlayAreaManager.UpdateScoreText(_RoundNo);
		LoadNextRound();
	}

	/// <summary>
	/// Clears the roll counts so that Score can reuse them for the dice the player picks, then
	/// turns on the play-area options.
	/// </summary>
	void NotFarkled() {
		mAchivementsManager.CheckForAchivements(miValue1,miValue2,miValue3,miValue4,miValue5,miValue6);

		_IsFarkle = false;

		miCurrentDieCount = 0;
		tempScore.Clear();
		miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
		mbAlldiceRolled = true;
		mPlayAreaManager.EnableOptions();
	}
	
	void ResetValues() {
		miValue1 = miValue2 = miValue3 = miValue4 = miValue5 = miValue6 = 0;
		_IsFarkle = mbPowerUpFarkle = false;
		_IsFreeRoll = mbIsfromRoll = false;
		miCurrentDieCount = 0;
		miSelectedDieCount = 0;
		miTurnScore = 0;
		// Sizes dieArray to the dice about to be rolled; OnValidSelection later walks its full
		// length.
		dieArray = new GameObject[miDiceLeft];
		miNoOfDiceInThisTurn = miDiceLeft;
		_IsDoubles = _IsStraight = _IsTripples = false;
		// Dice picked in the last turn are made static before the list is cleared, so they stay on
		// the board.
		foreach (GameObject Dice in tempDiceObj)
			Dice.GetComponent<DiceObjectBet>().SetAsStaticObj();
		tempDiceObj.Clear();
		tempScore.Clear();
	}
	
	/// <summary>
	/// Adds the points for one picked die. Singles give 100 for a 1 and 50 for a 5. A third 1 takes
	/// the 200 already given back and adds 1000, so three 1s score 1000 and each further 1 adds
	/// 1000. Fives work the same way with 500. A third or later 2, 3, 4 or 6 adds 100 times the
	/// face.
	/// </summary>
	public void Score(int DiceFaceValue,GameObject pObj){
		if(!_IsValidSelection) {
			_IsValidSelection = true;
		}
		
		if(!_IsFarkle) {
			miSelectedDieCount ++;
			tempScore.Add(DiceFaceValue);
			tempScore.Sort();
			tempDiceObj.Add(pObj);

			if(DiceFaceValue==1){
				miValue1 ++;
				if(miValue1 >= 3) {
					if(miValue1 == 3) {
						miScore -= 200;
						miTurnScore -= 200;
					}
					miScore += 1000;
					miTurnScore += 1000;
					PlayComboMusic();
				} else {
					miScore += 100;
					miTurnScore += 100;
				}
			}
			if(DiceFaceValue==2){
				miValue2 ++;
				if(miValue2 >= 3) {
					miScore += 200;
					miTurnScore += 200;
					PlayComboMusic();
				}
			}
			if(DiceFaceValue==3){
				miValue3 ++;
				if(miValue3 >= 3) {
					miScore += 300;
					miTurnScore += 300;
					PlayComboMusic();
				}
			}
			if(DiceFaceValue==4){
				miValue4 ++;
				if(miValue4 >= 3) {
					miScore += 400;
					miTurnScore += 400;
					PlayComboMusic();
				}
			}
			if(DiceFaceValue==5){
				miValue5 ++;
				if(miValue5 >= 3) {
					if(miValue5 == 3) {
						miScore -= 100;
						miTurnScore -= 100;
					}
					miScore += 500;
					miTurnScore += 500;
					PlayComboMusic();
				} else {
					miScore += 50;
					miTurnScore += 50;
				}
			}
			if(DiceFaceValue==6){
				miValue6 ++;
				if(miValue6 >= 3) {
					miScore += 600;
					miTurnScore += 600;
					PlayComboMusic();
				}
			}
			
			// A straight replaces the 150 from its single 1 and 5 with 1500. Three pairs take back
			// 200 for a pair of 1s and 100 for a pair of 5s, then add 750. Two triples only set a
			// flag that CheckForValidSelection reads.
			if(miSelectedDieCount == 6) {
				if(miValue1 == 1 && miValue2 == 1 && miValue3 == 1 && miValue4 == 1 && miValue5 == 1 && miValue6 == 1 && !_IsStraight) {
					miScore -= 150;
					miTurnScore -= 150;
					miScore += 1500;
					miTurnScore += 1500;
					_IsStraight = true;
				} else if((int)tempScore[0]==(int)tempScore[1] && (int)tempScore[2]==(int)tempScore[3] && (int)tempScore[4]==(int)tempScore[5]
					&& !_IsDoubles && ((int)tempScore[0]!= (int)tempScore[2]) && ((int)tempScore[0]!= (int)tempScore[4]) && ((int)tempScore[2]!= (int)tempScore[4])) {
					if(miValue1 > 0) {
						miScore -= 200;
						miTurnScore -= 200;
					}
					if(miValue5 > 0) {
						miScore -= 100;
						miTurnScore -= 100;
					}
					miScore += 750;
					miTurnScore += 750;
					_IsDoubles = true;
				} if(!_IsDoubles && !_IsTripples && (int)tempScore[0]==(int)tempScore[1] && (int)tempScore[0]==(int)tempScore[2] && (int)tempScore[1]==(int)tempScore[2]
					&& (int)tempScore[3]==(int)tempScore[4] && (int)tempScore[3]==(int)tempScore[5] && (int)tempScore[4]==(int)tempScore[5]) {
					_IsTripples = true;
				}
			}
			mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
			mPlayAreaManager.UpdateTurnScoreText(_TurnNo,miTurnScore);
			// Cleared so that CheckForValidSelection runs as a pick, not as a shaker press.
			mbIsfromRoll = false;
			CheckForValidSelection();
			SortDiceObjects();
		}
	}
	
	/// <summary>
	/// Undoes Score for one unpicked die. Dropping a 1 when three are held takes off 800, which
	/// leaves 200 for the remaining pair. A broken straight loses 1350 on top of the die's own
	/// value, and broken pairs give back the 1 and 5 points.
	/// </summary>
	public void ReduceSocre(int DiceFaceValue,GameObject pObj){
		if(DiceFaceValue==1){
			if(miValue1 >= 3) {
				if(miValue1 == 3) {
					miScore -= 800;
					miTurnScore -= 800;
				} else {
					miScore -= 1000;
					miTurnScore -= 1000;
				}
				PlayComboMusic();
			} else {
				miScore -= 100;
				miTurnScore -= 100;
			}
			if(miValue1 > 0) {
				miValue1 --;
			}
		}
		if(DiceFaceValue==2){
			if(miValue2 >= 3) {
				miScore -= 200;
				miTurnScore -= 200;
				PlayComboMusic();
			}
			miValue2 --;
		}
		if(DiceFaceValue==3){
			if(miValue3 >= 3) {
				miScore -= 300;
				miTurnScore -= 300;
				PlayComboMusic();
			}
			miValue3 --;
		}
		if(DiceFaceValue==4){
			if(miValue4 >= 3) {
				miScore -= 400;
				miTurnScore -= 400;
				PlayComboMusic();
			}
			miValue4 --;
		}
		if(DiceFaceValue==5){
			if(miValue5 >= 3) {
				if(miValue5 == 3) {
					miScore -= 400;
					miTurnScore -= 400;
				} else {
					miScore -= 500;
					miTurnScore -= 500;
				}
				PlayComboMusic();
			} else {
				miScore -= 50;
				miTurnScore -= 50;
			}
			if(miValue5 > 0) {
				miValue5 --;
			}
		}
		if(DiceFaceValue==6){
			if(miValue6 >= 3) {
				miScore -= 600;
				miTurnScore -= 600;
				PlayComboMusic();
			}
			miValue6 --;
		}
		if(miSelectedDieCount == 6) {
			if(_IsStraight){
				miScore -= 1350;
				miTurnScore -= 1350;
				_IsStraight = false;
			} else if(_IsDoubles){
				_IsDoubles = false;
				miScore -= 750;
				miTurnScore -= 750;
				if(miValue1 > 0) {
					miScore += 200;
					miTurnScore += 200;
				}
				if(miValue5 > 0) {
					miScore += 100;
					miTurnScore += 100;
				}
			}
			if(_IsTripples) {
				_IsTripples = false;
			}
		}
		
		if(_IsFreeRoll){
			DestroyFreeRoll();
		}
		tempScore.Sort();
		// The list was sorted just above, so the search finds one entry with this face to remove.
		int index = tempScore.BinarySearch(DiceFaceValue);
		
		tempScore.RemoveAt(index);
		// Uses the index that SortDiceObjects stored on the die, so the list must have been sorted
		// since that die was added.
		tempDiceObj.RemoveAt(pObj.GetComponent<DiceObjectBet>().GetPosOfObjInList()); 

		mPlayAreaManager.UpdateScoreText(_RoundNo,miScore);
		mPlayAreaManager.UpdateTurnScoreText(_TurnNo,miTurnScore);
		SortDiceObjects();
		miSelectedDieCount --;
	}
	
	public void DestroyFreeRoll() {
		if(_IsFreeRoll && mFreeRoll!= null) {
			Destroy(mFreeRoll);
			mFreeRoll = null;
			_IsFreeRoll = false;
		}
	}
	
	public int GetRowCount() {
		return miSelectedDieCount;
	}
	
	public int GetTurnCount() {
		return _TurnNo;
	}
    	
	public int GetRoundScore() {
		return miScore;
	}
	
	public bool GetIsAllDiceRolled() {
		return mbAlldiceRolled;
	}
	
	/// <summary>
	/// Lays the selected dice in a row on the tile grid: column by position in the list, row by
	/// turn number, scaled down by 100.
	/// </summary>
	public void ArrangeInOrder() {
		int xValue = 0;
		foreach (GameObject Dice in tempDiceObj) {
            Vector3 Pos = mTileManager.GetPosWRTIndex(new Vector2(xValue,_TurnNo));
			Dice.transform.position = new Vector3(Pos.x/100,0.05f,Pos.z/100);
			xValue++;
		}
	}
    
	/// <summary>
	/// Sorts the selected dice by face, stores each die's new index on it, and moves the dice to
	/// match.
	/// </summary>
	public void SortDiceObjects()
	{		
		int i = 0;
		BetComparesion objSorter = new BetComparesion();		
		tempDiceObj.Sort(objSorter);
		foreach (GameObject Dice in tempDiceObj)
		{
			Dice.GetComponent<DiceObjectBet>().SetPosOfObjInList(i);
			i ++;
		}
		ArrangeInOrder();	
	}
	
	void CallInfo(string sInfo) {
		// Only one info screen exists at a time; while it is open, input is turned off.
		if(mInfo == null) {
			mInfo = (GameObject)Instantiate(_pInfo);
			mInfo.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<InfoScreen>().SetState(sInfo);
			Camera.main.GetComponent<RayCastSelect>().DisableInput();
			mGameManger.PlayShutterSound();
		}
	}
	
	void PlayComboMusic() {
		mGameManger.PlayEffectSound("Combo");
	}
}

/// <summary>
/// Orders dice by ascending face value for SortDiceObjects.
/// </summary>
class BetComparesion : IComparer<GameObject> {
	public int Compare(GameObject g1, GameObject g2) { 
		if (g1.GetComponent<DiceObjectBet>().GetDiceFaceValue() >= g2.GetComponent<DiceObjectBet>().GetDiceFaceValue())return 1;
		else if(g1.GetComponent<DiceObjectBet>().GetDiceFaceValue() <= g2.GetComponent<DiceObjectBet>().GetDiceFaceValue())return -1;
		else return 0;
	}
}
