/*
 * Runs co-op matches against PhotonLocalServer, which plays the other player inside the test: it
 * joins, creates rooms, raises events, sends RPCs, leaves or drops the connection. Lobby registers
 * the scenes and prefabs a match needs and sets the glory on hand. MatchAsMaster and MatchAsClient
 * then bring the local player into a two-player room in either role and let the game scene and
 * arena map load. The tests feed in the teammate's side, step the frame loop and read the outcome
 * through the game and controller singletons: statistics, dummy enemies, wave text, glory and the
 * multiplayer evaluation.
 */
using System.Collections.Generic;
using System.IO;
using ExitGames.Client.Photon;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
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
		/// <summary>The shared game scene with its map loader and what a match uses besides: the enemy manager's client part, the
		/// teammate's ghost prefab, the health bar's multiplayer icons and the multiplayer evaluation
		/// among the in-game menus.</summary>
		private static void BuildGameScene()
		{
			// Starts from the shared game root and adds only what a match reads; the root is
			// activated last, after all of it is wired.
			GameObject tmpRoot = BuildGameRoot();
			CGameController tmpController = tmpRoot.GetComponent<CGameController>();
			tmpController.enemyManager.gameObject.AddComponent<CEnemyManagerClient>();
			CHost.SetField(tmpController.ghostController, "ghostPrefab", Asset("Multiplayer/Ghost", GhostPrefab));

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
			// Each text field of the evaluation controller gets its own Text child, named like the
			// field, so tests can read header and result lines back through Field.
			foreach (string tmpName in new[] { "headerText", "textTotalReward", "textHeadshots", "textHealth", "textKillsResult", "textKillsResultTeammate", "textHeadshotsResult", "textHeadshotsBonusResult", "textZombieResult", "textZombieResultTeammate", "textHealthResult", "textWinnerResult", "textWinnerResultTeammate", "textHeadshotsResultTeammate", "textHeadshotsBonusResultTeammate", "textWin", "textLose", "textCanceled", "textRewardedGlory", "textTeammateLeftGame", "textPlayerLeftGame" })
			{
				CHost.SetField(tmpEvaluation, tmpName, Child<Text>(tmpObject, tmpName));
			}
			// These three fields take bare GameObjects with no components.
			foreach (string tmpName in new[] { "winner", "winnerTeammate", "gloryBlock" })
			{
				CHost.SetField(tmpEvaluation, tmpName, new GameObject(tmpName));
			}
			CHost.SetField(tmpEvaluation, "imageGlory", Child<Image>(tmpObject, "GloryImage"));
			CHost.SetField(tmpEvaluation, "imageGloryCanceled", Child<Image>(tmpObject, "GloryCanceledImage"));
			CHost.SetField(tmpEvaluation, "buttonContinue", Child<Button>(tmpObject, "Continue").gameObject);
			CHost.SetField(tmpMenu, "evaluationController", tmpEvaluation);
			tmpHud.evaluationMultiplayerController = tmpEvaluation;
			// AddMenu puts the evaluation among the in-game menus, so IsMenuActive can find it.
			AddMenu(tmpMenus, tmpMenu);
			tmpRoot.AddComponent<CGameLoaderMap>();
			tmpRoot.SetActive(true);
		}

		/// <summary>The teammate's ghost as its prefab holds it: the ghost with its view, weapons holder, head and name tag.</summary>
		private static GameObject GhostPrefab()
		{
			GameObject tmpPrefab = new GameObject("Ghost");
			CGhost tmpGhost = tmpPrefab.AddComponent<CGhost>();
			tmpGhost.GhostPhotonView = tmpPrefab.AddComponent<PhotonView>();
			CHost.SetField(tmpGhost, "weaponsHolder", Child<Transform>(tmpPrefab, "Weapons"));
			CHost.SetField(tmpGhost, "head", Child<Transform>(tmpPrefab, "Head"));
			CPlayerName tmpName = Child<CPlayerName>(tmpPrefab, "Name");
			CHost.SetField(tmpName, "playerName", tmpName.gameObject.AddComponent<TextMesh>());
			CHost.SetField(tmpName, "playerNameRenderer", tmpName.gameObject.AddComponent<MeshRenderer>());
			CHost.SetField(tmpName, "background", Child<Transform>(tmpName.gameObject, "Background"));
			CHost.SetField(tmpGhost, "playerName", tmpName);
			return tmpPrefab;
		}
		#endregion

		#region Match
		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}

		/// <summary>
		/// Read through the singleton on every access, so it follows whichever instance is current.
		/// </summary>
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

		/// <summary>The multiplayer lobby as the main menu opens it with pGlory glory; the game scene with its map loader, the church
		/// arena's map, the game's prefabs and the main menu to come back to are registered.</summary>
		private static CMultiplayerTests.CMenuScene Lobby(int pGlory)
		{
			// The game scene is built by BuildGameScene on each load, and the main menu by the
			// multiplayer menu tests' builder, so Continue can return to the lobby.
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			EngineHost.RegisterScene(CConfigGame.Instance.mainMenuSceneName, () => CMultiplayerTests.BuildMenu());
			RegisterMap(Game.mapNames.GetSceneName(EMap.ArenaChurch), 2);
			RegisterGamePrefabs(Game);
			Game.SetGlory(pGlory);
			return CMultiplayerTests.OpenMenu();
		}

		/// <summary>The local player opens the room from the lobby and the teammate joins it: the game scene and the arena's map load on the master.</summary>
		private static PhotonPlayer MatchAsMaster(int pGlory = 20)
		{
			// Play here creates the room, making the local player master. The teammate joining
			// fills the room, and six steps let the scene and map load.
			Lobby(pGlory).view.button_Play();
			EngineHost.Run(5);
			PhotonPlayer tmpTeammate = PhotonLocalServer.RemoteJoinRoom("Friend", new Hashtable { { "userName", TeammateName } });
			EngineHost.Run(6);
			return tmpTeammate;
		}

		/// <summary>The teammate's room is joined from the lobby and its master loads the game scene; the arena's map loads.</summary>
		private static PhotonPlayer MatchAsClient(int pGlory = 20)
		{
			Lobby(pGlory).view.button_Play();
			// Play is pressed first; the room the teammate then creates is on the church arena,
			// and the four steps let the local player join it.
			RoomOptions tmpOptions = new RoomOptions { MaxPlayers = 2, CustomRoomPropertiesForLobby = new[] { "map", "private", "mobilePlatform" } };
			tmpOptions.CustomRoomProperties = new Hashtable { { "map", EMap.ArenaChurch }, { "private", false }, { "mobilePlatform", true }, { "enemyWaveConfigId", 0 }, { "baseReward", 700 } };
			PhotonLocalServer.RemoteCreateRoom(null, tmpOptions, "Friend", new Hashtable { { "userName", TeammateName } });
			EngineHost.Run(4);
			// The only other player is the teammate, whose LoadLevel brings in the game scene as
			// master.
			PhotonPlayer tmpTeammate = PhotonNetwork.otherPlayers[0];
			PhotonLocalServer.RemoteLoadLevel(tmpTeammate, CConfigGame.Instance.mainGameSceneName);
			EngineHost.Run(6);
			return tmpTeammate;
		}

		private static byte[] Ascii(string pText)
		{
			// Event payloads in these tests are ASCII text with fields split by '|'.
			return System.Text.Encoding.ASCII.GetBytes(pText);
		}
		#endregion

		#region The job
		[Fact]
		public void PlayInTheLobbyFindsAMatchWhoseWinIsPaidInGloryAndCoinsAndContinueGoesBackToTheLobby()
		{
			// Boot maps the google.com address to a local file containing ok; with that, the game
			// reports being online and Play is enabled.
			string tmpOnline = Path.Combine(this.dataPath, "online.txt");
			Directory.CreateDirectory(this.dataPath);
			File.WriteAllText(tmpOnline, "ok");
			this.Boot(pUrls: new Dictionary<string, string> { { "http://google.com", new System.Uri(tmpOnline).AbsoluteUri } });
			CMultiplayerTests.CMenuScene tmpLobby = Lobby(20);
			// Field reads the lobby view's play button by name.
			Button tmpPlay = Field<Button>(tmpLobby.view, "playOnlineButton");
			Assert.True(Game.photonController.IsOnline);
			Assert.True(tmpPlay.interactable);
			CConfigMultiplayerArena tmpArena = Game.multiplayerArenas.GetMultiplayerArenaConfig(EMap.ArenaChurch);
			int tmpCoins = (int)Game.GetCoins();

			Click(tmpPlay);
			EngineHost.Run(5);
			Assert.True(PhotonNetwork.isMasterClient);
			Assert.Equal(CScriptableSingleton<CVersionAssetZK>.Instance.GetMajorVersion(), PhotonNetwork.gameVersion);
			Assert.Equal(EMap.ArenaChurch, PhotonNetwork.room.CustomProperties["map"]);
			Assert.Equal(Translated("Multiplayer.Menu.Region") + ": " + Translated("Multiplayer.Menu.Region.Europe"), tmpLobby.regionText.text);

			PhotonPlayer tmpTeammate = PhotonLocalServer.RemoteJoinRoom("Friend", new Hashtable { { "userName", TeammateName } });
			EngineHost.Run(6);
			// A full room closes, and the stake, the arena's loseGlory, is taken as soon as the
			// match starts.
			Assert.False(PhotonNetwork.room.IsOpen);
			Assert.NotNull(Controller.mapController);
			Assert.Equal(20 - tmpArena.loseGlory, Glory);

			// Raised with code 0 and no payload before the waves are fought; the kills then match
			// the wave config the game cached for this match.
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 0, null);
			CConfigEnemyWave tmpConfig = Game.levelController.GetMultiplayerArenaWaveConfig(EMap.ArenaChurch, Game.cachedLevelIDOfMultiplayer);
			Assert.Equal(tmpConfig.GetUnitsCount(), KillEveryEnemy(Game, Controller));
			WaitInTenths(1);
			Assert.True(Game.LastGameResult);
			Assert.True(EvaluationShown);
			// After the win, glory stands at 20 + gainGlory: the stake taken at the start is back
			// and the gain is added.
			Assert.Equal(20 + tmpArena.gainGlory, Glory);

			Evaluation.button_Continue();
			EngineHost.Run(5);
			// The per-zombie reward comes from the last wave. With 45 zombie coins, the health
			// part is 10 * 4 / 2 = 20 and the reward is 65; the extra fifth is (int)13.0 = 13, so
			// 78 coins are added.
			int tmpZombies = tmpConfig.GetUnitsCount() * tmpConfig.GetEnemyWaves()[tmpConfig.GetEnemyWaves().Count - 1].rewardOneZombie;
			int tmpReward = tmpZombies + (100 / 10) * (tmpZombies / 10) / 2;
			Assert.Equal(tmpCoins + tmpReward + (int)(tmpReward * 0.2f), (int)Game.GetCoins());
			// Continue leaves the room and returns to the main menu with the multiplayer menu
			// open.
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			Assert.True(CMainMenuController.Instance.menuManager.IsMenuActive((int)EMainMenuType.MultiplayerMenu));
			this.AssertNoException();
		}
		#endregion

		#region Events
		[Fact]
		public void TheTeammatesHitsHeadshotsAndKillsCountInItsStatistics()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsMaster();

			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 5, Ascii("Friend|3"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 6, Ascii("Friend"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 2, Ascii("101|Friend|False"));
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 2, Ascii("102|Friend|True"));
			// One step delivers the four events.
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

			// Own stats are sent to the whole room and come back to this player as well, so one
			// step is needed before they show.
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

			// Payload 1|3|5|20 shows as wave 2/3 and 5/20 enemies: the first field is counted from
			// zero.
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
			// The payload is the enemy type byte, three zero bytes and the view id as one byte, so
			// the id used must fit in a byte; 101 does.
			PhotonLocalServer.RemoteRaiseEvent(pMaster, 1, new byte[] { (byte)tmpType, 0, 0, 0, (byte)pViewId });
			EngineHost.Step();
			// The client files the dummy under that view id.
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

			// Code 2 with the dummy's view id kills it and counts a kill for the teammate.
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

			// The RPC goes to the enemy manager's view with parallel arrays of view ids and
			// positions; two tenths later, the dummy must be within 0.1 of the target 5 units
			// away.
			PhotonLocalServer.RemoteRPC(tmpTeammate, Controller.enemyManager.GetComponent<PhotonView>().viewID, "ClientManagerSyncEnemiesPosition", 1f, new[] { 101 }, new[] { tmpPosition }, new[] { 0f });
			WaitInTenths(2);

			Assert.True(Vector3.Distance(tmpPosition, tmpEnemy.transform.position) < 0.1f, tmpEnemy.transform.position.ToString());
			this.AssertNoException();
		}
		#endregion

		#region Glory
		[Fact]
		public void TheMastersVictoryWinsTheClientsGameWithTheGain()
		{
			this.Boot();
			PhotonPlayer tmpTeammate = MatchAsClient(20);

			// Code 3 from the master with no payload; five tenths later, the client has won with
			// the gain.
			PhotonLocalServer.RemoteRaiseEvent(tmpTeammate, 3, null);
			WaitInTenths(5);

			Assert.True(Game.LastGameResult);
			Assert.True(EvaluationShown);
			Assert.Equal(20 + Game.multiplayerArenas.GetMultiplayerArenaConfig(EMap.ArenaChurch).gainGlory, Glory);
			Assert.Equal(Translated("EvalutionMenu.Win"), Field<Text>(Evaluation, "headerText").text);
			this.AssertNoException();
		}

		[Fact]
		public void ALostConnectionLosesTheGameAndTheStake()
		{
			this.Boot();
			MatchAsMaster(20);

			// A dropped connection counts as a loss: the stake stays lost and the player-left line
			// shows.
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
			// With 3 glory and a larger stake, all 3 are taken, so glory drops to 0 while
			// gloryToReturn holds 3 for a canceled match.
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

			// The teammate leaving ends the game at once with a tooltip. The evaluation follows
			// two tenths later, marked canceled, with glory back at 20.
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
