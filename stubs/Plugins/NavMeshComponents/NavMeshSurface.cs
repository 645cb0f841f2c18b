// Stand-in for NavMeshComponents' NavMeshSurface (UnityEngine.AI): a baked navigation surface; it keeps its settings and bakes nothing.
namespace UnityEngine.AI
{
	/// <summary>
	/// A surface baked for one agent type. Nothing is baked here, so only the settings are kept
	/// (which objects a bake collects, the game's CollectObjects enum, is not among them).
	/// </summary>
	public class NavMeshSurface : MonoBehaviour
	{
		[SerializeField]
		private int m_AgentTypeID;

		#region Properties

		public int agentTypeID
		{
			get
			{
				return this.m_AgentTypeID;
			}
			set
			{
				this.m_AgentTypeID = value;
			}
		}

		#endregion
	}
}
