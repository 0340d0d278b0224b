using UnityEngine;
using System.Collections.Generic;

//A tappable child of a screen; a tap goes to the nearest GUIItem or GUIItemsManager above it

public class GUIItem : MonoBehaviour
{
	static List<GUIItem> mItemList = new List<GUIItem>();
	
	// One tap selects one item, even if the selection activates another item under the touch.
	static bool mbTapTaken;
	
	protected bool mbDisabled;
	
	protected void Awake()
	{
		mItemList.Add(this);
	}
	
	protected void OnDestroy()
	{
		mItemList.Remove(this);
	}
	
	protected void Update()
	{
		if(!Input.GetMouseButtonDown(0))
		{
			mbTapTaken = false;
			return;
		}
		if(!mbTapTaken && IsHit() && IsFrontMost() && !mbDisabled)
		{
			mbTapTaken = true;
			Select(this);
		}
	}
	
	protected virtual void Select(GUIItem item)
	{
		Transform parent = transform.parent;
		while(parent.GetComponent<GUIItem>() == null && parent.GetComponent<GUIItemsManager>() == null)
		{
			parent = parent.parent;
		}
		if(parent.GetComponent<GUIItem>() != null)
		{
			parent.GetComponent<GUIItem>().Select(item);
		}
		else
		{
			parent.GetComponent<GUIItemsManager>().OnSelectedEvent(item);
		}
	}
	
	bool IsHit()
	{
		if(guiTexture != null)
		{
			return guiTexture.enabled && guiTexture.HitTest(Input.mousePosition);
		}
		return guiText != null && guiText.enabled && guiText.HitTest(Input.mousePosition);
	}
	
	bool IsFrontMost()
	{
		foreach(GUIItem item in mItemList)
		{
			if(item.gameObject.activeInHierarchy && item.transform.position.z > transform.position.z && item.IsHit())
			{
				return false;
			}
		}
		return true;
	}
}
