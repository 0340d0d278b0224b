using UnityEngine;

/// <summary>
/// Scales x and y of localScale; z is left as it is.
/// </summary>
public class CScaleTo : CAction
{
	private GameObject mObj;
	private Vector3 mvStart;
	private Vector2 mvEnd;

	public void actionWith(GameObject obj, Vector2 scale, float duration)
	{
		mObj = obj;
		mvEnd = scale;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mvStart = mObj.transform.localScale;
	}

	public override void update(float t)
	{
		mObj.transform.localScale = new Vector3(mvStart.x + (mvEnd.x - mvStart.x) * t,
		                                        mvStart.y + (mvEnd.y - mvStart.y) * t,
		                                        mObj.transform.localScale.z);
	}
}
