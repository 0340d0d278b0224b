// Stand-ins for Unity's camera and physics, plain: an orthographic camera looking down on the
// table (100 pixels a unit), boxes taken from each collider's position, rotation and scale, and
// rigidbodies that fall, slide, push out of the boxes they touch (and apart from each other) and
// come to rest. Not PhysX.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 3.84f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position
				+ transform.right * ((position.x - Screen.width / 2f) * UnitsPerPixel)
				+ transform.up * ((position.y - Screen.height / 2f) * UnitsPerPixel)
				+ transform.forward * nearClipPlane;
			return new Ray(origin, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + Vector3.Dot(d, transform.right) / UnitsPerPixel,
				Screen.height / 2f + Vector3.Dot(d, transform.up) / UnitsPerPixel, Vector3.Dot(d, transform.forward));
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public PhysicMaterial material;

		internal bool Live { get { return gameObject.activeInHierarchy && !gameObject.mIsAsset; } }

		// The point of this box nearest to p, found in the box's own axes.
		internal Vector3 ClosestPoint(Vector3 p)
		{
			Transform t = transform;
			Vector3 d = p - t.position, result = t.position;
			Vector3[] axes = { t.right, t.up, t.forward };
			float[] half = { Mathf.Abs(t.localScale.x) / 2, Mathf.Abs(t.localScale.y) / 2, Mathf.Abs(t.localScale.z) / 2 };
			for (int i = 0; i < 3; i++)
				result += axes[i] * Math.Clamp(Vector3.Dot(d, axes[i]), -half[i], half[i]);
			return result;
		}

		internal bool Raycast(Vector3 origin, Vector3 direction, out float distance)
		{
			Transform t = transform;
			Vector3 d = origin - t.position;
			Vector3[] axes = { t.right, t.up, t.forward };
			float[] half = { Mathf.Abs(t.localScale.x) / 2, Mathf.Abs(t.localScale.y) / 2, Mathf.Abs(t.localScale.z) / 2 };
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = Vector3.Dot(d, axes[i]), v = Vector3.Dot(direction, axes[i]);
				if (Mathf.Abs(v) < 1e-6f)
				{
					if (Mathf.Abs(o) > half[i])
						return false;
					continue;
				}
				float t1 = (-half[i] - o) / v, t2 = (half[i] - o) / v;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		const float Gravity = 9.81f, Friction = 4f, RestSpeed = 0.05f;
		Vector3 mVelocity;
		bool mSleeping;
		int miRestFrames;
		[NonSerialized] internal HashSet<Collider> mContacts = new HashSet<Collider>();

		public bool isKinematic;

		public Vector3 velocity
		{
			get { return mVelocity; }
			set
			{
				mVelocity = value;
				if (value.magnitude > 0)
				{
					mSleeping = false;
					miRestFrames = 0;
				}
			}
		}

		/// <summary>A kinematic body counts as asleep.</summary>
		public bool IsSleeping()
		{
			return mSleeping || isKinematic;
		}

		// One step: gravity, move, push out of every box it overlaps (the die is taken as a ball
		// of half its smallest side) and away from other bodies, slide with friction on the floor,
		// and report contacts.
		internal void Step(float dt, List<Collider> colliders)
		{
			Collider own = collider;
			if (isKinematic || mSleeping || own == null)
				return;
			mVelocity.y -= Gravity * dt;
			Transform t = transform;
			t.position += mVelocity * dt;
			float radius = Math.Min(Mathf.Abs(t.localScale.x), Math.Min(Mathf.Abs(t.localScale.y), Mathf.Abs(t.localScale.z))) / 2;
			bool grounded = false;
			HashSet<Collider> touching = new HashSet<Collider>();
			foreach (Collider other in colliders)
			{
				if (other.gameObject == gameObject)
					continue;
				// Another body is met side by side, as a disc on the table, so dice never stack.
				bool body = other.rigidbody != null;
				Vector3 away = body ? new Vector3(t.position.x - other.transform.position.x, 0, t.position.z - other.transform.position.z)
					: t.position - other.ClosestPoint(t.position);
				float distance = away.magnitude, reach = body ? 2 * radius : radius;
				if (distance >= reach)
					continue;
				Vector3 normal = distance > 1e-5f ? away / distance : body ? Vector3.right : Vector3.up;
				t.position += normal * (reach - distance);
				float into = Vector3.Dot(mVelocity, normal);
				if (into < 0)
					mVelocity -= normal * into;
				if (normal.y > 0.7f)
					grounded = true;
				touching.Add(other);
			}
			if (grounded)
			{
				Vector3 flat = new Vector3(mVelocity.x, 0, mVelocity.z);
				float speed = flat.magnitude, slowed = Math.Max(0, speed - Friction * dt);
				if (speed > 0)
					mVelocity = new Vector3(flat.x * slowed / speed, Math.Max(0, mVelocity.y), flat.z * slowed / speed);
				miRestFrames = mVelocity.magnitude < RestSpeed ? miRestFrames + 1 : 0;
				if (miRestFrames >= 10)
				{
					mSleeping = true;
					mVelocity = Vector3.zero;
				}
			}
			foreach (Collider other in touching)
				Report(other, mContacts.Contains(other) ? "OnCollisionStay" : "OnCollisionEnter");
			mContacts = touching;
		}

		void Report(Collider other, string message)
		{
			StandIn.Engine.SendCollision(gameObject, message, new Collision { gameObject = other.gameObject, rigidbody = other.rigidbody });
			// A body that moves itself reports its own side of the contact.
			Rigidbody body = other.rigidbody;
			if (body == null || body.isKinematic || body.mSleeping)
				StandIn.Engine.SendCollision(other.gameObject, message, new Collision { gameObject = gameObject, rigidbody = this });
		}
	}

	public static class Physics
	{
		/// <summary>The nearest live collider box along the ray, within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in StandIn.Engine.Colliders())
			{
				float d;
				if (c.Raycast(origin, direction, out d) && d <= distance && (!hit || d < hitInfo.distance))
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
					hit = true;
				}
			}
			return hit;
		}
	}
}
