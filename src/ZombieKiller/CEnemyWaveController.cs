/*
 * Tracks the enemy waves of a level: Init loads the wave config and the wave list, OnStartGame
 * hands the waves to the enemy manager and sets up the HUD, and OnEnemySpawned and OnEnemyKilled
 * keep the current wave index, the kill count and the remaining-enemy count up to date during
 * play. In multiplayer the master sends the wave index, wave count, kills and total enemies
 * through the photon controller. Clients rebuild the same state from that byte payload in
 * OnClientUpdateWaveAndEnemyCountInfo. Init must run before OnStartGame or OnEnemyKilled, since
 * both read the config and the wave list it fills.
 */
using System.Collections.Generic;
using System.Text;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

namespace ZombieKiller
{
    public class CEnemyWaveController : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Enemies still to kill in the current phase. Init seeds it with the Sleeper unit count,
        /// and OnTriggerWaveStarted overwrites it with the Trigger count. OnEnemyKilled decrements
        /// it and ignores kills once it is 0.
        /// </summary>
        public int enemiesRemaining;
        [SerializeField] private CEnemyManager enemyManager;
        /// <summary>
        /// Translation key looked up for the wave label prefix each time UpdateWaveText runs.
        /// </summary>
        private const string STRING_KEY_WAVE = "MainGame.Wave";

        [SerializeField]
        [Tooltip("Zobrazení pořadí aktuální vlny.")]
        private Text textWave;

        /// <summary>
        /// Total number of waves, used as the denominator of the wave label. It is set from the
        /// wave list in Init, or on a multiplayer client from the master's payload.
        /// </summary>
        [System.NonSerialized]
        public int waveCount;

        [SerializeField]
        [Tooltip(".")]
        private Text textEnemyCount;

        [System.NonSerialized]
        public int enemyKilled;

        /// <summary>
        /// When true, OnStartGame skips the immediate start and leaves generation to the configured
        /// delay timer or to DelayedStartGame.
        /// </summary>
        public bool startGameDelayed;
        private CConfigEnemyWave actualWaveConfig;
        public List<CWaveData> waves = new List<CWaveData>();

        /// <summary>
        /// -1 means nothing has spawned yet, so the first OnEnemySpawned call with index 0 counts
        /// as a new wave.
        /// </summary>
        [System.NonSerialized]
        public int currentWaveIndex = -1;

        /// <summary>
        /// Wave index last shown in multiplayer, which the master sends to clients. OnStartGame
        /// sets it to 0 through UpdateWaveText(0) before its first send.
        /// </summary>
        public int cachedWaveIndexMultiplayer = -1;

        /// <summary>
        /// Subscribes to language changes so the wave label is retranslated. OnDestroy removes the
        /// handler.
        /// </summary>
        private void Awake()
        {
            CAssert.IsAssigned(textWave);

            // NOTE: language
            CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
        }

        private void OnDestroy()
        {
            // NOTE: language
            if (!CSingleton<CTranslation>.IsNull)
            {
                // This unsubscribe runs only while the translation singleton still exists.
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
        }

        private void OnLanguageChanged(CTranslation pTranslationText)
        {
            // Before any spawn the index is -1, so the label reads 0/waveCount (-1 + 1 = 0).
            UpdateWaveText(currentWaveIndex);
        }

        public void Init()
        {
            actualWaveConfig = GetEnemyConfigForActualLevel();
            Debug.Log("config = " + actualWaveConfig.GetId());
            waves = actualWaveConfig.GetEnemyWaves();
            waveCount = waves.Count;
            // The Sleeper phase sets the first remaining count. The Trigger phase replaces it
            // later through OnTriggerWaveStarted.
            enemiesRemaining =  actualWaveConfig.GetUnitsCount(EWaveType.Sleeper);
        }

        public void OnTriggerWaveStarted()
        {
            enemiesRemaining = actualWaveConfig.GetUnitsCount(EWaveType.Trigger);
        }

        public void OnStartGame()
        {
            if (!startGameDelayed)
            {
                enemyManager.StartGeneratingEnemies(waves);
            }
            // When the config has a startGenerateDelay, generation is scheduled after that many
            // seconds with a timer.
            if (actualWaveConfig.startGenerateDelay != null)
            {
                this.Timer(() =>
                {
                    enemyManager.StartGeneratingEnemies(waves);
                }, (float)actualWaveConfig.startGenerateDelay);
            }
            //raise current wave
            UpdateWaveText(0);
            UpdateEnemyCountText();

            // Sends the initial wave and kill state to clients. In multiplayer,
            // cachedWaveIndexMultiplayer was set to 0 by the call just above.
            CSingleton<CZombieKiller>.Instance.photonController.MasterUpdateWaveAndEnemyCountInfo(cachedWaveIndexMultiplayer, waveCount, enemyKilled, enemyManager.totalEnemyCount);
            // The HUD evaluation controller for the current mode receives half of the config's day
            // reward.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.InitRewardDay(actualWaveConfig.GetRewardDay() / 2);
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.evaluationController.InitRewardDay(actualWaveConfig.GetRewardDay() / 2);
            }
        }

        public void OnStartGameMultiplayerClient()
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode
                && !CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
            }
        }

        /// <summary>
        /// A debug test setting other than None returns a new test config, with CConfigEnemyTest as
        /// the fallback for unmatched values. Otherwise multiplayer uses the multiplayer level
        /// info's config, and single player looks up the level info for the player's current map
        /// level.
        /// </summary>
        public CConfigEnemyWave GetEnemyConfigForActualLevel()
        {
            if (CScriptableSingleton<CConfigDebug>.Instance.testEnemyConfig != ETestConfigEnemyWave.None)
            {
                switch(CScriptableSingleton<CConfigDebug>.Instance.testEnemyConfig)
                {
                    case ETestConfigEnemyWave.Default :
                        return new CConfigEnemyTest();
                    case ETestConfigEnemyWave.Ales :
                        return new CConfigEnemyTestAles();
                    case ETestConfigEnemyWave.Jan :
                        return new CConfigEnemyTestJan();
                    case ETestConfigEnemyWave.Adam :
                        return new CConfigEnemyTestAdam();
                    case ETestConfigEnemyWave.Custom :
                        return new CConfigEnemyWaveTestCustom();
                    default :
                        return new CConfigEnemyTest();
                }
            }
            else
            {
                if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
                {
                    CMultiplayerLevelInfo mLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetMultiplayerLevelInfo();
                    return mLevelInfo.configLevel;
                }
                else
                {
                    int mapLevelNum = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
                    CSingleLevelInfo mapLeveInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(mapLevelNum);
                    return mapLeveInfo.configLevel;
                }
            }
        }
        
        /// <summary>
        /// Starts generation directly, for the case where startGameDelayed kept OnStartGame from
        /// doing it.
        /// </summary>
        public void DelayedStartGame()
        {
            enemyManager.StartGeneratingEnemies(waves);
        }

        public void UpdateWaveText(int pWaveIndex)
        {
            // The index is zero-based, so index 2 with 5 waves is shown as the translated prefix
            // followed by 3/5.
            textWave.text = CSingleton<CTranslation>.Instance.GetText(STRING_KEY_WAVE) + " " + (pWaveIndex+1) + "/" + waveCount;
            // Only multiplayer caches the index, so the master can resend it with later updates.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                cachedWaveIndexMultiplayer = pWaveIndex;
            }
        }

        public void UpdateEnemyCountText()
        {
            // Shows kills against the manager's total, for example 12/40.
            textEnemyCount.text = enemyKilled + "/" + enemyManager.totalEnemyCount;
        }

        /// <summary>
        /// Runs only on multiplayer clients. The payload is ASCII text of four '|'-separated
        /// integers: wave index, wave count, kills and total enemies, for example "2|5|17|40".
        /// </summary>
        public void OnClientUpdateWaveAndEnemyCountInfo(byte[] pInfo)
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode
                && !CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
                string plainInfo = Encoding.ASCII.GetString(pInfo);
                string[] splitInfo = plainInfo.Split('|');
                // When a part fails to parse, TryParse writes 0 into the target field.
                int.TryParse(splitInfo[0], out cachedWaveIndexMultiplayer);
                int.TryParse(splitInfo[1], out waveCount);
                int.TryParse(splitInfo[2], out enemyKilled);
                int.TryParse(splitInfo[3], out enemyManager.totalEnemyCount);

                UpdateWaveText(cachedWaveIndexMultiplayer);
                UpdateEnemyCountText();
            }
        }

        /// <summary>
        /// Counts one kill and credits the per-zombie reward of the enemy's wave. In multiplayer
        /// the master refreshes its label, credits the reward only when no player name is given,
        /// and broadcasts the new counts. A client credits only kills that carry its own nickname.
        /// </summary>
        public void OnEnemyKilled(CEnemyBase pEnemy, string pPlayerName = "")
        {
            if (pEnemy.waveIndex >= waves.Count)
            {
                Debug.LogError("waveIndex OOR : " + pEnemy.waveIndex + "/" + waves.Count + " | " + pEnemy);
            }
            var wave = waves[pEnemy.waveIndex];
            // Once the remaining count is 0, further kills are neither counted nor rewarded.
            if (enemiesRemaining == 0)
            {
                Debug.Log("no enemy to kill. [DEBUG?]");
                return;
            }
            
            enemiesRemaining--;
            enemyKilled++;
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    UpdateEnemyCountText();
                    if (pEnemy.recieveReward && string.IsNullOrEmpty(pPlayerName))
                    {
                        CSingleton<CGameController>.Instance.hud.
                            evaluationMultiplayerController.
                            AddZombieRewardStat(wave.rewardOneZombie);
                    }
                    CSingleton<CZombieKiller>.Instance.photonController.MasterUpdateWaveAndEnemyCountInfo(cachedWaveIndexMultiplayer, waveCount, enemyKilled, enemyManager.totalEnemyCount);
                }
                else
                {
                    if (pEnemy.recieveReward && pPlayerName == PhotonNetwork.player.NickName)
                    {
                        CSingleton<CGameController>.Instance.hud.
                            evaluationMultiplayerController.
                            AddZombieRewardStat(wave.rewardOneZombie);
                    }
                }
            }
            else
            {
                if (pEnemy.recieveReward)
                {
                    CSingleton<CGameController>.Instance.hud.
                        evaluationController.
                        AddZombieRewardStat(wave.rewardOneZombie);
                }
                UpdateEnemyCountText();
                // Outside multiplayer, the last kill of a Trigger wave wakes the sleeping enemies
                // after a 2 second timer.
                if (enemiesRemaining == 0)
                {
                    if (CScriptableSingleton<CConfigDebug>.Instance.debug)
                    {
                        Debug.Log("Last enemy from " + pEnemy.waveIndex + ".wave killed");
                        Debug.Log("You get reward: " + wave.rewardOneZombie);
                    }
                    if (wave.waveType == EWaveType.Trigger)
                    {
                        this.Timer(() =>
                        {
                            enemyManager.TriggerGeneratingSleepingEnemies();
                        }, 2f);
                    }
                }
            }
        }

        /// <summary>
        /// The wave advances only on a higher index, so late spawns from an earlier wave never move
        /// the label back. With the current index at 2, a spawn from wave 1 is ignored, and a spawn
        /// from wave 3 sets the index to 3 and shows 4/waveCount.
        /// </summary>
        public void OnEnemySpawned(int pWaveIndex)
        {
            if (currentWaveIndex != pWaveIndex)
            {
                if (pWaveIndex > currentWaveIndex)
                {
                    currentWaveIndex = pWaveIndex;
                    CSingleton<CGameController>.Instance.enemyWaveController.UpdateWaveText(pWaveIndex);
                    if (CScriptableSingleton<CConfigDebug>.Instance.debug)
                    {
                        Debug.Log("WAVE " + currentWaveIndex + " STARTED!");
                    }
                }
            }
        }
    }
}
