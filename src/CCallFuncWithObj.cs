using UnityEngine;

public class CCallFuncWithObj : CAction
{
	public delegate void CallBack(GameObject obj);

	private CallBack mCallBack;
	private GameObject mObj;

	public void actionWithCallBack(CallBack callBack, GameObject obj)
	{
		mCallBack = callBack;
		mObj = obj;
	}

	// Takes no time, so the whole of dt is passed on.
	public override bool step(ref float dt)
	{
		mCallBack(mObj);
		return true;
	}
}
