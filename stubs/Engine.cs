// The host side of the stand-in engine (not part of Unity's API): it keeps the scene, loads it,
// runs frames in fixed simulated time (Awake, Start, physics, Update, coroutines, OnGUI, then the
// destruction of what was destroyed), sends touches and keys for one frame, and records what the
// phone services were asked for, so a console start or a test can play the game headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
			public bool stopped;
		}

		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Routine> sRoutines = new List<Routine>();
		static readonly List<UnityEngine.Object> sDestroyQueue = new List<UnityEngine.Object>();
		static readonly Dictionary<string, MethodInfo> sMessages = new Dictionary<string, MethodInfo>();
		static bool sLoading;
		static int sFrame;

		/// <summary>What the GUI drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		/// <summary>Requests made to the phone services (ads, leaderboard, store, quit).</summary>
		public static readonly List<string> Requests = new List<string>();
		/// <summary>Exceptions thrown by the game's scripts; the frame goes on, as in Unity.</summary>
		public static readonly List<string> Errors = new List<string>();

		public static bool HasQuit { get; internal set; }
		static float Now { get { return sFrame * FrameTime; } }

		public static IEnumerable<GameObject> SceneObjects
		{
			get
			{
				foreach (GameObject go in sObjects.ToArray())
				{
					if (!go.mIsAsset && !go.mDestroyed)
						yield return go;
				}
			}
		}

		/// <summary>Empties the scene and starts over: a new launch of the game.</summary>
		public static void Reset(string prefsPath, int seed, int width, int height)
		{
			foreach (GameObject go in sObjects.ToArray())
			{
				if (go.transform.parent == null)
					DestroyTree(go);
			}
			sObjects.Clear();
			sRoutines.Clear();
			sDestroyQueue.Clear();
			Drawn.Clear();
			Requests.Clear();
			Errors.Clear();
			sFrame = 0;
			HasQuit = false;
			Input.sDown = false;
			Input.sKey = KeyCode.None;
			PlayerPrefs.Load(prefsPath);
			UnityEngine.Random.seed = seed;
			Screen.SetResolution(width, height, false);
			Unibiller.Reset();
		}

		/// <summary>Objects made inside build wake together once it returns, as a loaded scene does.</summary>
		public static void LoadScene(Action build)
		{
			sLoading = true;
			build();
			sLoading = false;
			foreach (GameObject go in SceneObjects)
			{
				if (go.transform.parent == null)
					AwakeTree(go);
			}
		}

		/// <summary>Makes a hierarchy a prefab: an asset that is only ever instantiated.</summary>
		public static GameObject MakeAsset(GameObject root)
		{
			root.mIsAsset = true;
			for (int i = 0; i < root.transform.GetChildCount(); i++)
				MakeAsset(root.transform.GetChild(i).gameObject);
			return root;
		}

		/// <summary>Touches the screen (pixels, origin at the bottom left) in the next frame.</summary>
		public static void Touch(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.sDown = true;
		}

		public static void PressKey(KeyCode key)
		{
			Input.sKey = key;
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !HasQuit; frames--)
				Frame();
		}

		public static void Frame()
		{
			sFrame++;
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (!mb.mStarted)
				{
					mb.mStarted = true;
					Send(mb, "Start");
				}
			}
			List<Collider> colliders = new List<Collider>(Colliders());
			foreach (GameObject go in SceneObjects)
			{
				Rigidbody body = go.rigidbody;
				if (body != null && go.activeInHierarchy)
					body.Step(FrameTime, colliders);
			}
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.mStarted)
					Send(mb, "Update");
			}
			foreach (Routine r in sRoutines.ToArray())
			{
				if (r.stopped || r.frame >= sFrame || Now < r.resumeAt - 1e-4f)
					continue;
				if (r.owner.IsDestroyed || !r.owner.gameObject.activeInHierarchy || !Advance(r))
					r.stopped = true;
			}
			sRoutines.RemoveAll(r => r.stopped);
			Drawn.Clear();
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb.mStarted)
					Send(mb, "OnGUI");
			}
			DestroyQueued();
			Input.sDown = false;
			Input.sKey = KeyCode.None;
		}

		internal static void Register(GameObject go)
		{
			sObjects.Add(go);
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in SceneObjects)
			{
				Collider c = go.collider;
				if (c != null && go.activeInHierarchy)
					yield return c;
			}
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			foreach (GameObject go in SceneObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && mb.mAwoken && !mb.IsDestroyed && go.activeInHierarchy)
						yield return mb;
				}
			}
		}

		static bool IsAsset(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				if (t.gameObject.mIsAsset)
					return true;
			}
			return false;
		}

		/// <summary>Awake for every component of an active scene hierarchy that has not woken yet.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (sLoading || IsAsset(go) || !go.activeInHierarchy)
				return;
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.mAwoken)
				{
					mb.mAwoken = true;
					Send(mb, "Awake");
				}
			}
			for (int i = 0; i < go.transform.GetChildCount(); i++)
				AwakeTree(go.transform.GetChild(i).gameObject);
		}

		/// <summary>The most derived method of that name and signature, of any visibility.</summary>
		internal static MethodInfo FindMessage(Type type, string name, Type[] parameters)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (sMessages.TryGetValue(key, out method))
				return method;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
				method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
			sMessages[key] = method;
			return method;
		}

		static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			Type[] types = args.Length == 0 ? Type.EmptyTypes : new[] { args[0].GetType() };
			MethodInfo method = FindMessage(mb.GetType(), message, types);
			if (method == null)
				return;
			try
			{
				method.Invoke(mb, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				LogError(e.InnerException);
			}
		}

		static void LogError(Exception e)
		{
			Errors.Add(e.ToString());
			Console.Error.WriteLine("[error] " + e);
		}

		internal static void SendCollision(GameObject go, string message, Collision collision)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.enabled && mb.mAwoken)
					Send(mb, message, collision);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, name = name, body = body };
			if (Advance(r))
				sRoutines.Add(r);
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				LogError(e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Now + (wait == null ? 0 : wait.mSeconds);
			r.frame = sFrame;
			return true;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Routine r in sRoutines)
			{
				if (r.owner == owner && r.name == name)
					r.stopped = true;
			}
		}

		internal static void StopCoroutinesIn(GameObject go)
		{
			foreach (Routine r in sRoutines)
			{
				for (Transform t = r.owner.transform; t != null; t = t.parent)
				{
					if (t.gameObject == go)
						r.stopped = true;
				}
			}
		}

		internal static void QueueDestroy(UnityEngine.Object obj)
		{
			sDestroyQueue.Add(obj);
		}

		static void DestroyQueued()
		{
			UnityEngine.Object[] queued = sDestroyQueue.ToArray();
			sDestroyQueue.Clear();
			foreach (UnityEngine.Object obj in queued)
			{
				GameObject go = obj as GameObject;
				if (go == null)
					continue;
				StopCoroutinesIn(go);
				go.transform.parent = null;
				DestroyTree(go);
			}
		}

		static void DestroyTree(GameObject go)
		{
			for (int i = 0; i < go.transform.GetChildCount(); i++)
				DestroyTree(go.transform.GetChild(i).gameObject);
			foreach (Component c in go.mComponents)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.mAwoken)
					Send(mb, "OnDestroy");
			}
			go.mDestroyed = true;
			sObjects.Remove(go);
		}
	}
}
