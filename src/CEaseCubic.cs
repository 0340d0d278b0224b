/*
 * Cubic ease of progress t, accelerating for EaseIn, decelerating for EaseOut, and otherwise
 * accelerating then decelerating, split at t = 0.5.
 */
using UnityEngine;

public class CEaseCubic : CEaseNone
{
	protected override float ease(float t)
	{
		if(meType == EaseType.EaseIn)
		{
			return t * t * t;
		}
		if(meType == EaseType.EaseOut)
		{
			t -= 1;
			return t * t * t + 1;
		}
		if(t < 0.5f)
		{
			return 4 * t * t * t;
		}
		t = 2 * t - 2;
		return 0.5f * t * t * t + 1;
	}
}
