using UnityEngine;

public class CCallFunc : CAction
{
	public delegate void CallBack();

	private CallBack mCallBack;

	public void actionWithCallBack(CallBack callBack)
	{
		mCallBack = callBack;
	}

	// Takes no time, so the whole of dt is passed on.
	public override bool step(ref float dt)
	{
		mCallBack();
		return true;
	}
}
