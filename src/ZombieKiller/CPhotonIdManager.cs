/*
 * Hands out unique integer IDs for players, the enemy manager, enemies and thrown objects from one
 * static set shared by all callers. Each kind starts from its own base: players at 1 plus room
 * index, the manager at 50, enemies at 100 plus index, thrown objects at the thrower's id plus
 * 100. When a number is taken, the next free one above it is used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    public class CPhotonIdManager
    {
        const int ID_MIN_PLAYER = 1;
        const int ID_MIN_ENEMY = 100;
        const int ID_ENEMY_MANAGER = 50;
        const int ID_THROWABLE_OBJECT_INCREMENT = 100;

        static HashSet<int> assignedIds;

        static CPhotonIdManager()
        {
            assignedIds = new HashSet<int>();
        }

        /// <summary>
        /// Probes upward recursively: if 101 and 102 are taken, a request for 101 returns 103.
        /// </summary>
        static int AssignId(int pId, string pIdType = "")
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

        public static void Reset()
        {
            // Frees every id at once.
            assignedIds.Clear();
        }

        /// <summary>
        /// Remove id so it is available for future assignment
        /// </summary>
        public static void RemoveId(int pId)
        {
            // An id that isn't assigned is logged and ignored.
            if (!assignedIds.Contains(pId))
            {
                Debug.LogError("id " + pId + " not assigned.");
                return;
            }

            assignedIds.Remove(pId);
        }

        /// <summary>
        /// Get Player id
        /// </summary>
        /// <param name="pPlayerRoomIndex">Player index in the photon room.</param>
        public static int GetPlayerId(int pPlayerRoomIndex)
        {
            // A negative index is logged but still assigned, so -1 yields 0.
            if (pPlayerRoomIndex < 0)
            {
                Debug.LogError("pPlayerRoomIndex can't be " + pPlayerRoomIndex);
            }

            return AssignId(ID_MIN_PLAYER + pPlayerRoomIndex, "Player");
        }

        public static int GetEnemyId(int pEnemyIndex)
        {
            // An index of 0 or less is logged but still assigned; index 5 gives 105.
            if (pEnemyIndex <= 0)
            {
                Debug.LogError("pEnemyIndex can't be " + pEnemyIndex);
            }
            int enemyId = ID_MIN_ENEMY + pEnemyIndex;
            return AssignId(enemyId, "Enemy");

        }

        public static int GetThrowableObjectId(int pEnemyThrowerId)
        {
            if (pEnemyThrowerId <= 0)
            {
                Debug.LogError("pEnemyIndex can't be " + pEnemyThrowerId);
            }

            // Thrower 105 gives 205, unless 205 is taken.
            return AssignId(pEnemyThrowerId + ID_THROWABLE_OBJECT_INCREMENT, "ThrowableObject");

        }

        public static int GetEnemyManagerId()
        {
            // The first call returns 50 and a second call returns 51, because 50 is already held.
            return AssignId(ID_ENEMY_MANAGER, "EnemyManager");
        }
    }
}
