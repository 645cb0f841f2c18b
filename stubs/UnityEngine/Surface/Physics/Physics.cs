// Stand-in for UnityEngine physics (Physics, RaycastHit, Collision, ...): settings are kept, queries hit nothing (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }

	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }

	/// <summary>What a ray or shape cast hit.</summary>
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Vector3 barycentricCoordinate { get; set; }
		public int triangleIndex { get { return -1; } }
		public Vector2 textureCoord { get { return Vector2.zero; } }
		public Vector2 textureCoord2 { get { return Vector2.zero; } }
		public Vector2 lightmapCoord { get { return Vector2.zero; } }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return this.collider != null ? this.collider.attachedRigidbody : null; } }
		public Transform transform
		{
			get
			{
				Rigidbody tmpBody = this.rigidbody;
				if (tmpBody != null)
					return tmpBody.transform;
				return this.collider != null ? this.collider.transform : null;
			}
		}
	}

	/// <summary>One contact of a collision.</summary>
	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider thisCollider { get; set; }
		public Collider otherCollider { get; set; }
		public float separation { get; set; }
	}

	/// <summary>What OnCollisionEnter/Stay/Exit receive.</summary>
	public class Collision
	{
		private ContactPoint[] m_Contacts = new ContactPoint[0];

		public Vector3 relativeVelocity { get; set; }
		public Vector3 impulse { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return this.collider != null ? this.collider.attachedRigidbody : null; } }
		public Transform transform { get { return this.rigidbody != null ? this.rigidbody.transform : (this.collider != null ? this.collider.transform : null); } }
		public GameObject gameObject { get { return this.collider != null ? this.collider.gameObject : null; } }
		public ContactPoint[] contacts { get { return this.m_Contacts; } set { this.m_Contacts = value ?? new ContactPoint[0]; } }
		public int contactCount { get { return this.m_Contacts.Length; } }
		public ContactPoint GetContact(int pIndex) { return this.m_Contacts[pIndex]; }

		public int GetContacts(ContactPoint[] pContacts)
		{
			int tmpCount = Math.Min(pContacts.Length, this.m_Contacts.Length);
			Array.Copy(this.m_Contacts, pContacts, tmpCount);
			return tmpCount;
		}
	}

	/// <summary>What OnControllerColliderHit receives.</summary>
	public class ControllerColliderHit
	{
		public CharacterController controller { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return this.collider != null ? this.collider.attachedRigidbody : null; } }
		public GameObject gameObject { get { return this.collider != null ? this.collider.gameObject : null; } }
		public Transform transform { get { return this.collider != null ? this.collider.transform : null; } }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Vector3 moveDirection { get; set; }
		public float moveLength { get; set; }
	}

	/// <summary>Friction and bounce settings of a collider.</summary>
	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string pName) { this.name = pName; }

		public float dynamicFriction { get; set; } = 0.6f;
		public float staticFriction { get; set; } = 0.6f;
		public float bounciness { get; set; }
		public PhysicMaterialCombine frictionCombine { get; set; }
		public PhysicMaterialCombine bounceCombine { get; set; }
	}

	/// <summary>Global physics settings and scene queries. There is no simulation: every query hits nothing.</summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		private static readonly bool[,] s_IgnoredLayers = new bool[32, 32];
		private static readonly HashSet<long> s_IgnoredPairs = new HashSet<long>();

		#region Settings
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		public static float defaultContactOffset { get; set; } = 0.01f;
		public static float bounceThreshold { get; set; } = 2f;
		public static float sleepThreshold { get; set; } = 0.005f;
		public static int defaultSolverIterations { get; set; } = 6;
		public static int defaultSolverVelocityIterations { get; set; } = 1;
		public static bool queriesHitTriggers { get; set; } = true;
		public static bool queriesHitBackfaces { get; set; }
		public static bool autoSimulation { get; set; } = true;
		public static bool autoSyncTransforms { get; set; } = true;

		public static void Simulate(float pStep) { }
		public static void SyncTransforms() { }
		#endregion

		#region Collision matrix
		public static void IgnoreLayerCollision(int pLayer1, int pLayer2) { IgnoreLayerCollision(pLayer1, pLayer2, true); }

		public static void IgnoreLayerCollision(int pLayer1, int pLayer2, bool pIgnore)
		{
			if (pLayer1 < 0 || pLayer1 > 31 || pLayer2 < 0 || pLayer2 > 31)
				throw new ArgumentException("layer numbers must be between 0 and 31");
			s_IgnoredLayers[pLayer1, pLayer2] = pIgnore;
			s_IgnoredLayers[pLayer2, pLayer1] = pIgnore;
		}

		public static bool GetIgnoreLayerCollision(int pLayer1, int pLayer2) { return s_IgnoredLayers[pLayer1, pLayer2]; }

		private static long PairKey(Collider pA, Collider pB)
		{
			int tmpA = pA.GetInstanceID(), tmpB = pB.GetInstanceID();
			return tmpA < tmpB ? ((long)tmpA << 32) | (uint)tmpB : ((long)tmpB << 32) | (uint)tmpA;
		}

		public static void IgnoreCollision(Collider pCollider1, Collider pCollider2) { IgnoreCollision(pCollider1, pCollider2, true); }

		public static void IgnoreCollision(Collider pCollider1, Collider pCollider2, bool pIgnore)
		{
			if (pCollider1 == null || pCollider2 == null)
				return;
			if (pIgnore)
				s_IgnoredPairs.Add(PairKey(pCollider1, pCollider2));
			else
				s_IgnoredPairs.Remove(PairKey(pCollider1, pCollider2));
		}

		public static bool GetIgnoreCollision(Collider pCollider1, Collider pCollider2)
		{
			return pCollider1 != null && pCollider2 != null && s_IgnoredPairs.Contains(PairKey(pCollider1, pCollider2));
		}
		#endregion

		#region Raycasts
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection) { return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, float pMaxDistance) { return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, float pMaxDistance, int pLayerMask) { return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, float pMaxDistance, int pLayerMask, QueryTriggerInteraction pQuery) { return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance, int pLayerMask) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance, int pLayerMask, QueryTriggerInteraction pQuery) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay) { return false; }
		public static bool Raycast(Ray pRay, float pMaxDistance) { return false; }
		public static bool Raycast(Ray pRay, float pMaxDistance, int pLayerMask) { return false; }
		public static bool Raycast(Ray pRay, float pMaxDistance, int pLayerMask, QueryTriggerInteraction pQuery) { return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo, float pMaxDistance) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo, float pMaxDistance, int pLayerMask) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo, float pMaxDistance, int pLayerMask, QueryTriggerInteraction pQuery) { pHitInfo = new RaycastHit(); return false; }

		public static RaycastHit[] RaycastAll(Vector3 pOrigin, Vector3 pDirection, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new RaycastHit[0]; }
		public static RaycastHit[] RaycastAll(Ray pRay, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new RaycastHit[0]; }
		public static int RaycastNonAlloc(Vector3 pOrigin, Vector3 pDirection, RaycastHit[] pResults, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return 0; }
		public static int RaycastNonAlloc(Ray pRay, RaycastHit[] pResults, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return 0; }

		public static bool Linecast(Vector3 pStart, Vector3 pEnd, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return false; }
		public static bool Linecast(Vector3 pStart, Vector3 pEnd, out RaycastHit pHitInfo, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }
		#endregion

		#region Shape casts and overlaps
		public static bool SphereCast(Vector3 pOrigin, float pRadius, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }
		public static bool SphereCast(Ray pRay, float pRadius, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return false; }
		public static bool SphereCast(Ray pRay, float pRadius, out RaycastHit pHitInfo, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }
		public static RaycastHit[] SphereCastAll(Vector3 pOrigin, float pRadius, Vector3 pDirection, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new RaycastHit[0]; }
		public static RaycastHit[] SphereCastAll(Ray pRay, float pRadius, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new RaycastHit[0]; }
		public static int SphereCastNonAlloc(Vector3 pOrigin, float pRadius, Vector3 pDirection, RaycastHit[] pResults, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return 0; }
		public static bool CapsuleCast(Vector3 pPoint1, Vector3 pPoint2, float pRadius, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }
		public static bool BoxCast(Vector3 pCenter, Vector3 pHalfExtents, Vector3 pDirection, out RaycastHit pHitInfo, Quaternion pOrientation, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }

		public static Collider[] OverlapSphere(Vector3 pPosition, float pRadius, int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new Collider[0]; }
		public static int OverlapSphereNonAlloc(Vector3 pPosition, float pRadius, Collider[] pResults, int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return 0; }
		public static Collider[] OverlapBox(Vector3 pCenter, Vector3 pHalfExtents, Quaternion pOrientation = default(Quaternion), int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new Collider[0]; }
		public static int OverlapBoxNonAlloc(Vector3 pCenter, Vector3 pHalfExtents, Collider[] pResults, Quaternion pOrientation = default(Quaternion), int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return 0; }
		public static Collider[] OverlapCapsule(Vector3 pPoint0, Vector3 pPoint1, float pRadius, int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new Collider[0]; }
		public static bool CheckSphere(Vector3 pPosition, float pRadius, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return false; }
		public static bool CheckBox(Vector3 pCenter, Vector3 pHalfExtents, Quaternion pOrientation = default(Quaternion), int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return false; }
		public static bool CheckCapsule(Vector3 pStart, Vector3 pEnd, float pRadius, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return false; }
		#endregion
	}
}
