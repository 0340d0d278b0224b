/*
 * Plays a one-shot entry animation on a GUIText or GUITexture score label. beginEntryAnimation
 * builds a throwaway animation object holding a sequence: move and scale toward _EndPos and
 * _EndScale, then a colour change, then beginAnimationFinished. That callback destroys the
 * animation object and the label through stopAllActions, then asks whichever play area or menu
 * manager is found to refresh its total text. Start runs beginEntryAnimation at once.
 * beginAnimationWithCallBack is the other entry: it first adapts position and scale to the screen
 * aspect and waits _InitialStartDelay.
 */
using UnityEngine;
using System.Collections;

public class ScoreText : MonoBehaviour {
	
		/// <summary>
		/// Holds the current animation object. A non-null value is what lets stopAllActions destroy
		/// the label.
		/// </summary>
		private GameObject mAnimObj;
	
		public EaseType _easeType;
		
		private float mfCurrentResolution;
		
		public Vector3 _EndPos					= new Vector3(0,0,0);
	
		public Vector2 _StartScale				= new Vector2(1,1);
		public Vector2 _EndScale				= new Vector2(1,1);
	public bool _FadeOut					= true;
	
		protected Color _StartColor 			= new Color(1,1,1,1);
		protected Color _EndColor				= new Color(1,1,1,0);
		
		public float _InitialStartDelay			= 1.0f;
		public float _duration					= 1.0f;
		public float _fadeduration				= 1.0f;
	
		public bool _VisibleOnStart				= true;
		
		public bool _alignCenterAccordingToScreen = true;
		public bool _maintainBaseSize			= true;
	
		public EaseActionType _actionType 		= EaseActionType.EaseNormal;
	
		private float mfDefaultResolution		= 1.33333334f;
		private float mfResMultiplier			= 1.0f;
	
		void Start()
		{
				beginEntryAnimation();
			
			// Runs after beginEntryAnimation has already built its actions, so the animation
			// started here keeps the unreduced duration; only later builds see the new value.
			// Round 1 turns 1.0 into 0.9 and round 3 into 0.7, and from round 10 on the result is
			// 0 or negative.
			_duration = _duration - ((_duration / 10.0f) * DataHandler.GetRoundNo());
		
			if(Screen.width >= 1536)
			{
    			// Uses the GUIText on this object, so that component has to be present here.
    			guiText.fontSize = 60;
			}
		}
		
		public void beginAnimationWithCallBack()
		{
			MenuBtnAnimations mMenuBtnAnimation = gameObject.GetComponent<MenuBtnAnimations>();
			if(mMenuBtnAnimation != null)
			{
				mMenuBtnAnimation.stopAnimation();
			}
			
			mfCurrentResolution = (float)Screen.width/(float)Screen.height;
			// Example: on a screen with aspect 1.7778, the multiplier is 1.3333 / 1.7778 = 0.75,
			// which narrows x positions and widths.
			mfResMultiplier		= mfDefaultResolution/mfCurrentResolution;
		
			if(_alignCenterAccordingToScreen)
			{
				// Scales x about 0.5, the screen centre in this coordinate range, instead of about
				// 0. With multiplier 0.75, x = 0.9 becomes (0.9 - 0.5) * 0.75 + 0.5 = 0.8. The
				// fields are changed in place, so each call scales them again.
				_EndPos.x -= 0.5f;
				_EndPos.x *= mfResMultiplier;
				_EndPos.x += 0.5f;
			}
			else
			{
				_EndPos.x *= mfResMultiplier;
			}
			
			
			if(_maintainBaseSize)
			{
				_StartScale.x		*= mfResMultiplier;
				_EndScale.x			*= mfResMultiplier;
			}
			
			// If an animation object already exists, this also destroys the label, so the call
			// ends the label rather than restarting it.
			stopAllActions();
		
			if(_FadeOut)
			{
				_StartColor			= new Color(1,1,1,1);
				// With _FadeOut the fade ends at transparent black. The field defaults fade from
				// opaque white to transparent white.
				_EndColor			= new Color(0,0,0,0);
			}
			
			GUITexture mGUITexture 	= GetComponent<GUITexture>();
		
			if(mGUITexture != null)
			{
				if(_VisibleOnStart)
				{
					mGUITexture.enabled		= true;
				}
				else
				{
					mGUITexture.enabled		= false;
				}
			}
		
			GUIText mGUIText		= GetComponent<GUIText>();
		
			if(mGUIText != null)
			{
				if(_VisibleOnStart)
				{
					mGUIText.enabled		= true;
				}
				else
				{
					mGUIText.enabled		= false;
				}
			}
		
			gameObject.transform.localScale		= new Vector3(_StartScale.x, _StartScale.y, gameObject.transform.localScale.z);
		
			// Stored in mAnimObj so that beginEntryAnimation destroys this delay object when its
			// callback fires.
			mAnimObj					= new GameObject();
			mAnimObj.name				= "BeginAnim Delay";
		
			CDelayTime animDelay		= mAnimObj.AddComponent<CDelayTime>();
		
			animDelay.actionWithDuration(_InitialStartDelay);
		
			CCallFunc callFunc 		= mAnimObj.AddComponent<CCallFunc>();
			callFunc.actionWithCallBack(new CCallFunc.CallBack(beginEntryAnimation));
		
			CSequence seq			= mAnimObj.AddComponent<CSequence>();
			seq.actionWithActions(animDelay, callFunc);
			seq.runAction();
		}
	
		/// <summary>
		/// An earlier animation object, such as the start delay that calls this, is dropped without
		/// destroying this gameObject, as stopAllActions would.
		/// </summary>
		public void beginEntryAnimation()
		{
			if(mAnimObj != null)
			{
				Destroy(mAnimObj);
			}
		
			GUITexture mGUITexture		= GetComponent<GUITexture>();
			
			if(mGUITexture != null)
			{
				mGUITexture.enabled		= true;
				mGUITexture.color		= _StartColor;
			}
		
			GUIText mGUIText			= GetComponent<GUIText>();
		
			if(mGUIText != null)
			{
				mGUIText.enabled		= true;
				mGUIText.material.color	= _StartColor;
			}
		
			// EaseNone builds no actions. The else branch applies the end position, scale and
			// colour at once and calls the finish handler directly.
			if(_actionType != EaseActionType.EaseNone)
			{
		
				mAnimObj					= new GameObject();
				mAnimObj.name				= "BeginAnimation " + gameObject.name;
			
				CMoveTo move 				= mAnimObj.AddComponent<CMoveTo>();
				move.actionWith(gameObject,_EndPos, _duration);
			
				CAction ease;
				CEaseNone easeNone;
				CEaseCubic easeCubic;
				CEaseExponential easeExponential;
				CEaseElastic easeElastic;
				
				// Both switches choose the same easing wrapper, one for movement and one for
				// scaling. Any type not listed falls back to CEaseNone, the same as EaseNormal.
				switch(_actionType)
				{
					case EaseActionType.EaseNormal:
						easeNone				= mAnimObj.AddComponent<CEaseNone>();
						easeNone.actionWithAction(move);
						ease					= easeNone;
						break;
					
					case EaseActionType.EaseCubic:
						easeCubic				= mAnimObj.AddComponent<CEaseCubic>();
						easeCubic.actionWithAction(move, _easeType);
						ease					= easeCubic;
						break;
					
					case EaseActionType.EaseExponential:
						easeExponential			= mAnimObj.AddComponent<CEaseExponential>();
						easeExponential.actionWithAction(move, _easeType);
						ease					= easeExponential;
						break;
					
					case EaseActionType.EaseElastic:
						easeElastic				= mAnimObj.AddComponent<CEaseElastic>();
						easeElastic.actionWithAction(move, _easeType);
						ease					= easeElastic;
						break;
					
					default:
						easeNone				= mAnimObj.AddComponent<CEaseNone>();
						easeNone.actionWithAction(move);
						ease					= easeNone;
						break;
				}
			
				CScaleTo scaleTo 			= mAnimObj.AddComponent<CScaleTo>();
				scaleTo.actionWith(gameObject, new Vector2(_EndScale.x, _EndScale.y), _duration);

				CAction easeScale;
				CEaseNone easeScaleNone;
				CEaseCubic easeScaleCubic;
				CEaseExponential easeScaleExponential;
				CEaseElastic easeScaleElastic;
				
				switch(_actionType)
				{
					case EaseActionType.EaseNormal:
						easeScaleNone				= mAnimObj.AddComponent<CEaseNone>();
						easeScaleNone.actionWithAction(scaleTo);
						easeScale					= easeScaleNone;
						break;
					
					case EaseActionType.EaseCubic:
						easeScaleCubic				= mAnimObj.AddComponent<CEaseCubic>();
						easeScaleCubic.actionWithAction(scaleTo, _easeType);
						easeScale					= easeScaleCubic;
						break;
					
					case EaseActionType.EaseExponential:
						easeScaleExponential		= mAnimObj.AddComponent<CEaseExponential>();
						easeScaleExponential.actionWithAction(scaleTo, _easeType);
						easeScale					= easeScaleExponential;
						break;
					
					case EaseActionType.EaseElastic:
						easeScaleElastic			= mAnimObj.AddComponent<CEaseElastic>();
						easeScaleElastic.actionWithAction(scaleTo, _easeType);
						easeScale					= easeScaleElastic;
						break;
					
					default:
						easeScaleNone				= mAnimObj.AddComponent<CEaseNone>();
						easeScaleNone.actionWithAction(scaleTo);
						easeScale					= easeScaleNone;
						break;
				}
			
				CAction changeColor;

				// The colour change targets the GUITexture when there is one, otherwise the
				// GUIText material, which then has to exist. It runs for _fadeduration, not
				// _duration.
				if(GetComponent<GUITexture>() != null)
				{
					CChangeColorGUITexture ccColor 	= mAnimObj.AddComponent<CChangeColorGUITexture>();
					ccColor.actionWith(GetComponent<GUITexture>(), _EndColor, _fadeduration);
					changeColor				= ccColor;
				}
				else
				{
					CChangeColorMat ccColor 		= mAnimObj.AddComponent<CChangeColorMat>();
					ccColor.actionWith(GetComponent<GUIText>().material, _EndColor, _fadeduration);
					changeColor				= ccColor;
				}
			
				CSpawnAction spawn			= mAnimObj.AddComponent<CSpawnAction>();
				spawn.actionWithActions(ease, easeScale);
			
				CCallFunc callFunc 			= mAnimObj.AddComponent<CCallFunc>();
				callFunc.actionWithCallBack(new CCallFunc.CallBack(beginAnimationFinished));
			
				CSequence seq				= mAnimObj.AddComponent<CSequence>();
				// The colour change is placed after the spawn of move and scale, not inside it as
				// in Trophy.
				seq.actionWithActions(spawn, changeColor, callFunc);
				seq.runAction();
			}
			else
			{
				gameObject.transform.position			= _EndPos;
				gameObject.transform.localScale			= new Vector3(_EndScale.x, _EndScale.y, gameObject.transform.localScale.z);
			
				if(mGUITexture != null)
				{
					mGUITexture.color					= _EndColor;
				}
			
				if(mGUIText != null)
				{
					mGUIText.material.color				= _EndColor;
				}
				
				beginAnimationFinished();
			}
	}
	
	public void beginAnimationFinished()
	{
		stopAllActions();

		// Managers are checked in this order and only the first one found is refreshed. If both
		// bet and plain play areas exist, only the bet one is updated.
		if(GameObject.Find("PlayAreaBet(Clone)") != null)
		{
			GameObject.Find("PlayAreaBet(Clone)").GetComponent<BetPlayAreaManager>().SetTotalScoreText();
		}
		else if(GameObject.Find("PlayArea(Clone)") != null)
		{
			GameObject.Find("PlayArea(Clone)").GetComponent<PlayAreaManager>().SetTotalScoreText();
		}
		else if(GameObject.Find("MainMenu(Clone)") != null)
		{
			GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuManager>().SetChipText();
		}
			
	}
	
	IEnumerator delay()
	{
		// This coroutine waits 2 seconds, then adds a move to a fixed point and a call to
		// stopAllActions onto mAnimObj. mAnimObj therefore has to still exist when the wait ends.
		yield return new WaitForSeconds(2.0f);
		
		CMoveTo move 			= mAnimObj.AddComponent<CMoveTo>();
		
		move.actionWith(gameObject, new Vector3(1.2f, 0.9f, 2.0f), _duration);
		
		CCallFunc ccall 		= mAnimObj.AddComponent<CCallFunc>();
		ccall.actionWithCallBack(new CCallFunc.CallBack(stopAllActions));
		
		CSequence seq			= mAnimObj.AddComponent<CSequence>();
		seq.actionWithActions(move, ccall);
		seq.runAction();
	}
	
	public void stopAllActions()
	{
		if(mAnimObj != null)
		{
			// Destroys the animation object together with this label, and clears the reference so
			// a second call does nothing.
			Destroy(mAnimObj);
			mAnimObj 				= null;
			Destroy(this.gameObject);
		}
	}
}
