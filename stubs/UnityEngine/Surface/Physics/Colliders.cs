// Stand-in for UnityEngine Collider, BoxCollider, SphereCollider, CapsuleCollider, MeshCollider, CharacterController and Rigidbody: data holders with no simulation.
using System;

namespace UnityEngine
{
	/// <summary>Base of the colliders. Holds its settings; the stand-in simulates no contacts.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>The rigidbody on this object or on a parent.</summary>
		public Rigidbody attachedRigidbody { get { return this.gameObject != null ? this.GetComponentInParent<Rigidbody>() : null; } }

		/// <summary>The world-space box around the collider, from its shape and the transform.</summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(this.transform != null ? this.transform.position : Vector3.zero, Vector3.zero); }
		}

		/// <summary>A box of local pCenter and pSize carried into world space.</summary>
		internal Bounds WorldBounds(Vector3 pCenter, Vector3 pSize)
		{
			Transform tmpTransform = this.transform;
			if (tmpTransform == null)
				return new Bounds(pCenter, pSize);
			Vector3 tmpScale = tmpTransform.lossyScale;
			Vector3 tmpExtents = Vector3.Scale(pSize, new Vector3(Math.Abs(tmpScale.x), Math.Abs(tmpScale.y), Math.Abs(tmpScale.z))) * 0.5f;
			Quaternion tmpRotation = tmpTransform.rotation;
			Vector3 tmpRight = tmpRotation * new Vector3(tmpExtents.x, 0f, 0f);
			Vector3 tmpUp = tmpRotation * new Vector3(0f, tmpExtents.y, 0f);
			Vector3 tmpForward = tmpRotation * new Vector3(0f, 0f, tmpExtents.z);
			Vector3 tmpWorldExtents = new Vector3(
				Math.Abs(tmpRight.x) + Math.Abs(tmpUp.x) + Math.Abs(tmpForward.x),
				Math.Abs(tmpRight.y) + Math.Abs(tmpUp.y) + Math.Abs(tmpForward.y),
				Math.Abs(tmpRight.z) + Math.Abs(tmpUp.z) + Math.Abs(tmpForward.z));
			return new Bounds(tmpTransform.TransformPoint(pCenter), tmpWorldExtents * 2f);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return this.WorldBounds(this.center, this.size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public override Bounds bounds { get { return this.WorldBounds(this.center, Vector3.one * (this.radius * 2f)); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		/// <summary>0 = x, 1 = y, 2 = z.</summary>
		public int direction { get; set; } = 1;

		public override Bounds bounds
		{
			get
			{
				Vector3 tmpSize = Vector3.one * (this.radius * 2f);
				tmpSize[this.direction] = Math.Max(this.height, this.radius * 2f);
				return this.WorldBounds(this.center, tmpSize);
			}
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }

		public override Bounds bounds
		{
			get { return this.sharedMesh != null ? this.WorldBounds(this.sharedMesh.bounds.center, this.sharedMesh.bounds.size) : base.bounds; }
		}
	}

	/// <summary>
	/// A capsule mover. Move really moves the transform; with no world geometry to collide with, the height the
	/// controller had at its first move is taken as flat ground: it can't sink below it and is grounded on it.
	/// </summary>
	public class CharacterController : Collider
	{
		private bool m_HasGround;
		private float m_GroundY;

		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float minMoveDistance { get; set; } = 0.001f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public override Bounds bounds
		{
			get
			{
				Vector3 tmpSize = new Vector3(this.radius * 2f, Math.Max(this.height, this.radius * 2f), this.radius * 2f);
				return this.WorldBounds(this.center, tmpSize);
			}
		}

		public CollisionFlags Move(Vector3 pMotion)
		{
			Transform tmpTransform = this.transform;
			Vector3 tmpStart = tmpTransform.position;
			if (!this.m_HasGround)
			{
				this.m_HasGround = true;
				this.m_GroundY = tmpStart.y;
			}
			Vector3 tmpTarget = tmpStart + pMotion;
			CollisionFlags tmpFlags = CollisionFlags.None;
			if (tmpTarget.y <= this.m_GroundY && pMotion.y <= 0f)
			{
				tmpTarget.y = this.m_GroundY;
				tmpFlags |= CollisionFlags.Below;
			}
			if (pMotion.sqrMagnitude >= this.minMoveDistance * this.minMoveDistance || tmpFlags != CollisionFlags.None)
				tmpTransform.position = tmpTarget;
			float tmpDelta = Time.deltaTime;
			this.velocity = tmpDelta > 0f ? (tmpTransform.position - tmpStart) / tmpDelta : Vector3.zero;
			this.isGrounded = (tmpFlags & CollisionFlags.Below) != 0;
			return tmpFlags;
		}
	}

	/// <summary>A physics body: keeps its settings; forces are not simulated.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public void AddForce(Vector3 pForce) { }
		public void AddForce(Vector3 pForce, ForceMode pMode) { }
		public void AddTorque(Vector3 pTorque) { }
		public void AddTorque(Vector3 pTorque, ForceMode pMode) { }
		public void AddForceAtPosition(Vector3 pForce, Vector3 pPosition, ForceMode pMode) { }
		public void AddExplosionForce(float pExplosionForce, Vector3 pExplosionPosition, float pExplosionRadius) { }
	}
}
