/*
 * Lets a screen disable a button, so GUIItem.Update ignores its taps.
 */
using UnityEngine;

public class GUIItemButton : GUIItem
{
	public bool IsDisabled
	{
		get { return mbDisabled; }
	}
	
	public void setDisabled(bool disabled)
	{
		mbDisabled = disabled;
	}
}
