/*
 * Fades a GUITexture's color to a target over the duration, starting from whatever color the
 * texture has when the action starts.
 */
using UnityEngine;

public class CChangeColorGUITexture : CAction
{
	private GUITexture mTexture;
	private Color mStart;
	private Color mEnd;

	public void actionWith(GUITexture texture, Color color, float duration)
	{
		mTexture = texture;
		mEnd = color;
		mfDuration = duration;
	}

	public override void startAction()
	{
		base.startAction();
		mStart = mTexture.color;
	}

	public override void update(float t)
	{
		mTexture.color = Color.Lerp(mStart, mEnd, t);
	}
}
