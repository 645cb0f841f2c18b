/*
 * Debug buttons that flip the idle-enemy flag in CConfigDebug, spawn one enemy through the game
 * controller, push every live enemy away from its attack target, and nudge the player or listed
 * enemies along the Z axis. DebugSpawnEnemy and PushEnemies are static, so they act on the
 * CGameController singleton without a component instance. The remove and move-enemy buttons act
 * only on this component's own enemies list.
 */
namespace ZombieKiller
{
    using System.Collections.Generic;
    using SolvoTix;
    using UnityEngine;

    public class CButtonDebug : CExtendedMonoBehaviour
    {
        [SerializeField]
        private GameObject player;

        [SerializeField]
        private Transform enemyContainer;

        private List<GameObject> enemies = new List<GameObject>();

        private void Awake()
        {
        }

        public void button_ToggleIdleEnemy()
        {
            CScriptableSingleton<CConfigDebug>.Instance.idleEnemy = !CScriptableSingleton<CConfigDebug>.Instance.idleEnemy;
        }

        public void button_SpawnEnemy()
        {
            DebugSpawnEnemy(CScriptableSingleton<CConfigDebug>.Instance.enemyToSpawn);
        }

        public static void DebugSpawnEnemy(EEnemyType pEnemyType = EEnemyType.Prisoner)
        {
            CWaveData waveData = new CWaveData(0f, EWaveType.None);

            // Levels 15 and up fall back to 5, then negatives clamp to 0: level 7 stays 7, level
            // 20 becomes 5, and level -3 becomes 0.
            int realLevel = CScriptableSingleton<CConfigDebug>.Instance.level < 15 ? CScriptableSingleton<CConfigDebug>.Instance.level : 5;
            realLevel = Mathf.Max(0, realLevel);
            // The one-unit wave is appended and waveCount incremented before spawning, so
            // waveCount - 1 passed to SpawnEnemy is the index of this new wave.
            waveData.AddUnit(new CUnitData(pEnemyType, 1f, realLevel, 1, 0));
            CSingleton<CGameController>.Instance.enemyWaveController.waves.Add(waveData);
            CSingleton<CGameController>.Instance.enemyWaveController.waveCount++;
            CSingleton<CGameController>.Instance.enemyManager.SpawnEnemy(pEnemyType, CSingleton<CGameController>.Instance.enemyWaveController.waveCount - 1, realLevel, 1, Random.Range(1, 3), 0);
            CSingleton<CGameController>.Instance.enemyManager.totalEnemyCount++;
        }

        public static void PushEnemies()
        {
            foreach (CEnemyBase enemy in CSingleton<CGameController>.Instance.enemyManager.enemies)
            {
                // The direction runs from the attack target to the enemy and is normalized and
                // scaled to 1000, so each body is pushed straight away from what it is attacking.
                enemy.damageHandler.PushBody((enemy.gameObject.transform.position - enemy.movementController.attackTargetTransform.position).normalized * 1000f, false);
            }
        }

        public void button_RemoveEnemy()
        {
            // Removes the first entry in the list; an empty list makes this a no-op.
            if (this.enemies.Count == 0)
            {
                return;
            }

            Destroy(this.enemies[0]);
            this.enemies.RemoveAt(0);
        }

        public void button_MoveEnemyForward()
        {
            foreach (GameObject enemy in this.enemies)
            {
                enemy.transform.position -= Vector3.forward;
            }
        }

        public void button_MoveEnemyBack()
        {
            foreach (GameObject enemy in this.enemies)
            {
                enemy.transform.position += Vector3.forward;
            }
        }

        public void button_MovePlayerForward()
        {
            this.player.transform.position += Vector3.forward;
        }

        public void button_MovePlayerBack()
        {
            this.player.transform.position -= Vector3.forward;
        }
    }
}
