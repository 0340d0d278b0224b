// Stand-ins for Unity's Component, Behaviour and MonoBehaviour: the shortcuts to sibling
// components, and coroutines started and stopped by name, resumed by the frame loop.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }

		internal override bool IsDestroyed { get { return mDestroyed || mGameObject.mDestroyed; } }

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public GUIText guiText { get { return mGameObject.guiText; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Collider collider { get { return mGameObject.collider; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public AudioSource audio { get { return mGameObject.audio; } }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			// Setting this here sends no OnEnable or OnDisable message, unlike Unity, which does.
			set { mEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;

		/// <summary>Runs the named private IEnumerator method up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = StandIn.Engine.FindMessage(GetType(), methodName, Type.EmptyTypes);
			// This stub returns nothing and throws if no method has that name, unlike Unity, which
			// returns a Coroutine and logs an error.
			StandIn.Engine.StartCoroutine(this, methodName, (IEnumerator)method.Invoke(this, null));
		}

		public void StopCoroutine(string methodName)
		{
			StandIn.Engine.StopCoroutine(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}
}
