/*
 * Receives the master's enemy position snapshots on other clients and applies them to the matching
 * enemies found through CEnemyManager.MultiplayerEnemies.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CEnemyManagerClient : CExtendedMonoBehaviour
    {
        private CEnemyManager enemyManager;
        private float lastSyncPosTimestamp;
        private void Awake()
        {
            enemyManager = GetComponent<CEnemyManager>();
        }

        [PunRPC]
        public void ClientManagerSyncEnemiesPosition(float pTimestamp, int[] pPhotonViewIDs, Vector3[] pPositions, float[] pRotationsY)
        {
            // A snapshot with an older master timestamp is dropped, while one with an equal
            // timestamp is still applied.
            if (lastSyncPosTimestamp > pTimestamp)
            {
                Debug.Log("Old timestamp");
                return;
            }

            lastSyncPosTimestamp = pTimestamp;
            // The three arrays are read by the same index, and ids with no local enemy are
            // skipped.
            for (int i = 0; i < pPhotonViewIDs.Length; i++)
            {
                CEnemyBase enemy;
                if (enemyManager.MultiplayerEnemies.TryGetValue(pPhotonViewIDs[i], out  enemy))
                {
                    enemy.movementController.GhostSyncPosition(pPositions[i]);
                    enemy.movementController.GhostSyncRotation(pRotationsY[i]);
                }
            }
        }
    }
}
