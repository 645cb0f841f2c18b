/*
 * Schedules enemy spawns from wave data, takes enemies from the pool and places them at spawn
 * points, tracks the living ones and ends the level when they are gone or a boss dies. Init has to
 * run before any spawn, because it loads the spawn point lists and sets this object's photon view
 * id. Sleeper waves are held back until TriggerGeneratingSleepingEnemies runs the wave list again
 * in trigger mode. In multiplayer the master spawns enemies and broadcasts a SpawnEnemyInfo for
 * each one. Other clients rebuild them through OnClientSpawnEnemy as dummies keyed by view id, and
 * once per second the master sends their positions to CEnemyManagerClient.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CEnemyManager : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Pouze debug. Počet LeanTweenCallů všech enemáků dohromady.")]
        public int leanTweenCalls;
        /// <summary>
        /// Sum of unit counts scheduled by StartGeneratingEnemies, compared with enemiesSpawned to
        /// decide whether every enemy has appeared.
        /// </summary>
        [NonSerialized]
        public int totalEnemyCount;
        /// <summary>
        /// Counts every enemy instance spawned, not waves or units, and on the master also numbers
        /// the photon ids of new enemies.
        /// </summary>
        int enemiesSpawned;
        /// <summary>
        /// Set when a Sleeper wave was skipped, and it keeps the level from completing until the
        /// trigger arrives.
        /// </summary>
        bool awaitsTrigger;

        List<CSpawnPoint> spawnPoints;

        /// <summary>
        /// Subset of spawnPoints used when a unit asks for a random spawn point.
        /// </summary>
        List<CSpawnPoint> randomableSpawnPoints;
        PhotonView photonView;

        [SerializeField]
        public List<CEnemyBase> enemies = new List<CEnemyBase>();

        /// <summary>
        /// Enemies keyed by photon view id, used by damage, kill and position sync messages, and
        /// read by CEnemyManagerClient.
        /// </summary>
        private Dictionary<int,CEnemyBase> multiplayerEnemies = new Dictionary<int, CEnemyBase>();
        public Dictionary<int,CEnemyBase> MultiplayerEnemies => multiplayerEnemies;

        /// <summary>
        /// Offset passed to the movement controller for the first walk target, and raised by 2 when
        /// the spawn point has no walk point.
        /// </summary>
        private const int SPAWN_WALKPOINT_OFFSET = 3;

        private CEnemyManagerClient enemyManagerClient;

        private void Awake()
        {
            
            enemyManagerClient = GetComponent<CEnemyManagerClient>();
        }

        /// <summary>
        /// Fetches both spawn point lists from the map controller and assigns the manager's photon
        /// view id.
        /// </summary>
        public void Init()
        {
            spawnPoints = CSingleton<CGameController>.Instance.mapController.GetAllSpawnPoints();
            randomableSpawnPoints = CSingleton<CGameController>.Instance.mapController.GetRandomableSpawnPoints();
            
            photonView = GetComponent<PhotonView>();
            photonView.viewID = CPhotonIdManager.GetEnemyManagerId();
        }

        /// <summary>
        /// Vyvolá všechny enemáky.
        /// </summary>
        public void StartGeneratingEnemies(List<CWaveData> pWaves, bool pTrigger = false)
        {
            // A second plain call is ignored, while trigger calls always pass so sleeping waves
            // can be scheduled.
            if(generatingStarted && !pTrigger)
            {
                return;
            }
            generatingStarted = true;
            CSingleton<CGameController>.Instance.enemyWaveController.waveCount = pWaves.Count;

            foreach (var wave in pWaves)
            {
                // Wave index is the wave's position in the list and is passed to the wave
                // controller and stored on each enemy.
                int waveIndex = pWaves.IndexOf(wave);
                
                foreach (var u in wave.units)
                {
                    // The check does not depend on the unit, so break skips the whole wave; a
                    // Sleeper wave with no units never sets awaitsTrigger.
                    if(wave.waveType == EWaveType.Sleeper && !pTrigger)
                    {
                        awaitsTrigger = true;
                        break;
                    }

                    // During a trigger run, Trigger-type waves are skipped entirely.
                    if(wave.waveType == EWaveType.Trigger && pTrigger)
                    {
                        break;
                    }
                    
                    // The count is added when the spawn is scheduled, not when it happens, so
                    // AllEnemiesSpawned stays false until every timer has fired.
                    totalEnemyCount += u.count;
                    
                    // Delay is the wave start plus the unit's own delay, for example 10 + 2.5
                    // spawns the group 12.5 seconds after this call.
                    this.Timer(() =>
                    {
                        SpawnEnemy(u.enemyType, waveIndex, u.spawnPointIndex, u.count, u.targetIndex);

                    }, wave.startTime + u.timeToSpawn);
                    
                }
            }
            
            CSingleton<CGameController>.Instance.enemyWaveController.UpdateEnemyCountText();
            
            // Only the master streams positions; the coroutine loops until the game ends.
            if(CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                StartCoroutine(SyncEnemiesPositions());
        }

        public void TriggerGeneratingSleepingEnemies()
        {
            awaitsTrigger = false;

            CSingleton<CGameController>.Instance.enemyWaveController.OnTriggerWaveStarted();

            // Map level 9 starts the priest scene after 3 seconds, and map level 79 starts the
            // spider scene after 1 second.
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel() == 9)
            {
                this.Timer(() =>
                {
                    CSingleton<CGameController>.Instance.specialRoundsManager.priestRound.StartPriestScene();
                }, 3f);
            }
            else if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel() == 79)
            {
                this.Timer(() =>
                {
                    CSingleton<CGameController>.Instance.specialRoundsManager.spiderRound.StartSpiderScene();
                }, 1f);
            }
            
            // Runs the wave list again with pTrigger true, so Sleeper waves are scheduled this
            // time.
            StartGeneratingEnemies(CSingleton<CGameController>.Instance.enemyWaveController.waves, true);
        }

        /// <summary>
        /// Metoda je volaná z enemáka po jeho smrti.
        /// </summary>
        public void OnEnemyKilled(CEnemyBase pEnemy, string pPlayerName = "")
        {
            if(enemies.Count == 0)
            {
                Debug.LogError("0 enemies left. OnEnemyKilled cant be called!");
                return;
            }
            
            // A non-master client only reports the kill to the wave controller and returns without
            // touching the list or checking completion.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (!CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    CSingleton<CGameController>.Instance.enemyWaveController.OnEnemyKilled(pEnemy, pPlayerName); //nevracej exp, nepovyšuj kola
                    return;
                }
                else
                {
                    enemies.Remove(pEnemy);
                }
            }
            
            if (CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.MultiplayerGameMode)
            {
                enemies.Remove(pEnemy);
            }

            // The master and single player reach this point after removing the enemy, so the
            // completion check sees the reduced count.
            CSingleton<CGameController>.Instance.enemyWaveController.OnEnemyKilled(pEnemy, pPlayerName);
            CheckLevelCompleted(pEnemy.isBoss);
            if(CConfigDebug.Instance.debug)
                Debug.Log(enemies.Count + " enemies remains");
        }

        public void DeactivateAllEnemies()
        {
            foreach (var enemy in enemies)
            {
                // Returns each tracked object to the enemy pool without clearing the enemies list.
                CSingleton<CZombieKiller>.Instance.poolManager.Enemies.Return(enemy.gameObject);
            }
        }
        
        /// <summary>
        /// Zkontroluje, jestli jsou všichni enemáci mrtví nebo padl boss, a ukončí zápas.
        /// </summary>
        private void CheckLevelCompleted(bool isBoss)
        {
            // Example: 10 scheduled, 10 spawned, no pending trigger and an empty list completes
            // the level; a boss death completes it at once.
            if((enemies.Count == 0 && AllEnemiesSpawned()) || isBoss)
            {
                CSingleton<CGameController>.Instance.OnLevelCompleted();
                DeactivateRemainingEnemies();
            }
        }

        private void DeactivateRemainingEnemies()
        {
            foreach (var enemy in enemies)
            {
                enemy.Deactivate();
            }
        }

        /// <summary>
        /// Pomocí PoolManageru vybere enemáka daného typu a nastaví mu příslušné hodnoty, pozici a provede activaci.
        /// </summary>
        public void SpawnEnemy(EEnemyType pEnemyType, int pWaveIndex, int pSpawnPointIndex = 0, int pCount = 1, int pTargetIndex = 0, int pPhotonId = 0)
        {
            if (CSingleton<CGameController>.Instance.GameEnded)
            {
                return;
            }

            CSingleton<CGameController>.Instance.enemyWaveController.OnEnemySpawned(pWaveIndex);

            CSpawnPoint spawnPoint;
            int correctSpawnpointIndex;

            if(CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode &&
               !CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
                // A client receives a resolved 0-based index from the master and uses it directly.
                correctSpawnpointIndex = pSpawnPointIndex;
                spawnPoint = spawnPoints[correctSpawnpointIndex];
            }
            else if (pSpawnPointIndex == 0 || pSpawnPointIndex > spawnPoints.Count)
            {
                if(randomableSpawnPoints.Count == 0)
                {
                    Debug.LogError("Number of randomable spawnpoints is 0 and you are trying to spawn at random spawnpoint!");
                    // With no randomable points, any spawn point is chosen after logging the
                    // error.
                    correctSpawnpointIndex = UnityEngine.Random.Range(0, spawnPoints.Count);
                    spawnPoint = spawnPoints[correctSpawnpointIndex];
                }
                else
                {
                    correctSpawnpointIndex = UnityEngine.Random.Range(0, randomableSpawnPoints.Count);
                    spawnPoint = randomableSpawnPoints[correctSpawnpointIndex];
                    // Converted back to the index in spawnPoints so the value sent to clients
                    // refers to the full list.
                    correctSpawnpointIndex = spawnPoints.IndexOf(spawnPoint);
                }
            }
            else
            {
                // Example: index 3 maps to spawnPoints[2].
                correctSpawnpointIndex = pSpawnPointIndex - 1;
                spawnPoint = spawnPoints[correctSpawnpointIndex];
            }

            // All pCount enemies share the spawn point, but each asks it for its own position and
            // target.
            for (int i = 0; i < pCount; i++)
            {
                GameObject enemyGo = GetEnemyGO(pEnemyType);

                CEnemyBase enemyBase = enemyGo.GetComponent<CEnemyBase>();

                Vector3 spawnPosition = spawnPoint.GetSpawnPosition(false);
                enemyGo.transform.position = spawnPosition;
                enemyGo.transform.rotation = Quaternion.identity;
                int targetIndex = CSingleton<CGameController>.Instance.mapController.GetEnemyTargetIndex(pTargetIndex);
                Transform target = CSingleton<CGameController>.Instance.mapController.GetEnemyTarget(targetIndex);
                CSpawnPointPlayer isPlayerSpawnPoint = target.GetComponent<CSpawnPointPlayer>();

                // Hooks run around SetActive, before target and movement are set and before
                // OnAfterStartMovement.
                enemyBase.OnBeforeActivate();
                enemyGo.SetActive(true);
                enemyBase.OnAfterActivate();

                // The caller's target index is kept only when the target is a player spawn point,
                // otherwise 0 is passed.
                enemyBase.SetAttackTarget(target, isPlayerSpawnPoint ? pTargetIndex : 0);
                
                CWalkPoint walkPoint = spawnPoint.GetWalkPoint();
                if (walkPoint != null)
                {
                    enemyBase.movementController.ChangeTarget(walkPoint.transform, walkPoint, SPAWN_WALKPOINT_OFFSET);
                }
                else
                {
                    enemyBase.movementController.ChangeTarget(spawnPoint.transform, null, SPAWN_WALKPOINT_OFFSET + 2);
                }
                enemyBase.OnAfterStartMovement();
                
                enemyBase.waveIndex = pWaveIndex;

                enemies.Add(enemyBase);
                enemiesSpawned ++;
                
                if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                {
                    if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                    {
                        // enemiesSpawned has already been incremented, so the first enemy gets its
                        // id from the value 1; the master takes ownership and broadcasts the
                        // resolved spawn point and target.
                        enemyBase.SetPhoton(CPhotonIdManager.GetEnemyId(enemiesSpawned));
                        enemyBase.PhotonView.TransferOwnership(PhotonNetwork.player.ID);
                        CSingleton<CZombieKiller>.Instance.photonController.SetEnemySpawned(new SpawnEnemyInfo(pEnemyType,
                            pWaveIndex,
                            correctSpawnpointIndex,
                            targetIndex,
                            enemyBase.PhotonView.viewID));
                    }
                    else
                    {
                        // Client copies use the master's view id and are marked as dummies.
                        enemyBase.SetPhoton(pPhotonId);
                        enemyBase.isDummy = true;
                    }

                    // Dictionary.Add throws if the same view id is registered twice.
                    multiplayerEnemies.Add(enemyBase.PhotonView.viewID, enemyBase);
                }
            }
        }

        /// <summary>
        /// Payload the master sends for each spawned enemy; the spawn point index is 0-based into
        /// the full list.
        /// </summary>
        [System.Serializable]
        public struct SpawnEnemyInfo
        {
            public EEnemyType enemyType;
            public int waveIndex;
            public int spawnPointIndex;
            public int targetIndex;
            public int photonId;

            public SpawnEnemyInfo(EEnemyType enemyType, int waveIndex, int spawnPointIndex, int targetIndex, int photonId)
            {
                this.enemyType = enemyType;
                this.waveIndex = waveIndex;
                this.spawnPointIndex = spawnPointIndex;
                this.targetIndex = targetIndex;
                this.photonId = photonId;
            }
        }

        public void OnClientSpawnEnemy(SpawnEnemyInfo spawnEnemyInfo)
        {
            // Each message spawns exactly one enemy, because the master sends one message per
            // instance.
            SpawnEnemy(spawnEnemyInfo.enemyType,
                spawnEnemyInfo.waveIndex,
                spawnEnemyInfo.spawnPointIndex, 1,
                spawnEnemyInfo.targetIndex,
                spawnEnemyInfo.photonId);
        }

        public void MultiplayerDamageEnemy(int pPhotonViewId, int pDamage, string pPlayerName = "", bool pIsHeadshot = false)
        {
            CEnemyBase enemy = null;
            // Unknown view ids are ignored, as with an enemy that has already died.
            MultiplayerEnemies.TryGetValue(pPhotonViewId, out enemy);

            if (enemy == null)
            {
                return;
            }
            enemy.damageHandler.RecieveDamage(pDamage, pPlayerName);
        }

        public void OnPlayerKilledEnemy(byte[] content)
        {
            // Payload is ASCII "viewId|playerName|isHeadshot", for example "42|player1|False"
            // gives id 42, not a headshot, so a kill is counted; failed parses leave 0 or false.
            string[] dataArray = System.Text.Encoding.ASCII.GetString(content).Split('|');
            int photonViewId;
            bool isHeadshot;
            string playerName = dataArray[1];
            int.TryParse(dataArray[0], out photonViewId);
            bool.TryParse(dataArray[2],out isHeadshot);
            
            if(!isHeadshot)
                CSingleton<CZombieKiller>.Instance.multiplayerStatistics.StatsAddKill(playerName);
            
            // The master only updates statistics here, and other clients make their copy of the
            // enemy die.
            if (!CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
                CEnemyBase enemy = null;
                MultiplayerEnemies.TryGetValue(photonViewId, out enemy);

                if (enemy == null)
                {
                    return;
                }
                enemy.damageHandler.Die(playerName);
            }
        }

        private IEnumerator SyncEnemiesPositions()
        {
            while (!CSingleton<CGameController>.Instance.GameEnded)
            {
                // Three parallel arrays share the order of the enemies list, so index i describes
                // one enemy.
                Vector3[] positions = new Vector3[enemies.Count];
                float[] rotationsY = new float[enemies.Count];
                int[] photonViewIDs = new int[enemies.Count];

                for (int i = 0; i < enemies.Count; i++)
                {
                    positions[i] = enemies[i].transform.position;
                    rotationsY[i] = enemies[i].transform.localRotation.eulerAngles.y;
                    photonViewIDs[i] = enemies[i].PhotonView.viewID;
                }

                // Time.time is sent as a timestamp so receivers can drop older snapshots.
                photonView.RPC("ClientManagerSyncEnemiesPosition", PhotonTargets.Others, Time.time, photonViewIDs,  positions, rotationsY);

                yield return new WaitForSeconds(1f);
            }
        }

        [SerializeField]
        public AnimationCurve pushBackForceCurve;

        /// <summary>
        /// True only when every scheduled enemy has spawned and no sleeping wave is waiting for its
        /// trigger.
        /// </summary>
        private bool AllEnemiesSpawned()
        {
            return totalEnemyCount == enemiesSpawned && !awaitsTrigger;
        }

        private GameObject GetEnemyGO(EEnemyType pEnemyType)
        {
            // The enemy type's integer value is the pool id.
            return CSingleton<CZombieKiller>.Instance.poolManager.Enemies.TryGet<CEnemiesPoolId>((int)pEnemyType).gameObject;
        }

        /// <summary>
        /// Set by the first StartGeneratingEnemies call.
        /// </summary>
        private bool generatingStarted;

        private const float SYNC_FREQUENCY = 1f;

    }
}
