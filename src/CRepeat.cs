using UnityEngine;

public class CRepeat : CAction
{
	private CAction mAction;
	private int miTimes;
	private int miDone;

	public void actionWithAction(CAction action, int times)
	{
		mAction = action;
		miTimes = times;
	}

	public override void startAction()
	{
		miDone = 0;
		mAction.startAction();
	}

	// A count of 0 or less still makes a single pass.
	public override bool step(ref float dt)
	{
		while(mAction.step(ref dt))
		{
			miDone++;
			if(miDone >= miTimes)
			{
				return true;
			}
			mAction.startAction();
		}
		return false;
	}
}
