using UnityEngine;

//Moves an item from where it is to _EndPos, then tells the manager that started it

public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	
	private float mfDuration = 0.25f;
	private float mfTime;
	private bool mbMoving;
	private Vector3 mStartPos;
	private GUIItemsManager mManager;
	private eGUI_ITEMS_MANAGER_STATE mePhase;
	
	public void beginAnimation(GUIItemsManager manager)
	{
		mManager = manager;
		mePhase = manager.meState;
		mStartPos = transform.position;
		mfTime = 0.0f;
		mbMoving = true;
	}
	
	protected void Update()
	{
		// An exit that starts while the entry is still moving takes the item over.
		if(mbMoving && mManager.meState != mePhase)
		{
			mbMoving = false;
		}
		if(mbMoving)
		{
			mfTime += Time.deltaTime;
			float t = Mathf.Clamp01(mfTime / mfDuration);
			transform.position = Vector3.Lerp(mStartPos, _EndPos, t);
			if(t >= 1.0f)
			{
				mbMoving = false;
				mManager.OnItemAnimationCompleted();
			}
		}
	}
}
