using UnityEngine;

/// <summary>
/// Overshoots past the ends with a decaying swing: period 0.3 of the duration, 0.45 for EaseInOut.
/// </summary>
public class CEaseElastic : CEaseNone
{
	protected override float ease(float t)
	{
		if(t == 0 || t == 1)
		{
			return t;
		}
		float fPeriod = 0.3f;
		if(meType == EaseType.EaseIn)
		{
			t -= 1;
			return -Mathf.Pow(2, 10 * t) * Mathf.Sin((t - fPeriod / 4) * 2 * Mathf.PI / fPeriod);
		}
		if(meType == EaseType.EaseOut)
		{
			return Mathf.Pow(2, -10 * t) * Mathf.Sin((t - fPeriod / 4) * 2 * Mathf.PI / fPeriod) + 1;
		}
		fPeriod = 0.45f;
		t = 2 * t - 1;
		if(t < 0)
		{
			return -0.5f * Mathf.Pow(2, 10 * t) * Mathf.Sin((t - fPeriod / 4) * 2 * Mathf.PI / fPeriod);
		}
		return 0.5f * Mathf.Pow(2, -10 * t) * Mathf.Sin((t - fPeriod / 4) * 2 * Mathf.PI / fPeriod) + 1;
	}
}
