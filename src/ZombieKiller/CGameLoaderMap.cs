/*
 * Loads the gameplay map scene. Awake raises the HUD curtain, and Start tells the game controller
 * that loading begins and initialises the game. It then picks a scene name and loads it additively
 * in a coroutine, reporting percent progress to the HUD. Once the load is done, it registers the
 * tagged map controller and sets trilight ambient colours on standalone. It then either prepares a
 * cut scene and stops, or initialises enemies and waves, lowers the curtain, starts music, wires
 * multiplayer network events and logs the load time.
 */
using SolvoTix;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZombieKiller
{
    /// <summary>
    /// Loader scény mapy.
    /// </summary>
    public class CGameLoaderMap : MonoBehaviour 
    {
        /// <summary>
        /// Last value passed to SetProgress, in the range 0 to 1.
        /// </summary>
        private float progress = 0f;

        /// <summary>
        /// Dictionary with map scene names.
        /// </summary>
        private Dictionary<EMap, string> mapsScenes = new Dictionary<EMap, string>();

        /// <summary>
        /// Awake runs before Start, so the curtain is already up before any loading work begins.
        /// </summary>
        private void Awake() {
            CSingleton<CGameController>.Instance.hud.SetCurtainActive(true);
        }

        private void Start()
        {
            CSingleton<CGameController>.Instance.OnLoadingGameStart();

            CSingleton<CGameController>.Instance.InitGame();

            // Map selection runs only after InitGame, and it reads the game mode and player data
            // from CZombieKiller.
            InitAndLoadMap();
        }

        /// <summary>
        /// Inits and loads required map.
        /// </summary>
        private void InitAndLoadMap()
        {
            //Set default map.
            string tmpSceneName = GetMapNameForActualLevel();

            //Set cutscene map.
            if (CSingleton<CZombieKiller>.Instance.cutScenesManager.CanPlayCutScene())
            {
                // Each later assignment overrides the earlier ones, so the order of these blocks
                // sets the priority: level map, then cut scene, debug map, editor scene name and
                // finally tutorial.
                tmpSceneName = CSingleton<CZombieKiller>.Instance.cutScenes.GetCurrentDayCutSceneMapName();
            }

            //Set debug map.
            if (CScriptableSingleton<CConfigDebug>.Instance.mapName != EMap.None)
            {
                // A debug map set in CConfigDebug beats both the level map and the cut scene map.
                tmpSceneName = CSingleton<CZombieKiller>.Instance.mapNames.GetSceneName(CScriptableSingleton<CConfigDebug>.Instance.mapName);
            }

            if (!string.IsNullOrEmpty(CScriptableSingleton<CConfigDebug>.Instance.onlyEditorLoadMapName))
            {
                // This is used as the scene name directly, without going through CMapNames, and it
                // overrides the debug map.
                tmpSceneName = CScriptableSingleton<CConfigDebug>.Instance.onlyEditorLoadMapName;
            }

            //Set map for tutorial.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                // The tutorial scene is assigned last, so it wins over every earlier choice.
                tmpSceneName = CScriptableSingleton<CConfigGame>.Instance.tutorialSceneName;
            }

            // The coroutine only begins its work here; the welcome panel setup below runs in this
            // same frame, before the scene has finished loading.
            StartCoroutine(LoadGameMapScene(tmpSceneName));

            //Event manager.
            switch (CSingleton<CZombieKiller>.Instance.gameModeType)
            {
                // Single player and tutorial show the current level's type together with the
                // current day.
                case EGameModeType.SinglePlayerGameMode:
                    int tmpCurrentLevel = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
                    int tmpCurrentDay = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay();
                    CSingleLevelInfo tmpCurrentLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(tmpCurrentLevel);

                    CSingleton<CGameController>.Instance.hud.levelWelcome.SetTypeOfLevel(tmpCurrentLevelInfo.levelType, tmpCurrentDay);
                    break;
                case EGameModeType.TutorialGameMode:
                    int tmpCurrentLevelTutorial = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
                    int tmpCurrentDayTutorial = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay();
                    CSingleLevelInfo tmpCurrentLevelInfoTutorial = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(tmpCurrentLevelTutorial);

                    CSingleton<CGameController>.Instance.hud.levelWelcome.SetTypeOfLevel(tmpCurrentLevelInfoTutorial.levelType, tmpCurrentDayTutorial);
                    break;
                case EGameModeType.MultiplayerGameMode:
                    ELevelType tmpBonusLevelInfo = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType();

                    // Multiplayer has no day, so -1 is passed; any other mode leaves the welcome
                    // panel unset.
                    CSingleton<CGameController>.Instance.hud.levelWelcome.SetTypeOfLevel(tmpBonusLevelInfo, -1);
                    break;
            }
        }

        /// <summary>
        /// Loads scene async.
        /// </summary>
        /// <param name="pLoadingMap"></param>
        /// <returns></returns>
        private IEnumerator LoadGameMapScene(string pLoadingMap)
        {
            //Default.
            AsyncOperation tmpAsync = SceneManager.LoadSceneAsync(pLoadingMap, LoadSceneMode.Additive);

            // While the scene activates normally, Unity reports at most 0.9 before isDone, so the
            // HUD only reaches 100% through SetProgress(1f) in OnCompleteLoad.
            while (!tmpAsync.isDone)
            {
                float tmpProgress = tmpAsync.progress;
                SetProgress(tmpProgress);

                // Waits one frame between progress updates.
                yield return null;
            }

            OnCompleteLoad();
        }

        private void OnCompleteLoad()
        {
            // This must run first, because the ambient colours and everything after them read the
            // map controller set here.
            LoadMapController();

            if (CSolvoTix.Platform.IsStandalone())
            {
                RenderSettings.ambientSkyColor = CSingleton<CGameController>.Instance.mapController.GetAmbientSkyColor();
                RenderSettings.ambientEquatorColor = CSingleton<CGameController>.Instance.mapController.GetAmbientEquatorColor();
                RenderSettings.ambientGroundColor = CSingleton<CGameController>.Instance.mapController.GetAmbientGroundColor();
                // Trilight mode makes Unity use the sky, equator and ground colours that were just
                // assigned.
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
            }

            //cutscene
            if (CSingleton<CZombieKiller>.Instance.cutScenesManager.CanPlayCutScene())
            {
                // In the cut scene path, enemy and wave init, OnFinishLoadingGame, curtain
                // removal, the welcome animation, multiplayer wiring and the timing log are all
                // skipped.
                SetProgress(1f);

                //vypnuti hledani spawn pointu enemaku
                CSingleton<CGameController>.Instance.PrepareForCutscene();

                CSingleton<CZombieKiller>.Instance.soundManager.PlayMapMusic();

                return;
            }

            CSingleton<CGameController>.Instance.enemyManager.Init();
            // The enemy manager is initialised before the wave controller.
            CSingleton<CGameController>.Instance.enemyWaveController.Init();

            // Waves start locally only when they are not switched off in debug and the mode is not
            // multiplayer; in multiplayer, wave and spawn information arrives through the network
            // events wired below.
            if (!CScriptableSingleton<CConfigDebug>.Instance.dontGenerateEnemies && CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.enemyWaveController.OnStartGame();
            }
            
            SetProgress(1f);


            CSingleton<CGameController>.Instance.OnFinishLoadingGame();

            // The curtain is lowered only after OnFinishLoadingGame, so the finished scene is what
            // appears.
            CSingleton<CGameController>.Instance.hud.SetCurtainActive(false);
            CSingleton<CGameController>.Instance.hud.levelWelcome.SetAnim(true);
            //Zapnuti hudby mapy.
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMapMusic();


            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                // Routes hits, headshots, spawns, deaths, victory and wave info from the network
                // controller to the HUD, enemy manager, wave controller and game controller.
                CSingleton<CZombieKiller>.Instance.photonController.OnEnemyWasHit.AddListener(CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.OnPlayerHitEnemy);
                CSingleton<CZombieKiller>.Instance.photonController.OnHeadshotEnemy.AddListener(CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.OnPlayerHeadshotEnemy);
                CSingleton<CZombieKiller>.Instance.photonController.OnSpawnEnemy.AddListener(CSingleton<CGameController>.Instance.enemyManager.OnClientSpawnEnemy);
                CSingleton<CZombieKiller>.Instance.photonController.OnEnemyDied.AddListener(CSingleton<CGameController>.Instance.enemyManager.OnPlayerKilledEnemy);
                CSingleton<CZombieKiller>.Instance.photonController.OnVictory.AddListener(CSingleton<CGameController>.Instance.OnLevelCompleted);
                CSingleton<CZombieKiller>.Instance.photonController.OnWaveInfoSent.AddListener(CSingleton<CGameController>.Instance.enemyWaveController.OnClientUpdateWaveAndEnemyCountInfo);
                // Called only after all listeners above are registered.
                CSingleton<CZombieKiller>.Instance.photonController.SetSceneLoaded();
            }


            //log timing
            EMap tmpMap = EMap.None;
            // Works out the map for the timing log; the tutorial always uses level 0's map, while
            // the scene was chosen from tutorialSceneName.
            switch (CSingleton<CZombieKiller>.Instance.gameModeType)
            {
                case EGameModeType.SinglePlayerGameMode:
                    tmpMap = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).mapName;
                    break;
                case EGameModeType.TutorialGameMode:
                    tmpMap = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(0).mapName;
                    break;
                case EGameModeType.MultiplayerGameMode:
                    tmpMap = CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer;
                    break;
            }

            // Logs the map name with the time read from the shared load stopwatch.
            CSingleton<CGoogleAnalyticsZK>.Instance.LogTiming(
                CGoogleAnalyticsZK.ETiminngName.Map,
                tmpMap.ToString(),
                CSingleton<CZombieKiller>.Instance.loadStopwatch.GetTime());
        }

        private void LoadMapController()
        {
            // Expects exactly one object tagged Map; zero or several are reported as errors, and
            // the first one is still used.
            GameObject[] tmpGameObjects = GameObject.FindGameObjectsWithTag("Map");

            if (tmpGameObjects.Length == 0)
            {
                Debug.LogError("Ve scene neni mapa.");
            }
            else if (tmpGameObjects.Length > 1)
            {
                Debug.LogError("Ve scene je vice controlleru map.");
            }

            // The first object's CMapController is handed to the game controller even if the
            // component is null, after logging.
            CMapController tmpMapController = tmpGameObjects[0].GetComponent<CMapController>();
            if (tmpMapController == null)
            {
                Debug.LogError("Nebyl nalezen map controller.");
            }

            CSingleton<CGameController>.Instance.SetMapController(tmpMapController);
        }

        private void SetProgress(float pProgress)
        {
            progress = pProgress;

            // Shows a rounded percentage, for example 0.456 becomes "46%".
            CSingleton<CGameController>.Instance.hud.SetLoadingText(Mathf.RoundToInt(pProgress * 100f) + "%");
        }

        private string GetMapNameForActualLevel()
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                // Multiplayer uses the cached arena map id instead of player progress.
                return CSingleton<CZombieKiller>.Instance.mapNames.GetSceneName(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer);
            }
            // Otherwise the map comes from the level info for the player's saved map level,
            // resolved to a scene name through CMapNames.
            var pActualLevel = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
            CSingleLevelInfo tmpSingleLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(pActualLevel);

            return CSingleton<CZombieKiller>.Instance.mapNames.GetSceneName(tmpSingleLevelInfo.mapName);
        }
    }
}
