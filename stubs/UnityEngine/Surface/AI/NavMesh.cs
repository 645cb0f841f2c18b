// Stand-in for UnityEngine.AI navigation (NavMesh, NavMeshAgent, agent settings): the whole world counts as walkable and agents move in a straight line.
using System.Collections.Generic;

namespace UnityEngine.AI
{
	/// <summary>A point found on the navigation mesh.</summary>
	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	/// <summary>The settings an agent type is baked with.</summary>
	public struct NavMeshBuildSettings
	{
		public int agentTypeID { get; set; }
		public float agentRadius { get; set; }
	}

	/// <summary>Navigation queries. The whole world is walkable: points sample to themselves.</summary>
	public static class NavMesh
	{
		public const int AllAreas = -1;

		private static readonly List<NavMeshBuildSettings> s_Settings = new List<NavMeshBuildSettings> { DefaultSettings(0) };

		private static NavMeshBuildSettings DefaultSettings(int pAgentTypeID)
		{
			NavMeshBuildSettings tmpSettings = new NavMeshBuildSettings();
			tmpSettings.agentTypeID = pAgentTypeID;
			tmpSettings.agentRadius = 0.5f;
			return tmpSettings;
		}

		#region Queries
		/// <summary>Every point is on the mesh: the hit is the point itself.</summary>
		public static bool SamplePosition(Vector3 pSourcePosition, out NavMeshHit pHit, float pMaxDistance, int pAreaMask)
		{
			pHit = new NavMeshHit();
			pHit.position = pSourcePosition;
			return true;
		}
		#endregion

		#region Data and settings
		/// <summary>The settings of an agent type (default agent values for a type never created).</summary>
		public static NavMeshBuildSettings GetSettingsByID(int pAgentTypeID)
		{
			foreach (NavMeshBuildSettings tmpSettings in s_Settings)
				if (tmpSettings.agentTypeID == pAgentTypeID)
					return tmpSettings;
			return DefaultSettings(pAgentTypeID);
		}
		#endregion
	}
}
