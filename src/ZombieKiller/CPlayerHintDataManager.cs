/*
 * Reads, writes and parses the per-group hint completion flags in the current player data's
 * hintGroupsComplete list, which is fetched afresh from CZombieKiller on every access. The list is
 * expected to hold ten flags: ResetData appends ten and GetHintGroupsFromString pads to ten.
 */
using System.Collections.Generic;
using UnityEngine;
using SolvoTix;
using ZombieKiller;

namespace ZombieKiller
{
	public class CPlayerHintDataManager
	{
		public CPlayerHintDataManager()
		{
		}

		private CPlayerData playerData()
		{
			return CZombieKiller.Instance.GetPlayerData();
		}

		/// <summary>
		/// First time create all things
		/// </summary>
		public void ResetData()
		{
			// Appends rather than replaces, so it is meant for an empty list.
			for (int i = 0; i < 10; i++)
				playerData().hintGroupsComplete.Add(false);
		}

		public bool GetHintGroupComplete(int pIndex)
		{
			if (playerData().hintGroupsComplete.Count == 0 || pIndex >= playerData().hintGroupsComplete.Count)
			{
				Debug.LogError("GetHintGroupComplete KeyNotFoundException ERROR - načteno nápověd: " + playerData().hintGroupsComplete.Count + ", potřeba index: " + pIndex);
				// An index outside the list is logged and treated as a completed group.
				return true;
			}
			return playerData().hintGroupsComplete[pIndex];
		}

		public void SetHintGroupComplete(int pIndex, bool pValue)
		{
			if (playerData().hintGroupsComplete.Count == 0 || pIndex >= playerData().hintGroupsComplete.Count)
			{
				Debug.LogError("KeyNotFoundException ERROR - " + "TODO:FIX " + playerData().hintGroupsComplete);
			}
			playerData().hintGroupsComplete[pIndex] = pValue;
		}

		public List<bool> GetHintGroupsFromString(string pHintGroupsString)
		{
			List<bool> hintGroupsComplete = new List<bool>();
			var cutHintGroups = pHintGroupsString.Split(';');
			foreach (var cutItem in cutHintGroups)
			{
				// Stops at the first empty piece, which is the one after the final ';'. An empty
				// string gives ten false flags, and a non-boolean piece throws.
				if (cutItem.Length == 0)
					break;
				hintGroupsComplete.Add(bool.Parse(cutItem));
			}

			if (hintGroupsComplete.Count < 10)
				while (hintGroupsComplete.Count < 10)
					hintGroupsComplete.Add(false);

			return hintGroupsComplete;
		}
	}
}
