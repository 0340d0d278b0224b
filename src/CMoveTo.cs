using UnityEngine;

public class CMoveTo : CAction
{
	private GameObject mObj;
	private Vector3 mvStart;
	private Vector3 mvEnd;

	public void actionWith(GameObject obj, Vector3 position, float duration)
	{
		mObj = obj;
		mvEnd = position;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mvStart = mObj.transform.position;
	}

	// Not Vector3.Lerp, which clamps t and would flatten an elastic overshoot.
	public override void update(float t)
	{
		mObj.transform.position = mvStart + (mvEnd - mvStart) * t;
	}
}
