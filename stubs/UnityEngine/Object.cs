// Stand-in for Unity's UnityEngine.Object: names, Instantiate and Destroy, and the "fake null" by
// which a destroyed object compares equal to null. Not the engine: a plain headless replacement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		[NonSerialized] string mName = "";

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		internal virtual bool IsDestroyed { get { return mDestroyed; } }

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.IsDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Destruction takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				StandIn.Engine.QueueDestroy(obj);
		}

		public static Object Instantiate(Object original)
		{
			GameObject clone = Clone(original);
			StandIn.Engine.AwakeTree(clone);
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Clone(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			StandIn.Engine.AwakeTree(clone);
			return clone;
		}

		// Clones a whole hierarchy, copies each component's serialized fields the way Unity does
		// and points references inside the cloned tree at their clones.
		static GameObject Clone(Object original)
		{
			// Only a GameObject can be cloned here, because passing a Component fails on this
			// cast. Unity accepts a Component, clones that component's whole GameObject and
			// returns the copy of the component.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneObjects(source, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			return root;
		}

		static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.mActiveSelf = source.mActiveSelf;
			map[source] = go;
			Transform st = source.transform, t = go.transform;
			t.CopyPose(st);
			map[st] = t;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform)
					continue;
				map[c] = go.AddComponentSilently(c.GetType());
			}
			for (int i = 0; i < st.GetChildCount(); i++)
				CloneObjects(st.GetChild(i).gameObject, map).transform.parent = t;
			return go;
		}

		static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
			{
				bool engine = type.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					// Private fields of game scripts are never copied, even when they carry
					// [SerializeField]. Unity copies private fields that carry that attribute.
					if (!engine && !f.IsPublic)
						continue;
					object value = f.GetValue(source);
					if (!engine && !IsSerializable(f.FieldType))
						continue;
					f.SetValue(target, CloneValue(value, map, engine));
				}
			}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializable(t.GetGenericArguments()[0]);
			if (t.Namespace != null && t.Namespace.StartsWith("System"))
				return false;
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CloneValue(object value, Dictionary<Object, Object> map, bool engine)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			Object uo = value as Object;
			if (!ReferenceEquals(uo, null))
			{
				// Each clone gets its own copy of every Material held by an engine component, so
				// no two clones share one. In Unity a cloned renderer shares its material until
				// .material is first read.
				if (engine && uo is Material)
					return new Material((Material)uo);
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CloneValue(array.GetValue(i), map, engine), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CloneValue(item, map, engine));
				return copy;
			}
			if (value.GetType().IsValueType || !value.GetType().IsDefined(typeof(SerializableAttribute), false))
				return value;
			object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(clone, CloneValue(f.GetValue(value), map, engine));
			return clone;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
