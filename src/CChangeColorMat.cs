/*
 * Fades a material's color to a target over the duration, starting from whatever color the
 * material has when the action starts.
 */
using UnityEngine;

public class CChangeColorMat : CAction
{
	private Material mMaterial;
	private Color mStart;
	private Color mEnd;

	public void actionWith(Material material, Color color, float duration)
	{
		mMaterial = material;
		mEnd = color;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mStart = mMaterial.color;
	}

	public override void update(float t)
	{
		mMaterial.color = Color.Lerp(mStart, mEnd, t);
	}
}
