using System.Collections.Generic;
using ExitGames.Client.Photon;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>A co-op match over the in-process game server: the room's events and RPCs, the glory at stake, a teammate leaving.</summary>
	public class CMultiplayerMatchTests : CGameTestBase, System.IDisposable
	{
		private const string TeammateName = "Teammate";

		private readonly List<string> exceptions = new List<string>();

		public CMultiplayerMatchTests()
		{
			Application.logMessageReceived += this.OnLog;
		}

		void System.IDisposable.Dispose()
		{
			Application.logMessageReceived -= this.OnLog;
			this.Dispose();
		}

		private void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			if (pType == LogType.Exception)
			{
				this.exceptions.Add(pCondition + "\n" + pStackTrace);
			}
		}

		private void AssertNoException()
		{
			Assert.True(this.exceptions.Count == 0, string.Join("\n----\n", System.Linq.Enumerable.Distinct(this.exceptions)));
		}

		#region Game scene
		private static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild.GetComponent<T>() ?? tmpChild.AddComponent<T>();
		}

		private static T Field<T>(object pTarget, string pName)
		{
			System.Reflection.FieldInfo tmpField = pTarget.GetType().GetField(pName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			return (T)tmpField.GetValue(pTarget);
		}

		/// <summary>The game scene as far as a match uses it: the game controller with its wave controller, the enemy manager with its view,
		/// the ghosts' holder, the player, the HUD with the welcome, the tooltip and the multiplayer evaluation, the in-game menus.</summary>
		private static void BuildGameScene()
		{
			GameObject tmpCameraObject = new GameObject("FPSCamera");
			tmpCameraObject.tag = "MainCamera";
			Camera tmpCamera = tmpCameraObject.AddComponent<Camera>();

			GameObject tmpRoot = new GameObject("GameController");
			tmpRoot.SetActive(false);
			CGameController tmpController = tmpRoot.AddComponent<CGameController>();
			CEnemyWaveController tmpWaves = tmpRoot.AddComponent<CEnemyWaveController>();
			tmpController.fpsCamera = tmpCamera;
			tmpController.enemyManager = Child<CEnemyManager>(tmpRoot, "EnemyManager");
			tmpController.enemyManager.gameObject.AddComponent<PhotonView>();
			tmpController.enemyManager.gameObject.AddComponent<CEnemyManagerClient>();
			tmpController.ghostController = Child<CGhostController>(tmpRoot, "Ghosts");
			CHost.SetField(tmpController.ghostController, "ghostPrefab", new GameObject("GhostPrefab"));
			CHost.SetField(tmpWaves, "enemyManager", tmpController.enemyManager);
			CHost.SetField(tmpWaves, "textWave", Child<Text>(tmpRoot, "WaveText"));
			CHost.SetField(tmpWaves, "textEnemyCount", Child<Text>(tmpRoot, "EnemyCountText"));

			CFPSTouchController tmpTouch = Child<CFPSTouchController>(tmpRoot, "FPSController");
			tmpTouch.gameObject.AddComponent<CharacterController>();
			tmpTouch.m_MouseLook = new CMouseLook();
			tmpTouch.touchControllerNew = Child<CTouchControllerNew>(tmpRoot, "TouchController");
			tmpController.fpsTouchController = tmpTouch;

			CPlayerController tmpPlayer = Child<CPlayerController>(tmpRoot, "Player");
			tmpPlayer.gameObject.AddComponent<CGAAnalyzeGameplay>();
			tmpPlayer.touchControllerNew = tmpTouch.touchControllerNew;
			tmpPlayer.weaponController = Child<CFPSWeaponController>(tmpPlayer.gameObject, "Weapons");
			tmpPlayer.healthController = Child<CPlayerHealthController>(tmpPlayer.gameObject, "Health");
			tmpPlayer.cameraShaker = tmpCameraObject.AddComponent<CCameraShaker>();
			tmpPlayer.cameraForward = Child<Camera>(tmpCameraObject, "CameraForward").transform;
			CHost.SetField(tmpPlayer, "touchController", tmpTouch);
			tmpController.playerController = tmpPlayer;

			tmpController.hud = BuildHud(tmpRoot, tmpCamera);
			tmpController.menuManager = BuildMenus(tmpRoot, tmpController.hud);
			tmpRoot.SetActive(true);
		}

		private static CHud BuildHud(GameObject pRoot, Camera pCamera)
		{
			CHud tmpHud = Child<CHud>(pRoot, "Hud");
			GameObject tmpObject = tmpHud.gameObject;
			foreach (string tmpName in new[] { "rectReloadButton", "rectShotButton", "rectAmmoBlock", "rectQuickBarHolder", "rectSniperSlider", "rectTutorialReloadText", "rectTutorialShotText", "rectTutorialAimZoneText", "rectTutorialAimZone" })
			{
				CHost.SetField(tmpHud, tmpName, Child<RectTransform>(tmpObject, tmpName));
			}
			tmpHud.inGameMessageBackground = Child<Image>(tmpObject, "InGameMessageBackground");
			tmpHud.inGameMessage = Child<CInGameMessage>(tmpObject, "InGameMessage");
			CHost.SetField(tmpHud.inGameMessage, "text", Child<Text>(tmpHud.inGameMessage.gameObject, "Text"));
			CHost.SetField(tmpHud, "blackScreenAds", Child<Image>(Child<RectTransform>(tmpObject, "Ads").gameObject, "BlackScreenAds"));
			CEnemyIndicatorManager tmpIndicators = Child<CEnemyIndicatorManager>(tmpObject, "EnemyIndicators");
			tmpIndicators.cam = pCamera;
			CHost.SetField(tmpIndicators, "leftIndicator", Indicator(tmpIndicators.gameObject, "Left"));
			CHost.SetField(tmpIndicators, "rightIndicator", Indicator(tmpIndicators.gameObject, "Right"));
			tmpHud.enemyIndicatorManager = tmpIndicators;
			CPlayerHealthBar tmpHealthBar = Child<CPlayerHealthBar>(tmpObject, "HealthBar");
			CHost.SetField(tmpHealthBar, "heartIcon", Child<Image>(tmpHealthBar.gameObject, "Heart"));
			CHost.SetField(tmpHealthBar, "standartPosition", Child<RectTransform>(tmpHealthBar.gameObject, "StandardPosition"));
			CHost.SetField(tmpHealthBar, "sniperModePosition", Child<RectTransform>(tmpHealthBar.gameObject, "SniperModePosition"));
			CHost.SetField(tmpHealthBar, "babyIcon", Child<RectTransform>(tmpHealthBar.gameObject, "Baby"));
			CHost.SetField(tmpHealthBar, "heartProgressFillIcon", Child<Image>(tmpHealthBar.gameObject, "HeartFill"));
			CHost.SetField(tmpHealthBar, "progressBar", Field<Image>(tmpHealthBar, "heartProgressFillIcon").gameObject);
			CHost.SetField(tmpHealthBar, "isOnCanvas", true);
			CHost.SetField(tmpHealthBar, "multiplayerStandardPosition", Child<RectTransform>(tmpHealthBar.gameObject, "MultiplayerStandardPosition"));
			CHost.SetField(tmpHealthBar, "multiplayerHeartIcon", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
			CHost.SetField(tmpHealthBar, "multiplayerHeartProgressFillIcon", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
			CHost.SetField(tmpHealthBar, "scaleAnimation", tmpHealthBar.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpHud, "healthBar", tmpHealthBar);
			tmpHud.gameQuickBar = Child<CGameQuickBar>(tmpObject, "QuickBar");
			foreach (string tmpName in new[] { "viewportImage", "leftBorderImage", "rightBorderImage" })
			{
				CHost.SetField(tmpHud.gameQuickBar, tmpName, Child<Image>(tmpHud.gameQuickBar.gameObject, tmpName));
			}
			CHost.SetField(tmpHud.gameQuickBar, "rectQuickBar", Child<RectTransform>(tmpHud.gameQuickBar.gameObject, "Bar"));
			CSniperModeSlider tmpSlider = Child<CSniperModeSlider>(tmpObject, "SniperSlider");
			CHost.SetField(tmpSlider, "slider", Child<Slider>(tmpSlider.gameObject, "Slider"));
			CHost.SetField(tmpSlider, "sliderBackground", Child<Image>(tmpSlider.gameObject, "Background"));
			CHost.SetField(tmpSlider, "sliderHandleImage", Child<Image>(tmpSlider.gameObject, "Handle"));
			tmpHud.sniperModeSliderController = tmpSlider;
			tmpHud.tooltipController = Child<CTooltipController>(tmpObject, "Tooltip");
			CHost.SetField(tmpHud.tooltipController, "tooltipText", Child<Text>(tmpHud.tooltipController.gameObject, "Text"));

			CLevelWelcome tmpWelcome = Child<CLevelWelcome>(tmpObject, "LevelWelcome");
			CHost.SetField(tmpWelcome, "standartWelcome", new GameObject("StandardWelcome"));
			tmpWelcome.bossWelcome = new GameObject("BossWelcome");
			foreach (string tmpName in new[] { "textDay", "textDayBoss", "textLevelType", "multiplayerTextDay" })
			{
				CHost.SetField(tmpWelcome, tmpName, Child<Text>(tmpWelcome.gameObject, tmpName));
			}
			CHost.SetField(tmpWelcome, "textBackground", Child<RectTransform>(tmpWelcome.gameObject, "TextBackground"));
			tmpHud.levelWelcome = tmpWelcome;

			CLevelCompleted tmpCompleted = Child<CLevelCompleted>(tmpObject, "LevelCompleted");
			CHost.SetField(tmpCompleted, "levelCompletedGroup", new GameObject("LevelCompletedGroup"));
			CHost.SetField(tmpCompleted, "levelCompletedText", Child<Text>(tmpCompleted.gameObject, "Text"));
			tmpCompleted.gameObject.AddComponent<Animator>();
			tmpHud.levelCompleted = tmpCompleted;
			return tmpHud;
		}

		private static CEnemyIndicator Indicator(GameObject pParent, string pName)
		{
			CEnemyIndicator tmpIndicator = Child<CEnemyIndicator>(pParent, pName);
			CHost.SetField(tmpIndicator, "manager", pParent.GetComponent<CEnemyIndicatorManager>());
			CHost.SetField(tmpIndicator, "arrow", Child<Image>(tmpIndicator.gameObject, "Arrow"));
			CHost.SetField(tmpIndicator, "indicator", Child<Image>(tmpIndicator.gameObject, "Indicator"));
			return tmpIndicator;
		}

		private static CMainGameMenuManager BuildMenus(GameObject pRoot, CHud pHud)
		{
			CMainGameMenuManager tmpMenus = Child<CMainGameMenuManager>(pRoot, "Menus");

			CEvaluationMultiplayerMenu tmpMenu = Child<CEvaluationMultiplayerMenu>(tmpMenus.gameObject, "EvaluationMultiplayerMenu");
			CHost.SetField(tmpMenu, "id", EGameMenuId.InGame_EvaluationMultiplayerMenu);
			GameObject tmpObject = tmpMenu.gameObject;
			CEvaluationMultiplayerController tmpEvaluation = tmpObject.AddComponent<CEvaluationMultiplayerController>();
			foreach (string tmpName in new[] { "headerText", "textTotalReward", "textHeadshots", "textHealth", "textKillsResult", "textKillsResultTeammate", "textHeadshotsResult", "textHeadshotsBonusResult", "textZombieResult", "textZombieResultTeammate", "textHealthResult", "textWinnerResult", "textWinnerResultTeammate", "textHeadshotsResultTeammate", "textHeadshotsBonusResultTeammate", "textWin", "textLose", "textCanceled", "textRewardedGlory", "textTeammateLeftGame", "textPlayerLeftGame" })
			{
				CHost.SetField(tmpEvaluation, tmpName, Child<Text>(tmpObject, tmpName));
			}
			foreach (string tmpName in new[] { "winner", "winnerTeammate", "gloryBlock" })
			{
				CHost.SetField(tmpEvaluation, tmpName, new GameObject(tmpName));
			}
			CHost.SetField(tmpEvaluation, "imageGlory", Child<Image>(tmpObject, "GloryImage"));
			CHost.SetField(tmpEvaluation, "imageGloryCanceled", Child<Image>(tmpObject, "GloryCanceledImage"));
			CHost.SetField(tmpEvaluation, "buttonContinue", Child<Button>(tmpObject, "Continue").gameObject);
			CHost.SetField(tmpMenu, "evaluationController", tmpEvaluation);
			pHud.evaluationMultiplayerController = tmpEvaluation;

			CHost.SetField(tmpMenus, "menus", new CMenuBase[] { tmpMenu });
			return tmpMenus;
		}

		/// <summary>An enemy prefab as its config names it: the enemy on an object with its animator, body and agent, the
		/// damage handler with a head and a body part, each part with its collider and renderer.</summary>
		private static GameObject EnemyPrefab(EEnemyType pType)
		{
			GameObject tmpPrefab = new GameObject(pType.ToString());
			tmpPrefab.SetActive(false);
			CHost.SetField(tmpPrefab.AddComponent<CEnemiesPoolId>(), "poolId", pType);
			tmpPrefab.AddComponent<Animator>();
			tmpPrefab.AddComponent<Rigidbody>();
			tmpPrefab.AddComponent<UnityEngine.AI.NavMeshAgent>();
			CEnemy tmpEnemy = tmpPrefab.AddComponent<CEnemy>();
			tmpEnemy.enemyType = pType;
			tmpEnemy.pelvis = Child<Transform>(tmpPrefab, "Pelvis").gameObject;
			CMainDamageHandler tmpHandler = tmpPrefab.AddComponent<CMainDamageHandler>();
			tmpHandler.pdh_Head = BodyPart(tmpHandler, EBodyPart.Head);
			tmpHandler.pdh_Body = BodyPart(tmpHandler, EBodyPart.Body);
			return tmpPrefab;
		}

		private static CPartialDamageHandler BodyPart(CMainDamageHandler pHandler, EBodyPart pPart)
		{
			GameObject tmpObject = Child<BoxCollider>(pHandler.gameObject, pPart.ToString()).gameObject;
			tmpObject.AddComponent<MeshRenderer>();
			CPartialDamageHandler tmpPart = tmpObject.AddComponent<CPartialDamageHandler>();
			tmpPart.mainDamageHandler = pHandler;
			CHost.SetField(tmpPart, "bodyPart", pPart);
			CHost.SetField(tmpPart, "canFallOff", false);
			return tmpPart;
		}

		/// <summary>The enemies' prefabs under their configs' paths, where the enemy pool loads them.</summary>
		private static void RegisterEnemyPrefabs()
		{
			foreach (CConfigEnemy tmpConfig in Field<CConfigEnemy[]>(Game, "configEnemies"))
			{
				EEnemyType tmpType = tmpConfig.enemyType;
				EngineHost.RegisterPrefab(tmpConfig.prefabPath, () => EnemyPrefab(tmpType));
			}
		}

		/// <summary>The arena's map as its scene holds it: the map controller with one spawn point.</summary>
		private static CMapController BuildMap()
		{
			GameObject tmpObject = new GameObject("Map");
			tmpObject.SetActive(false);
			tmpObject.tag = "Map";
			tmpObject.AddComponent<CItemForQualityManager>();
			CMapController tmpMap = tmpObject.AddComponent<CMapController>();
			tmpMap.navmeshManager = Child<CNavmeshManager>(tmpObject, "NavmeshManager");
			CSpawnPoint tmpSpawnPoint = Child<CSpawnPoint>(tmpObject, "SpawnPoint");
			tmpSpawnPoint.transform.position = new Vector3(0f, 0f, 200f);
			CHost.SetField(tmpMap, "spawnPoints", new List<CSpawnPoint> { tmpSpawnPoint });
			tmpObject.SetActive(true);
			return tmpMap;
		}
		#endregion

		#region Match
		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}

		private static CGameController Controller
		{
			get { return CSingleton<CGameController>.Instance; }
		}

		private static CEvaluationMultiplayerController Evaluation
		{
			get { return Controller.hud.evaluationMultiplayerController; }
		}

		private static string Text(string pKey, params object[] pArguments)
		{
			return CSingleton<CTranslation>.Instance.GetText(pKey, pArguments);
		}

		/// <summary>Frames for pSeconds of game time.</summary>
		private static void Wait(float pSeconds)
		{
			EngineHost.Run((int)(pSeconds * 10f) + 1, 0.1f);
		}

		private static int Glory
		{
			get { return Game.GetGlory(); }
		}

		private static bool EvaluationShown
		{
			get { return Controller.menuManager.IsMenuActive((int)EMenuType.MultiplayerEvaluation); }
		}

		/// <summary>A private method of the game as a delegate, for the steps of the game's start that only the start reaches.</summary>
		private static UnityAction Listener(object pTarget, string pMethod)
		{
			return (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), pTarget, pMethod);
		}

		/// <summary>The player looks for a match on the church arena, as the arena's play button does.</summary>
		private static void FindMatch(int pGlory)
		{
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			RegisterEnemyPrefabs();
			Game.SetGlory(pGlory);
			Game.gameModeType = EGameModeType.MultiplayerGameMode;
			Game.cachedMapIdOfMultiplayer = EMap.ArenaChurch;
			Game.photonController.FindMatch();
		}

		/// <summary>The local player opens the room and the teammate joins it: the game scene loads on the master.</summary>
		private static PhotonPlayer MatchAsMaster(int pGlory = 20)
		{
			FindMatch(pGlory);
			EngineHost.Run(5);
			PhotonPlayer tmpTeammate = PhotonLocalServer.RemoteJoinRoom("Friend", new Hashtable { { "userName", TeammateName } });
			EngineHost.Run(2);
			MapLoaded();
			return tmpTeammate;
		}

		/// <summary>The teammate's room is joined and its master loads the game scene.</summary>
		private static PhotonPlayer MatchAsClient(int pGlory = 20)
		{
			FindMatch(pGlory);
			RoomOptions tmpOptions = new RoomOptions { MaxPlayers = 2, CustomRoomPropertiesForLobby = new[] { "map", "private", "mobilePlatform" } };
			tmpOptions.CustomRoomProperties = new Hashtable { { "map", EMap.ArenaChurch }, { "private", false }, { "mobilePlatform", true }, { "enemyWaveConfigId", 0 }, { "baseReward", 700 } };
			PhotonLocalServer.RemoteCreateRoom(null, tmpOptions, "Friend", new Hashtable { { "userName", TeammateName } });
			EngineHost.Run(4);
			PhotonPlayer tmpTeammate = PhotonNetwork.otherPlayers[0];
			PhotonLocalServer.RemoteLoadLevel(tmpTeammate, CConfigGame.Instance.mainGameSceneName);
			EngineHost.Run(2);
			MapLoaded();
			return tmpTeammate;
		}

		/// <summary>What the map loader's start and its loaded map hand on to a match (the loader itself needs the arena's map scene and
		/// the weapon prefabs, engine assets): the game's start reserves the glory and listens for disconnects, the loaded map
		/// readies the enemies and waves, listens for the room's events and tells the room that this player is in.</summary>
		private static void MapLoaded()
		{
			CGameController tmpController = Controller;
			CPhotonController tmpPhoton = Game.photonController;
			tmpController.menuManager.Init();
			Game.levelController.Refresh();
			Game.poolManager.Init();
			typeof(CGameController).GetMethod("ReservePlayersGlory", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tmpController, null);
			tmpPhoton.OnPhotonDisconnected.AddListener(Listener(tmpController, "OnPhotonDisconnected"));
			tmpPhoton.OnTeammateDisconnected.AddListener(Listener(tmpController, "OnTeammateDisconnected"));

			tmpController.SetMapController(BuildMap());
			tmpController.enemyManager.Init();
			tmpController.enemyWaveController.Init();
			tmpPhoton.OnEnemyWasHit.AddListener(tmpController.hud.evaluationMultiplayerController.OnPlayerHitEnemy);
			tmpPhoton.OnHeadshotEnemy.AddListener(tmpController.hud.evaluationMultiplayerController.OnPlayerHeadshotEnemy);
			tmpPhoton.OnSpawnEnemy.AddListener(tmpController.enemyManager.OnClientSpawnEnemy);
			tmpPhoton.OnEnemyDied.AddListener(tmpController.enemyManager.OnPlayerKilledEnemy);
			tmpPhoton.OnVictory.AddListener(tmpController.OnLevelCompleted);
			tmpPhoton.OnWaveInfoSent.AddListener(tmpController.enemyWaveController.OnClientUpdateWaveAndEnemyCountInfo);
			tmpPhoton.SetSceneLoaded();
		}

		private static byte[] Ascii(string pText)
		{
			return System.Text.Encoding.ASCII.GetBytes(pText);
		}
		#endregion

		#region Events
		[Fact]
		public void BothPlayersLoadedStartsTheWavesOnTheMaster()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsMaster();
			CEnemyWaveController tmpWaves = Controller.enemyWaveController;
			Assert.Equal(0, Controller.enemyManager.totalEnemyCount);

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 0, null);
			EngineHost.Step();

			CConfigEnemyWave tmpConfig = Game.levelController.GetMultiplayerLevelInfo().configLevel;
			Assert.Same(Game.levelController.GetMultiplayerArenaWaveConfig(EMap.ArenaChurch, Game.cachedLevelIDOfMultiplayer), tmpConfig);
			Assert.Equal(tmpConfig.GetUnitsCount(), Controller.enemyManager.totalEnemyCount);
			Assert.Equal(Text("MainGame.Wave") + " 1/" + tmpConfig.GetEnemyWaves().Count, Field<Text>(tmpWaves, "textWave").text);
			this.AssertNoException();
		}

		[Fact]
		public void TheTeammatesHitsHeadshotsAndKillsCountInItsStatistics()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsMaster();

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 5, Ascii("Friend|3"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 6, Ascii("Friend"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 2, Ascii("101|Friend|False"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 2, Ascii("102|Friend|True"));
			EngineHost.Step();

			CMultiplayerStatistics.PlayerStats tmpStats = Game.multiplayerStatistics.ReturnTeammateStats();
			Assert.Equal(3, tmpStats.Hits);
			Assert.Equal(1, tmpStats.HeadShots);
			Assert.Equal(1, tmpStats.Kills);
			Assert.Equal(0, Game.multiplayerStatistics.ReturnMyStats().Hits);
			this.AssertNoException();
		}

		[Fact]
		public void OwnHitsAndHeadshotsGoToTheWholeRoomThisPlayerIncluded()
		{
			this.Boot();
			MatchAsMaster();

			Evaluation.AddShotsStat(2);
			Evaluation.AddHeadshotsStat();
			EngineHost.Step();

			CMultiplayerStatistics.PlayerStats tmpStats = Game.multiplayerStatistics.ReturnMyStats();
			Assert.Equal(2, tmpStats.Hits);
			Assert.Equal(1, tmpStats.HeadShots);
			Assert.Equal(0, Game.multiplayerStatistics.ReturnTeammateStats().Hits);
			this.AssertNoException();
		}

		[Fact]
		public void TheMastersWaveInfoShowsOnTheClient()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient();
			Assert.False(Game.photonController.IsMaster);

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 4, Ascii("1|3|5|20"));
			EngineHost.Step();

			Assert.Equal(Text("MainGame.Wave") + " 2/3", Field<Text>(Controller.enemyWaveController, "textWave").text);
			Assert.Equal("5/20", Field<Text>(Controller.enemyWaveController, "textEnemyCount").text);
			this.AssertNoException();
		}

		/// <summary>The master's spawn of the first enemy of the arena's first wave, as its spawn event carries it.</summary>
		private static CEnemyBase MastersEnemySpawned(PhotonPlayer pMaster, int pViewId)
		{
			EEnemyType tmpType = Controller.enemyWaveController.waves[0].units[0].enemyType;
			PhotonLocalServer.RemoteRaiseEvent(pMaster, 1, new byte[] { (byte)tmpType, 0, 0, 0, (byte)pViewId });
			EngineHost.Step();
			return Controller.enemyManager.MultiplayerEnemies[pViewId];
		}

		[Fact]
		public void TheMastersSpawnPutsADummyOfTheEnemyUnderItsViewIdOnTheClient()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient();

			CEnemyBase tmpEnemy = MastersEnemySpawned(tmpTeammate, 101);

			Assert.True(tmpEnemy.isDummy);
			Assert.True(tmpEnemy.gameObject.activeSelf);
			Assert.Equal(101, tmpEnemy.PhotonView.viewID);
			Assert.Equal(Controller.enemyWaveController.waves[0].units[0].enemyType, tmpEnemy.enemyType);
			Assert.Contains(tmpEnemy, Controller.enemyManager.enemies);
			this.AssertNoException();
		}

		[Fact]
		public void TheMastersKillKillsTheClientsDummy()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient();
			CEnemyBase tmpEnemy = MastersEnemySpawned(tmpTeammate, 101);

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 2, Ascii("101|Friend|False"));
			EngineHost.Step();

			Assert.False(tmpEnemy.isAlive);
			Assert.Equal(1, Game.multiplayerStatistics.ReturnTeammateStats().Kills);
			this.AssertNoException();
		}
		#endregion

		#region RPCs
		[Fact]
		public void TheMastersEnemyPositionsMoveTheClientsDummies()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient();
			CEnemyBase tmpEnemy = MastersEnemySpawned(tmpTeammate, 101);
			Vector3 tmpPosition = tmpEnemy.transform.position + new Vector3(5f, 0f, 0f);

			PhotonLocalServer.RemoteRPC(tmpTeammate, Controller.enemyManager.GetComponent<PhotonView>().viewID, "ClientManagerSyncEnemiesPosition", 1f, new[] { 101 }, new[] { tmpPosition }, new[] { 0f });
			Wait(2);

			Assert.True(Vector3.Distance(tmpPosition, tmpEnemy.transform.position) < 0.1f, tmpEnemy.transform.position.ToString());
			this.AssertNoException();
		}
		#endregion

		#region Glory
		[Fact]
		public void TheMastersVictoryWinsTheClientsGameAndGivesBackTheStakeWithTheGain()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient(20);
			CConfigMultiplayerArena tmpArena = Game.multiplayerArenas.GetMultiplayerArenaConfig(EMap.ArenaChurch);
			Assert.Equal(20 - tmpArena.loseGlory, Glory);

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 3, null);
			Wait(5);

			Assert.True(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20 + tmpArena.gainGlory, Glory);
			Assert.Equal(Text("EvalutionMenu.Win"), Field<Text>(Evaluation, "headerText").text);
			Assert.Equal(CMenuEffect.GetPlusMinusNumberI(tmpArena.gainGlory), Field<Text>(Evaluation, "textRewardedGlory").text);

			Evaluation.button_Continue();
			EngineHost.Run(5);
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal(EGameModeType.SinglePlayerGameMode, Game.gameModeType);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			Assert.Equal(20 + tmpArena.gainGlory, Glory);
			this.AssertNoException();
		}

		[Fact]
		public void ALostConnectionLosesTheGameAndTheStake()
		{
			this.Boot();
			MatchAsMaster(20);

			PhotonLocalServer.DropConnection(DisconnectCause.DisconnectByServerTimeout);
			Wait(1);

			Assert.False(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20 - Game.multiplayerArenas.GetMultiplayerArenaConfig(EMap.ArenaChurch).loseGlory, Glory);
			Assert.Equal(Text("EvalutionMenu.Lose"), Field<Text>(Evaluation, "headerText").text);
			Assert.True(Field<Text>(Evaluation, "textPlayerLeftGame").enabled);
			this.AssertNoException();
		}

		[Fact]
		public void GloryBelowTheStakeIsAllThatIsAtStake()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsMaster(3);
			Assert.Equal(0, Glory);
			Assert.Equal(3, Controller.gloryToReturn);

			PhotonLocalServer.RemoteLeaveRoom(tmpTeammate);
			Wait(3);

			Assert.Equal(3, Glory);
			this.AssertNoException();
		}
		#endregion

		#region Teammate leaving
		[Fact]
		public void ATeammatesDisconnectEndsTheGameAsCanceledAndReturnsTheStake()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsMaster(20);

			PhotonLocalServer.RemoteLeaveRoom(tmpTeammate);
			EngineHost.Step();
			Assert.True(Controller.playerDisconected);
			Assert.True(Controller.GameEnded);
			Assert.Equal(Text("Multiplayer.TeammateDisconnected"), Field<Text>(Controller.hud.tooltipController, "tooltipText").text);
			Assert.False(EvaluationShown);

			Wait(2);
			Assert.False(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20, Glory);
			Assert.Equal(Text("EvalutionMenu.GameCanceled"), Field<Text>(Evaluation, "headerText").text);
			Assert.True(Field<Text>(Evaluation, "textCanceled").enabled);
			Assert.True(Field<Text>(Evaluation, "textTeammateLeftGame").enabled);
			this.AssertNoException();
		}
		#endregion
	}
}
