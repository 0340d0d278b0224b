// Stand-in for Unity's Transform. Positions are kept in world space; moving a parent moves its
// children with it. Rotation is kept as Euler angles and applied in Unity's order (Z, then X,
// then Y) in Unity's left-handed axes, so right, up and forward match the engine's.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 mPosition;
		Vector3 mEuler;
		Vector3 mScale = Vector3.one;
		Transform mParent;
		readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 position
		{
			get { return mPosition; }
			set
			{
				Vector3 delta = value - mPosition;
				mPosition = value;
				foreach (Transform child in mChildren)
					child.position += delta;
			}
		}

		public Vector3 localScale
		{
			get { return mScale; }
			set { mScale = value; }
		}

		public Vector3 eulerAngles
		{
			get { return mEuler; }
			set { mEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(mEuler.x, mEuler.y, mEuler.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 right { get { return Rotate(Vector3.right); } }
		public Vector3 up { get { return Rotate(Vector3.up); } }
		public Vector3 forward { get { return Rotate(Vector3.forward); } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
			}
		}

		/// <summary>The direct child with this name, active or not.</summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in mChildren)
			{
				if (child.name == name)
					return child;
			}
			return null;
		}

		public int GetChildCount()
		{
			return mChildren.Count;
		}

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		internal void CopyPose(Transform source)
		{
			mPosition = source.mPosition;
			mEuler = source.mEuler;
			mScale = source.mScale;
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		Vector3 Rotate(Vector3 v)
		{
			float rx = mEuler.x * Mathf.Deg2Rad, ry = mEuler.y * Mathf.Deg2Rad, rz = mEuler.z * Mathf.Deg2Rad;
			// Z: x turns toward y.
			v = new Vector3(v.x * Mathf.Cos(rz) - v.y * Mathf.Sin(rz), v.x * Mathf.Sin(rz) + v.y * Mathf.Cos(rz), v.z);
			// X: y turns toward z (a positive tilt points forward down).
			v = new Vector3(v.x, v.y * Mathf.Cos(rx) - v.z * Mathf.Sin(rx), v.y * Mathf.Sin(rx) + v.z * Mathf.Cos(rx));
			// Y: z turns toward x.
			return new Vector3(v.x * Mathf.Cos(ry) + v.z * Mathf.Sin(ry), v.y, -v.x * Mathf.Sin(ry) + v.z * Mathf.Cos(ry));
		}
	}
}
