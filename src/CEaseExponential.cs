using UnityEngine;

public class CEaseExponential : CEaseNone
{
	// The curves stop about 0.001 short of the ends, so the ends are pinned.
	protected override float ease(float t)
	{
		if(t == 0 || t == 1)
		{
			return t;
		}
		if(meType == EaseType.EaseIn)
		{
			return Mathf.Pow(2, 10 * (t - 1));
		}
		if(meType == EaseType.EaseOut)
		{
			return 1 - Mathf.Pow(2, -10 * t);
		}
		t = 2 * t - 1;
		if(t < 0)
		{
			return 0.5f * Mathf.Pow(2, 10 * t);
		}
		return 1 - 0.5f * Mathf.Pow(2, -10 * t);
	}
}
