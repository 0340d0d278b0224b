using UnityEngine;

/// <summary>
/// Base of the tween actions. Only the outermost action is started with runAction; containers
/// drive their children through startAction, step and update.
/// </summary>
public class CAction : MonoBehaviour
{
	protected float mfDuration;
	private float mfElapsed;
	private bool mbRunning;

	public void runAction()
	{
		startAction();
		mbRunning = true;
	}

	// Protected rather than private so a reflection lookup on the subclass still finds it.
	protected void Update()
	{
		if(mbRunning)
		{
			float fDt = Time.deltaTime;
			mbRunning = !step(ref fDt);
		}
	}

	public float getDuration()
	{
		return mfDuration;
	}

	public virtual void startAction()
	{
		mfElapsed = 0;
	}

	// Advances by dt and returns true once finished. dt is left holding the time the action did
	// not use: 0 while unfinished, so containers can hand the rest on to the next child.
	public virtual bool step(ref float dt)
	{
		float fDuration = Mathf.Max(mfDuration, 0);
		mfElapsed += dt;
		dt = Mathf.Max(mfElapsed - fDuration, 0);
		update(fDuration > 0 ? Mathf.Clamp01(mfElapsed / fDuration) : 1);
		return mfElapsed >= fDuration;
	}

	// Applies progress t, 0 at the start and 1 at the end; eases may push it past either.
	public virtual void update(float t)
	{
	}
}
