// Stand-in for UnityEngine.AI navigation (NavMesh, NavMeshAgent, NavMeshObstacle, build data): the whole world counts as walkable and agents move in a straight line.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }

	public enum NavMeshObstacleShape { Capsule = 0, Box = 1 }

	public enum NavMeshCollectGeometry { RenderMeshes = 0, PhysicsColliders = 1 }

	public enum NavMeshBuildSourceShape { Mesh = 0, Terrain = 1, Box = 2, Sphere = 3, Capsule = 4, ModifierBox = 5 }

	public enum NavMeshBuildDebugFlags { None = 0, InputGeometry = 1, Voxels = 2, Regions = 4, RawContours = 8, SimplifiedContours = 16, PolygonMeshes = 32, PolygonMeshesDetail = 64, All = 127 }

	/// <summary>A point found on the navigation mesh.</summary>
	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	/// <summary>A computed path: its corners and status.</summary>
	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public NavMeshPath() { }

		public Vector3[] corners { get { return (Vector3[])this.m_Corners.Clone(); } }
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;

		public int GetCornersNonAlloc(Vector3[] pResults)
		{
			int tmpCount = Math.Min(pResults.Length, this.m_Corners.Length);
			Array.Copy(this.m_Corners, pResults, tmpCount);
			return tmpCount;
		}

		public void ClearCorners() { this.m_Corners = new Vector3[0]; this.status = NavMeshPathStatus.PathInvalid; }

		internal void SetStraight(Vector3 pFrom, Vector3 pTo)
		{
			this.m_Corners = new Vector3[] { pFrom, pTo };
			this.status = NavMeshPathStatus.PathComplete;
		}
	}

	/// <summary>The settings an agent type is baked with.</summary>
	public struct NavMeshBuildSettings
	{
		public int agentTypeID { get; set; }
		public float agentRadius { get; set; }
		public float agentHeight { get; set; }
		public float agentSlope { get; set; }
		public float agentClimb { get; set; }
		public float minRegionArea { get; set; }
		public bool overrideVoxelSize { get; set; }
		public float voxelSize { get; set; }
		public bool overrideTileSize { get; set; }
		public int tileSize { get; set; }
		public NavMeshBuildDebugSettings debug { get; set; }

		public string[] ValidationReport(Bounds pBuildBounds) { return new string[0]; }
	}

	public struct NavMeshBuildDebugSettings
	{
		public NavMeshBuildDebugFlags flags { get; set; }
	}

	/// <summary>Baked navigation data.</summary>
	public sealed class NavMeshData : Object
	{
		public NavMeshData() { }
		public NavMeshData(int pAgentTypeID) { this.agentTypeID = pAgentTypeID; }

		internal int agentTypeID { get; private set; }
		public Bounds sourceBounds { get; internal set; }
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
	}

	/// <summary>A handle to navigation data added to the world.</summary>
	public struct NavMeshDataInstance
	{
		internal int m_Handle;

		public bool valid { get { return this.m_Handle != 0 && NavMesh.s_Data.ContainsKey(this.m_Handle); } }
		public Object owner { get; set; }
		public void Remove() { NavMesh.s_Data.Remove(this.m_Handle); }
	}

	/// <summary>One piece of geometry collected for a bake.</summary>
	public struct NavMeshBuildSource
	{
		public Matrix4x4 transform { get; set; }
		public Vector3 size { get; set; }
		public NavMeshBuildSourceShape shape { get; set; }
		public int area { get; set; }
		public Object sourceObject { get; set; }
		public Component component { get; set; }
	}

	/// <summary>An override of how an object is collected for a bake.</summary>
	public struct NavMeshBuildMarkup
	{
		public bool overrideArea { get; set; }
		public int area { get; set; }
		public bool ignoreFromBuild { get; set; }
		public Transform root { get; set; }
	}

	/// <summary>Bakes navigation data (nothing is voxelised: the data is empty and the world stays walkable).</summary>
	public static class NavMeshBuilder
	{
		public static void CollectSources(Bounds pIncludedWorldBounds, int pIncludedLayerMask, NavMeshCollectGeometry pGeometry, int pDefaultArea, List<NavMeshBuildMarkup> pMarkups, List<NavMeshBuildSource> pResults) { pResults.Clear(); }
		public static void CollectSources(Transform pRoot, int pIncludedLayerMask, NavMeshCollectGeometry pGeometry, int pDefaultArea, List<NavMeshBuildMarkup> pMarkups, List<NavMeshBuildSource> pResults) { pResults.Clear(); }

		public static NavMeshData BuildNavMeshData(NavMeshBuildSettings pBuildSettings, List<NavMeshBuildSource> pSources, Bounds pLocalBounds, Vector3 pPosition, Quaternion pRotation)
		{
			NavMeshData tmpData = new NavMeshData(pBuildSettings.agentTypeID);
			tmpData.sourceBounds = pLocalBounds;
			tmpData.position = pPosition;
			tmpData.rotation = pRotation;
			return tmpData;
		}

		public static bool UpdateNavMeshData(NavMeshData pData, NavMeshBuildSettings pBuildSettings, List<NavMeshBuildSource> pSources, Bounds pLocalBounds) { pData.sourceBounds = pLocalBounds; return true; }

		public static AsyncOperation UpdateNavMeshDataAsync(NavMeshData pData, NavMeshBuildSettings pBuildSettings, List<NavMeshBuildSource> pSources, Bounds pLocalBounds)
		{
			pData.sourceBounds = pLocalBounds;
			return null;
		}

		public static void Cancel(NavMeshData pData) { }
	}

	/// <summary>Navigation queries. The whole world is walkable: points sample to themselves and paths are straight lines.</summary>
	public static class NavMesh
	{
		public const int AllAreas = -1;

		internal static readonly Dictionary<int, NavMeshData> s_Data = new Dictionary<int, NavMeshData>();
		private static int s_NextHandle;
		private static readonly float[] s_AreaCosts = BuildCosts();
		private static readonly List<NavMeshBuildSettings> s_Settings = new List<NavMeshBuildSettings> { DefaultSettings(0) };

		private static float[] BuildCosts()
		{
			float[] tmpCosts = new float[32];
			for (int tmpI = 0; tmpI < tmpCosts.Length; tmpI++)
				tmpCosts[tmpI] = 1f;
			return tmpCosts;
		}

		private static NavMeshBuildSettings DefaultSettings(int pAgentTypeID)
		{
			NavMeshBuildSettings tmpSettings = new NavMeshBuildSettings();
			tmpSettings.agentTypeID = pAgentTypeID;
			tmpSettings.agentRadius = 0.5f;
			tmpSettings.agentHeight = 2f;
			tmpSettings.agentSlope = 45f;
			tmpSettings.agentClimb = 0.75f;
			tmpSettings.minRegionArea = 2f;
			tmpSettings.voxelSize = 0.1666667f;
			tmpSettings.tileSize = 256;
			return tmpSettings;
		}

		public static float avoidancePredictionTime { get; set; } = 2f;
		public static int pathfindingIterationsPerFrame { get; set; } = 100;

		public delegate void OnNavMeshPreUpdate();

		public static OnNavMeshPreUpdate onPreUpdate;

		#region Queries
		/// <summary>Every point is on the mesh: the hit is the point itself.</summary>
		public static bool SamplePosition(Vector3 pSourcePosition, out NavMeshHit pHit, float pMaxDistance, int pAreaMask)
		{
			pHit = new NavMeshHit();
			pHit.position = pSourcePosition;
			pHit.normal = Vector3.up;
			pHit.distance = 0f;
			pHit.mask = 1;
			pHit.hit = true;
			return true;
		}

		public static bool CalculatePath(Vector3 pSourcePosition, Vector3 pTargetPosition, int pAreaMask, NavMeshPath pPath)
		{
			pPath.SetStraight(pSourcePosition, pTargetPosition);
			return true;
		}

		/// <summary>Nothing blocks a straight line: false, with the hit at the target.</summary>
		public static bool Raycast(Vector3 pSourcePosition, Vector3 pTargetPosition, out NavMeshHit pHit, int pAreaMask)
		{
			pHit = new NavMeshHit();
			pHit.position = pTargetPosition;
			pHit.normal = Vector3.up;
			pHit.distance = Vector3.Distance(pSourcePosition, pTargetPosition);
			pHit.mask = 1;
			return false;
		}

		/// <summary>An unbounded mesh has no edge.</summary>
		public static bool FindClosestEdge(Vector3 pSourcePosition, out NavMeshHit pHit, int pAreaMask)
		{
			pHit = new NavMeshHit();
			pHit.position = pSourcePosition;
			pHit.distance = float.PositiveInfinity;
			return false;
		}

		public static int GetAreaFromName(string pAreaName)
		{
			switch (pAreaName)
			{
				case "Walkable": return 0;
				case "Not Walkable": return 1;
				case "Jump": return 2;
				default: return -1;
			}
		}

		public static void SetAreaCost(int pAreaIndex, float pCost) { s_AreaCosts[pAreaIndex] = pCost; }
		public static float GetAreaCost(int pAreaIndex) { return s_AreaCosts[pAreaIndex]; }
		#endregion

		#region Data and settings
		public static NavMeshDataInstance AddNavMeshData(NavMeshData pNavMeshData) { return AddNavMeshData(pNavMeshData, pNavMeshData != null ? pNavMeshData.position : Vector3.zero, pNavMeshData != null ? pNavMeshData.rotation : Quaternion.identity); }

		public static NavMeshDataInstance AddNavMeshData(NavMeshData pNavMeshData, Vector3 pPosition, Quaternion pRotation)
		{
			NavMeshDataInstance tmpInstance = new NavMeshDataInstance();
			if (pNavMeshData == null)
				return tmpInstance;
			tmpInstance.m_Handle = ++s_NextHandle;
			s_Data[tmpInstance.m_Handle] = pNavMeshData;
			return tmpInstance;
		}

		public static void RemoveNavMeshData(NavMeshDataInstance pHandle) { pHandle.Remove(); }
		public static void RemoveAllNavMeshData() { s_Data.Clear(); }

		/// <summary>The settings of an agent type (default agent values for a type never created).</summary>
		public static NavMeshBuildSettings GetSettingsByID(int pAgentTypeID)
		{
			foreach (NavMeshBuildSettings tmpSettings in s_Settings)
				if (tmpSettings.agentTypeID == pAgentTypeID)
					return tmpSettings;
			return DefaultSettings(pAgentTypeID);
		}

		public static int GetSettingsCount() { return s_Settings.Count; }
		public static NavMeshBuildSettings GetSettingsByIndex(int pIndex) { return s_Settings[pIndex]; }
		public static string GetSettingsNameFromID(int pAgentTypeID) { return pAgentTypeID == 0 ? "Humanoid" : "Agent " + pAgentTypeID; }

		public static NavMeshBuildSettings CreateSettings()
		{
			int tmpId = 1;
			while (s_Settings.Exists(pSettings => pSettings.agentTypeID == tmpId))
				tmpId++;
			NavMeshBuildSettings tmpNew = DefaultSettings(tmpId);
			s_Settings.Add(tmpNew);
			return tmpNew;
		}

		/// <summary>Stores settings for their agent type (a host sets agent radii this way).</summary>
		public static void SetSettings(NavMeshBuildSettings pSettings)
		{
			s_Settings.RemoveAll(pExisting => pExisting.agentTypeID == pSettings.agentTypeID);
			s_Settings.Add(pSettings);
		}

		public static void RemoveSettings(int pAgentTypeID) { s_Settings.RemoveAll(pSettings => pSettings.agentTypeID == pAgentTypeID); }
		#endregion
	}

	/// <summary>An obstacle agents avoid (settings only).</summary>
	public sealed class NavMeshObstacle : Behaviour
	{
		public NavMeshObstacleShape shape { get; set; } = NavMeshObstacleShape.Box;
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 1f;
		public Vector3 velocity { get; set; }
		public bool carving { get; set; }
		public bool carveOnlyStationary { get; set; } = true;
		public float carvingMoveThreshold { get; set; } = 0.1f;
		public float carvingTimeToStationary { get; set; } = 0.5f;
	}
}
