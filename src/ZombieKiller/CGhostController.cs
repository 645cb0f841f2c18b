/*
 * Spawns and tracks ghost objects for multiplayer matches. Each ghost is built from a prefab at a
 * given transform and kept in a list for later lookup. AddGhost instantiates, places and
 * initializes a ghost, then appends it to the list. The lookups scan that list by room index or by
 * Photon view id. Apart from the test and rotate helpers, every entry point returns early, or
 * returns null, unless the current game mode is multiplayer, so in single player the list stays
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;
using SolvoTix;
using ZombieKiller;

namespace ZombieKiller
{
	public class CGhostController : MonoBehaviour
	{
		[SerializeField] private GameObject ghostPrefab;
		private readonly List<CGhost> listofCGhosts = new List<CGhost>();
		private bool adjustGhostPosition = true;

		public bool AdjustGhostPosition
		{
			get { return adjustGhostPosition; }
			set { adjustGhostPosition = value; }
		}

		void Awake()
		{
			if (!IsMultiplayer())
				return;

			// The prefab is only required in multiplayer, so single-player scenes may leave it
			// unassigned.
			SolvoTix.CAssert.IsAssigned(ghostPrefab);
		}

		public void AddGhost(UnityEngine.Transform pGhostTRansform, int pGhostIndex, string pPlayerName)
		{
			if (!IsMultiplayer())
				return;

			GameObject newGhost = Instantiate(ghostPrefab);
			CGhost newCGhost = newGhost.GetComponentInChildren<CGhost>();

			newGhost.transform.SetParent(this.gameObject.transform);
			newGhost.gameObject.transform.position = pGhostTRansform.position;
			newGhost.gameObject.transform.rotation = pGhostTRansform.rotation;
			// Init receives the room index that GetGhostWithIndex later matches on.
			newCGhost.Init(pGhostIndex, pPlayerName);
			listofCGhosts.Add(newCGhost);
		}

		public CGhost GetGhostWithIndex(int pGhostIndex)
		{
			if (!IsMultiplayer())
				return null;

			for (int i = 0; i < listofCGhosts.Count; i++)
				if (listofCGhosts[i].UniqueGhostRoomIndex == pGhostIndex)
					return listofCGhosts[i];

			Debug.LogError("We didnt found ghost with index");
			return null;
		}

		public void RotateTestGhost()
		{
			listofCGhosts[0].RotateGhost(new Vector3(UnityEngine.Random.Range(-120f, 120f), UnityEngine.Random.Range(-120f, 120f), UnityEngine.Random.Range(-120f, 120f)));
		}

		public CGhost GetTestGhost()
		{
			return listofCGhosts[0];
		}

		/// <summary>
		/// pIndex is a position in the list, counted in the order AddGhost was called, not the room
		/// index that GetGhostWithIndex matches; an index past the end throws.
		/// </summary>
		public void RotateGhostWithIndex(int pIndex, Transform pTransform)
		{
			listofCGhosts[pIndex].RotateGhost(pTransform.rotation.eulerAngles);
		}

		public CGhost GetGhostWithViewId(int pId)
		{
			if (!IsMultiplayer())
				return null;

			for (int i = 0; i < listofCGhosts.Count; i++)
				if (listofCGhosts[i].GhostPhotonView.viewID == pId)
					return listofCGhosts[i];

			Debug.LogError("We didnt found ghost with index");
			return null;
		}

		private bool IsMultiplayer()
		{
			return CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode;
		}
	}
}
