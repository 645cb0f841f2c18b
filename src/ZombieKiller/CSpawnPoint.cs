/*
 * Enemy spawn point that gives either a jittered or an exact spawn position and a random walk
 * point from its list. CSpawnPointPlayer adds an option to deactivate the object on Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    public class CSpawnPoint : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Half-width of the square around the point in which non-exact spawns land.
        /// </summary>
        const float SPAWNPOINT_RANGE = 1f;

        [SerializeField]
        [Tooltip("Při random výběru spawnpointu bude tento sp vyřazen z výběru.")]
        public bool removeFromRandomSelection = false;

        [SerializeField]
        [Tooltip("Bod, kterým musí enemák spawnnutý na tomto spawnpointu projít. Vybere se náhodně jeden.")]
        public List<CWalkPoint> assignedWalkPoints = new List<CWalkPoint>();


        /// <summary>
        /// Non-exact positions get X and Z offsets each between -1 and 1 and no change in height,
        /// so enemies from one point spread over a 2 by 2 square.
        /// </summary>
        public Vector3 GetSpawnPosition(bool pExact = false)
        {
            float height = 0f;

            if (!pExact)
                return transform.position + new Vector3(Random.Range(-SPAWNPOINT_RANGE, SPAWNPOINT_RANGE), height, Random.Range(-SPAWNPOINT_RANGE, SPAWNPOINT_RANGE));
            else
                return transform.position + Vector3.zero;
        }

        public CWalkPoint GetWalkPoint()
        {
            if (assignedWalkPoints.Count == 0)
                return null;

            // The int overload excludes the upper bound, so any index from 0 to Count - 1 can be
            // chosen.
            int randomIndex = Random.Range(0, assignedWalkPoints.Count);

            return assignedWalkPoints[randomIndex];
        }
    }

    public class CSpawnPointPlayer : CSpawnPoint
    {
        [SerializeField]
        [Tooltip("Objekt se sam disabluje na awake.")]
        private bool automaticDisableOnAwake;

        protected virtual void Awake()
        {
            if (automaticDisableOnAwake)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
