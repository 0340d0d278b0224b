using UnityEngine;

/// <summary>
/// Lerps eulerAngles component by component, so it never takes the short way round through 360.
/// </summary>
public class CRotateTo : CAction
{
	private GameObject mObj;
	private Vector3 mvStart;
	private Vector3 mvEnd;

	public void actionWith(GameObject obj, Vector3 angles, float duration)
	{
		mObj = obj;
		mvEnd = angles;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mvStart = mObj.transform.eulerAngles;
	}

	public override void update(float t)
	{
		mObj.transform.eulerAngles = mvStart + (mvEnd - mvStart) * t;
	}
}
