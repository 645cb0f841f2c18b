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

		public NavMeshAgent() { CNavMeshAgentDriver.Register(this); }

		#region Settings
		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public float baseOffset { get; set; }
		public float radius { get; set; } = 0.5f;
		public int agentTypeID { get; set; }
		#endregion

		#region State
		public bool isOnNavMesh { get { return this.isActiveAndEnabled; } }

		/// <summary>The agent's foot point: the transform less the base offset.</summary>
		private Vector3 NavPosition
		{
			get { return this.transform.position - new Vector3(0f, this.baseOffset, 0f); }
			set { this.transform.position = value + new Vector3(0f, this.baseOffset, 0f); }
		}

		public Vector3 destination
		{
			get { return this.m_HasPath ? this.m_Destination : this.NavPosition; }
			set { this.SetDestination(value); }
		}

		public bool isStopped
		{
			get { return this.m_IsStopped; }
			set { this.m_IsStopped = value; }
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
			CNavMeshAgentDriver.Ensure();
			return true;
		}
		#endregion

		#region Stepping
		/// <summary>One frame of movement.</summary>
		internal void Step(float pDeltaTime)
		{
			if (!this.m_HasPath || this.m_IsStopped || !this.isActiveAndEnabled || pDeltaTime <= 0f)
				return;
			Vector3 tmpStart = this.NavPosition;
			Vector3 tmpDelta = this.m_Destination - tmpStart;
			float tmpDistance = tmpDelta.magnitude;
			if (tmpDistance <= Math.Max(this.stoppingDistance, 0.0001f))
				return;
			float tmpStep = Math.Min(this.speed * pDeltaTime, tmpDistance - this.stoppingDistance);
			Vector3 tmpDirection = tmpDelta / tmpDistance;
			Vector3 tmpNext = tmpStart + tmpDirection * Math.Max(0f, tmpStep);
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
