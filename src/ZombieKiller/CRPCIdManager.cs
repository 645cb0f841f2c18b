using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZombieKiller
{
    public class CRPCIdManager
    {
        // Minimum id number is 1.
        private const int ID_MIN = 1;

        private static HashSet<int> assignedIds;

        static CRPCIdManager()
        {
            assignedIds = new HashSet<int>();
        }

        public CRPCIdManager()
        {
        }

        private static int AssignId(int pId, string pIdType = "")
        {
            if (assignedIds.Contains(pId))
            {
                return AssignId(pId + 1, pIdType);
            }
            else
            {
                assignedIds.Add(pId);
                return pId;
            }
        }

        /// <summary>Use at the start of battle to allow using IDs from the start.</summary>
        public static void Reset()
        {
            assignedIds.Clear();
        }

        /// <summary>Call when the id is no longer used, so it can be reused.</summary>
        public static void RemoveId(int pId)
        {
            if (!assignedIds.Contains(pId))
            {
                Debug.LogError("id " + pId + " not assigned.");
                return;
            }

            assignedIds.Remove(pId);
        }

        /// <returns>Returns unassigned id.</returns>
        /// <param name="pRPCType">Type of the id.</param>
        public static int GetRPCId(string pRPCType = "RPC")
        {
            return AssignId(assignedIds.Count > 0 ? assignedIds.Max() + 1 : ID_MIN, pRPCType);
        }
    }
}
