using UnityEngine;

//Base of every screen: runs the entry and exit animations of its direct children and receives their taps

public class GUIItemsManager : MonoBehaviour
{
	public eGUI_ITEMS_MANAGER_STATE meState;
	public ScreenManager _screenManager;
	
	int miAnimCount;
	
	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		BeginAnimations<MenuItemEntryAnim>();
	}
	
	public void BeginExit()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		BeginAnimations<MenuItemExitAnim>();
	}
	
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	public virtual void OnEntryAnimationCompleted()
	{
	}
	
	public virtual void OnExitAnimationCompleted()
	{
	}
	
	//called by each MenuItemAnim when it reaches its end position
	public void OnItemAnimationCompleted()
	{
		miAnimCount--;
		if(miAnimCount == 0)
		{
			OnAnimationsCompleted();
		}
	}
	
	void BeginAnimations<T>() where T : MenuItemAnim
	{
		miAnimCount = 0;
		for(int i = 0; i < transform.GetChildCount(); i++)
		{
			T anim = transform.GetChild(i).GetComponent<T>();
			if(anim != null)
			{
				// An inactive child gets no Update, so it is placed at once.
				if(anim.gameObject.activeInHierarchy)
				{
					miAnimCount++;
					anim.beginAnimation(this);
				}
				else
				{
					anim.transform.position = anim._EndPos;
				}
			}
		}
		if(miAnimCount == 0)
		{
			OnAnimationsCompleted();
		}
	}
	
	void OnAnimationsCompleted()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else
		{
			OnExitAnimationCompleted();
			_screenManager.OnScreenExited();
		}
	}
}
