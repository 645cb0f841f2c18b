// Stand-in for UnityEngine physics (Physics, RaycastHit, Collision, ...): settings are kept, queries hit nothing (no simulation).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's ForceMode also has Force and VelocityChange; only these two members exist here.
	/// </summary>
	public enum ForceMode { Acceleration = 5, Impulse = 1 }

	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1 }

	[Flags]
	public enum CollisionFlags { None = 0, Below = 4 }

	/// <summary>What a ray or shape cast hit.</summary>
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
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

	/// <summary>What OnCollisionEnter/Stay/Exit receive.</summary>
	public class Collision
	{
	}

	/// <summary>What OnControllerColliderHit receives.</summary>
	public class ControllerColliderHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
	}

	/// <summary>Global physics settings and scene queries. There is no simulation: every query hits nothing.</summary>
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		#region Settings
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		#endregion

		#region Collision matrix
		public static void IgnoreLayerCollision(int pLayer1, int pLayer2) { IgnoreLayerCollision(pLayer1, pLayer2, true); }

		/// <summary>
		/// The layer numbers are only checked here: the pair and pIgnore are not recorded, whereas
		/// Unity keeps them in its layer collision matrix.
		/// </summary>
		public static void IgnoreLayerCollision(int pLayer1, int pLayer2, bool pIgnore)
		{
			if (pLayer1 < 0 || pLayer1 > 31 || pLayer2 < 0 || pLayer2 > 31)
				throw new ArgumentException("layer numbers must be between 0 and 31");
		}
		#endregion

		#region Raycasts
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo) { pHitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray pRay, out RaycastHit pHitInfo, float pMaxDistance) { pHitInfo = new RaycastHit(); return false; }
		#endregion

		#region Shape casts and overlaps
		public static bool SphereCast(Vector3 pOrigin, float pRadius, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance = float.PositiveInfinity, int pLayerMask = DefaultRaycastLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { pHitInfo = new RaycastHit(); return false; }

		public static Collider[] OverlapSphere(Vector3 pPosition, float pRadius, int pLayerMask = AllLayers, QueryTriggerInteraction pQuery = QueryTriggerInteraction.UseGlobal) { return new Collider[0]; }
		#endregion
	}
}
