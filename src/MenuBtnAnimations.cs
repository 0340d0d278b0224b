/*
 * Pulses x and y of the local scale around the scale captured in Awake, until stopAnimation
 * restores that scale and ends the pulse.
 */
using UnityEngine;

//Idle pulse of a button

public class MenuBtnAnimations : MonoBehaviour
{
	private float mfSpeed = 4.0f;
	private float mfSize = 0.05f;
	private float mfTime;
	private bool mbAnimating = true;
	private Vector3 mOriginalScale;
	
	void Awake()
	{
		mOriginalScale = transform.localScale;
	}
	
	void Update()
	{
		if(mbAnimating)
		{
			mfTime += Time.deltaTime;
			// With speed 4 and size 0.05, the factor swings between 0.95 and 1.05, one cycle about
			// every 1.57 seconds.
			float lScale = 1.0f + Mathf.Sin(mfTime * mfSpeed) * mfSize;
			transform.localScale = new Vector3(mOriginalScale.x * lScale, mOriginalScale.y * lScale, mOriginalScale.z);
		}
	}
	
	public void stopAnimation()
	{
		mbAnimating = false;
		transform.localScale = mOriginalScale;
	}
}
