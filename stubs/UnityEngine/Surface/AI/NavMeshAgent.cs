// Stand-in for UnityEngine.AI.NavMeshAgent: a straight-line mover towards its destination, stepped every frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
	/// <summary>
	/// A navigation agent. With no mesh to follow it walks straight at its destination: each frame it moves by
	/// speed * deltaTime until it is within stoppingDistance, facing where it goes. It is always on the mesh.
	/// </summary>
	public sealed class NavMeshAgent : Behaviour
	{
		private Vector3 m_Destination;
		private bool m_HasPath;
		private bool m_IsStopped;
		private Vector3 m_Velocity;
		private readonly NavMeshPath m_Path = new NavMeshPath();

		public NavMeshAgent() { CNavMeshAgentDriver.Register(this); }

		#region Settings
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool autoTraverseOffMeshLink { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public bool updateUpAxis { get; set; } = true;
		public float baseOffset { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int agentTypeID { get; set; }
		public int areaMask { get; set; } = NavMesh.AllAreas;
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public Object navMeshOwner { get { return null; } }
		#endregion

		#region State
		public bool isOnNavMesh { get { return this.isActiveAndEnabled; } }
		public bool isOnOffMeshLink { get { return false; } }
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return this.m_HasPath; } }
		public bool isPathStale { get { return false; } }
		public NavMeshPathStatus pathStatus { get { return this.m_HasPath ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid; } }
		public Vector3 velocity { get { return this.m_Velocity; } set { this.m_Velocity = value; } }
		public Vector3 desiredVelocity { get { return this.m_HasPath && !this.m_IsStopped ? this.ToDestination.normalized * this.speed : Vector3.zero; } }
		public Vector3 steeringTarget { get { return this.m_HasPath ? this.m_Destination : this.NavPosition; } }
		public Vector3 pathEndPosition { get { return this.steeringTarget; } }
		public Vector3 nextPosition { get { return this.NavPosition; } set { this.NavPosition = value; } }

		/// <summary>The agent's foot point: the transform less the base offset.</summary>
		private Vector3 NavPosition
		{
			get { return this.transform.position - new Vector3(0f, this.baseOffset, 0f); }
			set { this.transform.position = value + new Vector3(0f, this.baseOffset, 0f); }
		}

		private Vector3 ToDestination { get { return this.m_Destination - this.NavPosition; } }

		/// <summary>Straight-line distance left (0 with no path).</summary>
		public float remainingDistance { get { return this.m_HasPath ? this.ToDestination.magnitude : 0f; } }

		public Vector3 destination
		{
			get { return this.m_HasPath ? this.m_Destination : this.NavPosition; }
			set { this.SetDestination(value); }
		}

		public bool isStopped
		{
			get { return this.m_IsStopped; }
			set { this.m_IsStopped = value; if (value) this.m_Velocity = Vector3.zero; }
		}

		public NavMeshPath path
		{
			get { return this.m_Path; }
			set { if (value != null && value.m_Corners.Length > 0) this.SetPath(value); }
		}
		#endregion

		#region Commands
		public bool SetDestination(Vector3 pTarget)
		{
			if (!this.isOnNavMesh)
			{
				Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
				return false;
			}
			this.m_Destination = pTarget;
			this.m_HasPath = true;
			this.m_Path.SetStraight(this.NavPosition, pTarget);
			CNavMeshAgentDriver.Ensure();
			return true;
		}

		public bool SetPath(NavMeshPath pPath)
		{
			Vector3[] tmpCorners = pPath.corners;
			return tmpCorners.Length > 0 && this.SetDestination(tmpCorners[tmpCorners.Length - 1]);
		}

		public bool CalculatePath(Vector3 pTargetPosition, NavMeshPath pPath) { return NavMesh.CalculatePath(this.NavPosition, pTargetPosition, this.areaMask, pPath); }

		public void ResetPath()
		{
			this.m_HasPath = false;
			this.m_Velocity = Vector3.zero;
			this.m_Path.ClearCorners();
		}

		public bool Warp(Vector3 pNewPosition)
		{
			this.NavPosition = pNewPosition;
			this.ResetPath();
			return true;
		}

		public void Move(Vector3 pOffset) { this.NavPosition = this.NavPosition + pOffset; }

		[Obsolete("Set isStopped to true instead.")]
		public void Stop() { this.isStopped = true; }
		[Obsolete("Set isStopped to false instead.")]
		public void Resume() { this.isStopped = false; }

		public void CompleteOffMeshLink() { }
		public void ActivateCurrentOffMeshLink(bool pActivated) { }
		public bool FindClosestEdge(out NavMeshHit pHit) { return NavMesh.FindClosestEdge(this.NavPosition, out pHit, this.areaMask); }
		public bool Raycast(Vector3 pTargetPosition, out NavMeshHit pHit) { return NavMesh.Raycast(this.NavPosition, pTargetPosition, out pHit, this.areaMask); }

		public bool SamplePathPosition(int pAreaMask, float pMaxDistance, out NavMeshHit pHit)
		{
			return NavMesh.SamplePosition(Vector3.MoveTowards(this.NavPosition, this.destination, pMaxDistance), out pHit, pMaxDistance, pAreaMask);
		}

		public void SetAreaCost(int pAreaIndex, float pAreaCost) { NavMesh.SetAreaCost(pAreaIndex, pAreaCost); }
		public float GetAreaCost(int pAreaIndex) { return NavMesh.GetAreaCost(pAreaIndex); }
		#endregion

		#region Stepping
		/// <summary>One frame of movement.</summary>
		internal void Step(float pDeltaTime)
		{
			if (!this.m_HasPath || this.m_IsStopped || !this.isActiveAndEnabled || pDeltaTime <= 0f)
			{
				this.m_Velocity = Vector3.zero;
				return;
			}
			Vector3 tmpStart = this.NavPosition;
			Vector3 tmpDelta = this.m_Destination - tmpStart;
			float tmpDistance = tmpDelta.magnitude;
			if (tmpDistance <= Math.Max(this.stoppingDistance, 0.0001f))
			{
				this.m_Velocity = Vector3.zero;
				return;
			}
			float tmpStep = Math.Min(this.speed * pDeltaTime, tmpDistance - this.stoppingDistance);
			Vector3 tmpDirection = tmpDelta / tmpDistance;
			Vector3 tmpNext = tmpStart + tmpDirection * Math.Max(0f, tmpStep);
			this.m_Velocity = (tmpNext - tmpStart) / pDeltaTime;
			if (this.updatePosition)
				this.NavPosition = tmpNext;
			Vector3 tmpFlat = new Vector3(tmpDirection.x, 0f, tmpDirection.z);
			if (this.updateRotation && tmpFlat.sqrMagnitude > 1e-6f)
				this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.LookRotation(tmpFlat), this.angularSpeed * pDeltaTime);
		}
		#endregion
	}

	/// <summary>The hidden object whose Update steps every agent (made when an agent first gets a destination).</summary>
	internal sealed class CNavMeshAgentDriver : MonoBehaviour
	{
		private static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();
		private static CNavMeshAgentDriver s_Driver;

		internal static void Register(NavMeshAgent pAgent) { s_Agents.Add(pAgent); }

		internal static void Ensure()
		{
			if (s_Driver != null)
				return;
			GameObject tmpObject = new GameObject("NavMeshAgent driver");
			tmpObject.hideFlags = HideFlags.HideAndDontSave;
			Object.DontDestroyOnLoad(tmpObject);
			s_Driver = tmpObject.AddComponent<CNavMeshAgentDriver>();
		}

		private void Update()
		{
			s_Agents.RemoveAll(pAgent => pAgent == null);
			float tmpDelta = Time.deltaTime;
			foreach (NavMeshAgent tmpAgent in s_Agents.ToArray())
				tmpAgent.Step(tmpDelta);
		}
	}
}
