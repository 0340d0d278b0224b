using UnityEngine;

//Two child GUIItems, the active one is the current state; a tap shows the other one and reports it

public class GUIToggleButton : GUIItem
{
	public bool _RespondsToClick = true;
	
	protected override void Select(GUIItem item)
	{
		if(_RespondsToClick)
		{
			Transform current = transform.GetChild(0);
			Transform other = transform.GetChild(1);
			if(!current.gameObject.activeSelf)
			{
				current = transform.GetChild(1);
				other = transform.GetChild(0);
			}
			other.gameObject.SetActive(true);
			current.gameObject.SetActive(false);
			base.Select(other.GetComponent<GUIItem>());
		}
	}
}
