using UnityEngine;

public class CSpawnAction : CAction
{
	private CAction[] mActions;
	private bool[] mbDone;

	public void actionWithActions(params CAction[] actions)
	{
		mActions = actions;
		mbDone = new bool[actions.Length];
	}

	public override void startAction()
	{
		for(int i = 0; i < mActions.Length; i++)
		{
			mbDone[i] = false;
			mActions[i].startAction();
		}
	}

	// Finished children are not stepped again. The time left over is the smallest any child left,
	// which is 0 while one of them is still running.
	public override bool step(ref float dt)
	{
		bool bDone = true;
		float fLeft = dt;
		for(int i = 0; i < mActions.Length; i++)
		{
			if(!mbDone[i])
			{
				float fDt = dt;
				mbDone[i] = mActions[i].step(ref fDt);
				fLeft = Mathf.Min(fLeft, fDt);
				bDone = bDone && mbDone[i];
			}
		}
		dt = fLeft;
		return bDone;
	}
}
