using UnityEngine;

public class CSequence : CAction
{
	private CAction[] mActions;
	private int miCurrent;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
	}

	public override void startAction()
	{
		miCurrent = 0;
		mActions[0].startAction();
	}

	// Each child is started only when reached, so it begins from the state the previous one left.
	// Time a child leaves unused goes to the next, so back-to-back callbacks run in one frame.
	public override bool step(ref float dt)
	{
		while(mActions[miCurrent].step(ref dt))
		{
			miCurrent++;
			if(miCurrent == mActions.Length)
			{
				return true;
			}
			mActions[miCurrent].startAction();
		}
		return false;
	}
}
