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
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>A co-op match over the in-process game server: the room's events and RPCs, the glory at stake, a teammate leaving.</summary>
	public class CMultiplayerMatchTests : CSceneTestBase
	{
		private const string TeammateName = "Teammate";

		#region Game scene
		/// <summary>The shared game scene with what a match uses besides: the enemy manager's client part, the ghosts'
		/// prefab, the player's gameplay analytics, the health bar's multiplayer icons and the multiplayer evaluation
		/// among the in-game menus.</summary>
		private static void BuildGameScene()
		{
			GameObject tmpRoot = BuildGameRoot();
			CGameController tmpController = tmpRoot.GetComponent<CGameController>();
			tmpController.enemyManager.gameObject.AddComponent<CEnemyManagerClient>();
			CHost.SetField(tmpController.ghostController, "ghostPrefab", new GameObject("GhostPrefab"));
			tmpController.playerController.gameObject.AddComponent<CGAAnalyzeGameplay>();

			CHud tmpHud = tmpController.hud;
			CPlayerHealthBar tmpHealthBar = Field<CPlayerHealthBar>(tmpHud, "healthBar");
			CHost.SetField(tmpHealthBar, "multiplayerStandardPosition", Child<RectTransform>(tmpHealthBar.gameObject, "MultiplayerStandardPosition"));
			CHost.SetField(tmpHealthBar, "multiplayerHeartIcon", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
			CHost.SetField(tmpHealthBar, "multiplayerHeartProgressFillIcon", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));

			CMainGameMenuManager tmpMenus = tmpController.menuManager;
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
			tmpHud.evaluationMultiplayerController = tmpEvaluation;
			List<CMenuBase> tmpMenuList = new List<CMenuBase>(Field<CMenuBase[]>(tmpMenus, "menus"));
			tmpMenuList.Add(tmpMenu);
			CHost.SetField(tmpMenus, "menus", tmpMenuList.ToArray());
			tmpRoot.SetActive(true);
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
			RegisterGamePrefabs(Game);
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
			Assert.Equal(Translated("MainGame.Wave") + " 1/" + tmpConfig.GetEnemyWaves().Count, Field<Text>(tmpWaves, "textWave").text);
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

			Assert.Equal(Translated("MainGame.Wave") + " 2/3", Field<Text>(Controller.enemyWaveController, "textWave").text);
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
			WaitInTenths(2);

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
			WaitInTenths(5);

			Assert.True(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20 + tmpArena.gainGlory, Glory);
			Assert.Equal(Translated("EvalutionMenu.Win"), Field<Text>(Evaluation, "headerText").text);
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
			WaitInTenths(1);

			Assert.False(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20 - Game.multiplayerArenas.GetMultiplayerArenaConfig(EMap.ArenaChurch).loseGlory, Glory);
			Assert.Equal(Translated("EvalutionMenu.Lose"), Field<Text>(Evaluation, "headerText").text);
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
			WaitInTenths(3);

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
			Assert.Equal(Translated("Multiplayer.TeammateDisconnected"), Field<Text>(Controller.hud.tooltipController, "tooltipText").text);
			Assert.False(EvaluationShown);

			WaitInTenths(2);
			Assert.False(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20, Glory);
			Assert.Equal(Translated("EvalutionMenu.GameCanceled"), Field<Text>(Evaluation, "headerText").text);
			Assert.True(Field<Text>(Evaluation, "textCanceled").enabled);
			Assert.True(Field<Text>(Evaluation, "textTeammateLeftGame").enabled);
			this.AssertNoException();
		}
		#endregion
	}
}
