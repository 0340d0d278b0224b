using UnityEngine;

/// <summary>
/// Runs a timed action over its own duration with linear progress. The other eases derive from
/// this and only reshape the progress in ease. The inner action must be a leaf (move, scale,
/// rotate, colour), since containers do not take progress through update.
/// </summary>
public class CEaseNone : CAction
{
	private CAction mAction;
	protected EaseType meType;

	public void actionWithAction(CAction action)
	{
		mAction = action;
		mfDuration = action.getDuration();
	}

	// For the eased kinds, which keep the type for ease.
	public void actionWithAction(CAction action, EaseType type)
	{
		actionWithAction(action);
		meType = type;
	}

	public override void startAction()
	{
		base.startAction();
		mAction.startAction();
	}

	public override void update(float t)
	{
		mAction.update(ease(t));
	}

	protected virtual float ease(float t)
	{
		return t;
	}
}
