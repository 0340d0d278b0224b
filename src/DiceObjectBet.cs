/*
 * Drives one die in the betting roll. It scales by the game manager's height ratio, spins to a
 * random orientation and turns kinematic after three seconds. When its rigidbody first sleeps, it
 * reads the top face once and sends it to the BetDiceManager. ObjectSelected switches the die
 * between where it landed and an upright scored pose, adding or taking back its score through that
 * manager. Contact with named borders overwrites the velocity to push the die back inside.
 */
using UnityEngine;
using System.Collections;

public class DiceObjectBet : MonoBehaviour {
	private GameManager mGameManager;
	private BetDiceManager mDiceManager;
	public bool _bIsSelected;
	public bool _bIsStatic;
	//state of dice when it stoped after roll
	public Vector3 _fRolledPos;
	public Vector3 _fRolledAngle;
	//state when a dice is selected
	public Vector3 _fSelectedStateAngle;
	/// <summary>
	/// Holds a value from 1 to 6, valid only after mbFaceRead becomes true.
	/// </summary>
	private int miFaceValue;
	/// <summary>
	/// Kept only for callers through SetPosOfObjInList and GetPosOfObjInList.
	/// </summary>
	private int miCurrentPosInArray;
	private bool mbFaceRead;
	private float mfWidthRatio = 1.0f;
	private float mfHegithRatio = 1.0f;
	// Use this for initialization
	void Start () {
		
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mDiceManager = GameObject.Find( "BetDiceManager(Clone)").GetComponent<BetDiceManager>();
		
		mfWidthRatio = mGameManager._fWidthRatio;
		mfHegithRatio = mGameManager._fHeightRatio;
		
		// The height ratio scales every axis, so the die is never stretched.
		transform.localScale = new Vector3(transform.localScale.x* mfHegithRatio, transform.localScale.y* mfHegithRatio, transform.localScale.z* mfHegithRatio);
		transform.eulerAngles = new Vector3 (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
		
		StartCoroutine ("DiceKinamaticDealy");
		
	}
	
	void Update () {
		// The face is read only once, because mbFaceRead is never cleared in this class.
		if (rigidbody.IsSleeping () && ! mbFaceRead) {
			diceFace ();
		}
		
	}
	
	/// <summary>
	/// The largest absolute dot product with world up picks the axis that stands vertical, and its
	/// sign picks the face. For example, forward pointing down gives resF = -1 with the others 0,
	/// so both outer tests fail and the else branch yields 6 with selected angle (90,0,0).
	/// </summary>
	void diceFace () {
		Vector3 up = Vector3.up;
		float resR = Vector3.Dot (transform.right, up);
		float resU = Vector3.Dot (transform.up, up);
		float resF = Vector3.Dot (transform.forward, up);
		
		float absResR = Mathf.Abs (resR);
		float absResU = Mathf.Abs (resU);
		float absResF = Mathf.Abs (resF);
		
		
		// Because the comparisons are strict, a tie goes to the later axis, and forward wins last.
		if (absResR > absResU) {
			if (absResR > absResF) {
				miFaceValue = resR > 0 ? 4 : 3;
				if(miFaceValue==4){
					// Each selected angle turns the read face toward world up.
					_fSelectedStateAngle = new Vector3(0,0,90);
				}
				if(miFaceValue==3){
					_fSelectedStateAngle = new Vector3(0,0,270);
				}
			} else {
				miFaceValue =  resF > 0 ? 1 : 6;
				if(miFaceValue==1){
					_fSelectedStateAngle = new Vector3(270,0,0);
				}
				if(miFaceValue==6){
					_fSelectedStateAngle = new Vector3(90,0,0);
				}
			}
		} else  if (absResU > absResF) {
			miFaceValue = resU > 0 ? 5 : 2;
			if(miFaceValue==5){
				_fSelectedStateAngle = new Vector3(0,0,0);
			}
			if(miFaceValue==2){
				_fSelectedStateAngle = new Vector3(0,0,180);
			}
		} else {
			miFaceValue =  resF > 0 ? 1 : 6;
			if(miFaceValue==1){
				_fSelectedStateAngle = new Vector3(270,0,0);
			}
			if(miFaceValue==6){
				_fSelectedStateAngle = new Vector3(90,0,0);
			}
		}
		
		mbFaceRead = true;
		mDiceManager.UpdateValueinDice (miFaceValue);
	}
	
	public int GetDiceFaceValue(){
		return miFaceValue;
	}
	
	public void SetPosOfObjInList(int Pos){
		miCurrentPosInArray = Pos;
	}
	
	public int GetPosOfObjInList(){
		return miCurrentPosInArray;
	}
	
	public void SetAsStaticObj(){
		_bIsStatic = true;
	}
	
	public void ObjectSelected(){
		
		// Both branches require a read face, no farkle and all dice rolled according to
		// BetDiceManager. Unselecting also refuses static dice.
		if (!_bIsSelected && mbFaceRead  && !mDiceManager._IsFarkle && mDiceManager.GetIsAllDiceRolled()) {
			_bIsSelected = true;
			// The landing pose is captured before the rotation, so unselecting can restore it
			// exactly.
			_fRolledPos = transform.position;
			_fRolledAngle = transform.eulerAngles;
			mDiceManager.Score(miFaceValue, gameObject);
			transform.eulerAngles = _fSelectedStateAngle;
			// Kinematic keeps the shown pose fixed against physics.
			transform.rigidbody.isKinematic = true;
			mGameManager.PlayBtnSound("DiceSelection");
			
		} else if (_bIsSelected && mbFaceRead  && !mDiceManager._IsFarkle && ! _bIsStatic && mDiceManager.GetIsAllDiceRolled()) {
			// The saved pose comes back, but isKinematic stays true.
			_bIsSelected = false;
			mDiceManager.ReduceSocre(miFaceValue, gameObject);
			transform.position = _fRolledPos;
			transform.eulerAngles = _fRolledAngle;
			mGameManager.PlayBtnSound("DiceSelection");
		}
	}
	
	void OnCollisionEnter (Collision other){
		// The velocity is replaced, not added to, with a fixed speed pointing away from the
		// touched border.
		if (other.gameObject.name == "BorderUp") {
			transform.rigidbody.velocity = Vector3.forward * 2f;
		}
		if (other.gameObject.name == "BorderUp1") {
			transform.rigidbody.velocity = Vector3.forward * 3f;
		}
		if (other.gameObject.name == "BorderLeft") {
			transform.rigidbody.velocity = Vector3.right * 2f;
		}
		if (other.gameObject.name == "BorderRight") {
			transform.rigidbody.velocity = Vector3.left * 2f;
		}
		if (other.gameObject.name == "BorderDown") {
			transform.rigidbody.velocity = -Vector3.forward * 3f;
		}
		// A settled die nudges any non-kinematic bet die it hits.
		if (mbFaceRead && other.gameObject.name == "dieBet(Clone)"  && other.rigidbody.isKinematic ==false) {
			other.rigidbody.velocity = new Vector3(0.2f,0.1f,0.2f);
		}
	}
	
	void OnCollisionStay (Collision other){
		// After the read, ongoing border contact keeps pushing the die out at lower speeds.
		// BorderDown keeps 3.
		if (mbFaceRead) {
			if (other.gameObject.name == "BorderUp") {
				transform.rigidbody.velocity = Vector3.forward * 1f;
			}
			if (other.gameObject.name == "BorderUp1") {
				transform.rigidbody.velocity = Vector3.forward * 1.5f;
			}
			if (other.gameObject.name == "BorderLeft") {
				transform.rigidbody.velocity = Vector3.right * 1f;
			}
			if (other.gameObject.name == "BorderRight") {
				transform.rigidbody.velocity = Vector3.left * 1f;
			}
			if (other.gameObject.name == "BorderDown") {
				transform.rigidbody.velocity = -Vector3.forward * 3f;
			}
		}
	}
	
	IEnumerator DiceKinamaticDealy(){
		// Three seconds after Start the die becomes kinematic, regardless of whether it has
		// settled.
		yield return new WaitForSeconds (3f);
		transform.rigidbody.isKinematic = true;
	}
}
