// Stand-in for Unity's GameObject: components, tags, activation, and the scene look-ups. Prefabs
// (assets) are not scene objects: Find never returns them and they never run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mIsAsset;
		readonly Transform mTransform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			mTransform = (Transform)AddComponentSilently(typeof(Transform));
			StandIn.Engine.Register(this);
		}

		public Transform transform { get { return mTransform; } }

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
				return;
			mActiveSelf = value;
			if (value)
				StandIn.Engine.AwakeTree(this);
			else
				StandIn.Engine.StopCoroutinesIn(this);
		}

		internal Component AddComponentSilently(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			mComponents.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)AddComponentSilently(typeof(T));
			StandIn.Engine.AwakeTree(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>The first active scene object with this name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in StandIn.Engine.SceneObjects)
			{
				// Only the name is compared, so a path with slashes matches nothing, unlike Unity,
				// which follows such a path through the hierarchy.
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in StandIn.Engine.SceneObjects)
			{
				// A tag that no object has gives an empty array here, unlike Unity, which throws
				// for a tag that is not defined.
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			}
			return found.ToArray();
		}
	}
}
