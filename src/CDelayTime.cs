/*
 * A pause: it only waits out its duration through the base step timing.
 */
using UnityEngine;

public class CDelayTime : CAction
{
	public void actionWithDuration(float duration)
	{
		mfDuration = duration;
	}
}
