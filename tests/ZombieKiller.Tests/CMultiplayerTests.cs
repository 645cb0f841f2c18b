using ExitGames.Client.Photon;
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Co-op arenas over the in-process game server, from the multiplayer menu: connecting, random matches and playing with a friend.</summary>
	public class CMultiplayerTests : CSceneTestBase
	{
		/// <summary>No exception but those of the menu's promo and top-deal timers, which need the hint manager that this scene leaves out.</summary>
		private void AssertNoExceptionButPromoTimers()
		{
			this.exceptions.RemoveAll(pException => pException.Contains("CZKPromoManager.OpenPromoMenu") || pException.Contains("CMenuTopDealCounter.OpenTopDealMenu"));
			this.AssertNoException();
		}

		#region Menu scene
		/// <summary>The parts of the main-menu scene that the multiplayer menu uses, as the scene holds them.</summary>
		private sealed class CMenuScene
		{
			public CMultiplayerMenuController multiplayer;
			public CMultiplayerMenuView view;
			public CMultiplayerPlayWithFriendMenu friendMenu;
			public CMenuConfirmDialogZK dialog;
			public Text dialogText;
			public GameObject blackScreen;
			public Text regionText;
			public Text gameId;
			public InputField friendsGameId;
			public Button backButton;
			public Button connectButton;
		}

		private static CMultiplayerMenuView MenuView(GameObject pParent, string pName)
		{
			CMultiplayerMenuView tmpView = Child<CMultiplayerMenuView>(pParent, pName);
			GameObject tmpObject = tmpView.gameObject;
			foreach (string tmpName in new[] { "cantPlayBlock", "canPlayBlock" })
			{
				CHost.SetField(tmpView, tmpName, ChildObject(tmpObject, tmpName));
			}
			foreach (string tmpName in new[] { "locationImage", "gunBlockGun", "gunBlock", "gloryBlock", "gloryBlockBadge", "playWithFriendIcon", "burnImage", "tearImage", "bloodImage", "coffeeImage" })
			{
				CHost.SetField(tmpView, tmpName, Child<Image>(tmpObject, tmpName));
			}
			foreach (string tmpName in new[] { "minMaxCoinRewardText", "needGloryText", "gunBlockUnlockedText", "gunBlockLockedText", "gloryBlockUnlockedText", "gloryBlockLockedText", "playWithFriendText", "startOnlineGameText", "gainGloryText", "loseGloryText", "locationText" })
			{
				CHost.SetField(tmpView, tmpName, Child<Text>(tmpObject, tmpName));
			}
			CHost.SetField(tmpView, "unlocked", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
			CHost.SetField(tmpView, "locked", Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
			CHost.SetField(tmpView, "grayMaterial", new Material(Shader.Find("UI/Default")));
			CHost.SetField(tmpView, "playWithFriendButton", Child<Button>(tmpObject, "PlayWithFriend"));
			Button tmpPlay = Child<Button>(tmpObject, "PlayOnline");
			CHost.SetField(tmpView, "playOnlineButton", tmpPlay);
			CHost.SetField(tmpView, "playOnlineAnimationComponent", tmpPlay.gameObject.AddComponent<CScaleAnimationComponent>());
			return tmpView;
		}

		/// <summary>The level map with no level views (their prefab is an engine asset).</summary>
		private static CLevelSelectMapManager LevelSelectMap(GameObject pParent)
		{
			CLevelSelectMapManager tmpManager = Child<CLevelSelectMapManager>(pParent, "LevelSelectMap");
			GameObject tmpObject = tmpManager.gameObject;
			CLevelSelect tmpSelect = Child<CLevelSelect>(tmpObject, "LevelSelect");
			tmpSelect.levelSelectMapManager = tmpManager;
			CHost.SetField(tmpSelect, "scrollViewContent", Child<RectTransform>(tmpSelect.gameObject, "Content"));
			CHost.SetField(tmpSelect, "playerImage", Child<Image>(tmpSelect.gameObject, "Player"));
			CHost.SetField(tmpManager, "levelSelect", tmpSelect);
			GameObject tmpBackgrounds = Child<RectTransform>(tmpObject, "Backgrounds").gameObject;
			CHost.SetField(tmpManager, "mapBackgroundsHolder", tmpBackgrounds);
			CHost.SetField(tmpManager, "rectMapBackgrounds", new[] { Child<RectTransform>(tmpBackgrounds, "B0"), Child<RectTransform>(tmpBackgrounds, "B1"), Child<RectTransform>(tmpBackgrounds, "B2") });
			foreach (string tmpName in new[] { "burnImages", "tearImages", "bloodImages", "coffeeImages" })
			{
				CHost.SetField(tmpManager, tmpName, new[] { Child<Image>(tmpBackgrounds, tmpName + "0"), Child<Image>(tmpBackgrounds, tmpName + "1"), Child<Image>(tmpBackgrounds, tmpName + "2") });
			}
			return tmpManager;
		}

		/// <summary>The main menu of CTestScenes.BuildMenu with what the multiplayer menu uses added.</summary>
		private static CMenuScene BuildMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			CTestScenes.BuildMenu(pMenu =>
			{
				GameObject tmpRoot = pMenu.root;

				// the info dialog
				GameObject tmpDialogObject = ChildObject(tmpRoot, "ConfirmDialog");
				tmpScene.dialog = tmpDialogObject.AddComponent<CMenuConfirmDialogZK>();
				CHost.SetField(tmpScene.dialog, "id", EGameMenuId.StandardPopup);
				tmpScene.dialogText = Child<Text>(tmpDialogObject, "InfoContent");
				CHost.SetField(tmpScene.dialog, "infoDialogContent", tmpScene.dialogText);
				CHost.SetField(tmpScene.dialog, "confirmDialogContent", Child<Text>(tmpDialogObject, "ConfirmContent"));
				CHost.SetField(tmpScene.dialog, "content", tmpScene.dialogText);
				CHost.SetField(tmpScene.dialog, "closeButton", Child<Button>(tmpDialogObject, "Close").gameObject);

				CMenuBaseZK tmpBaseMenu = Child<CMenuBaseZK>(tmpRoot, "BaseMenu");
				CHost.SetField(tmpBaseMenu, "id", EGameMenuId.MainMenu_BaseMenu);
				CMainMenuManager tmpMenuManager = tmpRoot.AddComponent<CMainMenuManager>();
				CMultiplayerMenu tmpMultiplayerMenu = Child<CMultiplayerMenu>(tmpRoot, "MultiplayerMenuPanel");
				CHost.SetField(tmpMultiplayerMenu, "id", EGameMenuId.MainMenu_Multiplayer);
				CHost.SetField(tmpMultiplayerMenu, "unavailableMessage", Child<Text>(tmpMultiplayerMenu.gameObject, "Unavailable"));
				pMenu.controller.menuManager = tmpMenuManager;

				// the rest of the menu as far as the controller's start uses it: level map, season graphics, day-3 bonus
				pMenu.controller.levelSelectMapManager = LevelSelectMap(tmpRoot);
				pMenu.controller.menuSeasonController = Child<CSeasonalGraphicsMenuController>(tmpRoot, "SeasonalGraphics");
				Day3Bonus tmpBonus = Child<Day3Bonus>(tmpRoot, "Day3Bonus");
				CHost.SetField(tmpBonus, "baseMenu", Child<CUIBaseMenu>(tmpRoot, "BaseMenuContent"));
				CHost.SetField(tmpBonus, "gunSelectorMenu", pMenu.gunSelectorMenu);
				CHost.SetField(tmpBonus, "giftAlert", ChildObject(tmpBonus.gameObject, "GiftAlert"));
				CHost.SetField(tmpBonus, "rewardText", Child<Text>(tmpBonus.gameObject, "Reward"));
				Button tmpClaim = Child<Button>(tmpBonus.gameObject, "Claim");
				CHost.SetField(tmpBonus, "claimButton", tmpClaim);
				CHost.SetField(tmpBonus, "clamButtonScaleAnimation", tmpClaim.gameObject.AddComponent<CScaleAnimationComponent>());
				CHost.SetField(tmpBonus, "claimButtonText", Child<Text>(tmpBonus.gameObject, "ClaimText"));
				CHost.SetField(tmpBonus, "checks", new[] { ChildObject(tmpBonus.gameObject, "Check1"), ChildObject(tmpBonus.gameObject, "Check2"), ChildObject(tmpBonus.gameObject, "Check3") });
				CHost.SetField(pMenu.controller, "day3Bonus", tmpBonus);
				CHost.SetField(pMenu.controller, "menuButtons", Child<RectTransform>(tmpRoot, "MenuButtons"));
				CHost.SetField(pMenu.controller, "versionInfo", Child<RectTransform>(tmpRoot, "VersionInfo"));
				CHost.SetField(pMenu.controller, "exitGameButton", ChildObject(tmpRoot, "ExitGame"));

				// multiplayer menu
				GameObject tmpMultiplayer = ChildObject(tmpRoot, "MultiplayerMenu");
				tmpScene.multiplayer = tmpMultiplayer.AddComponent<CMultiplayerMenuController>();
				foreach (string tmpName in new[] { "connectionBlock", "playersIndicator", "playersMenuOnline", "playersInMapIndicator", "playersInMapOnline", "multiplayerDayLockBlock" })
				{
					CHost.SetField(tmpScene.multiplayer, tmpName, ChildObject(tmpMultiplayer, tmpName));
				}
				foreach (string tmpName in new[] { "buttonLeftText", "buttonRightText", "ribbonGloryText", "playersIndicatorText", "playersMenuOfflineText", "playersInMapIndicatorText", "playersInMapOfflineText", "multiplayerDayLockText", "playersReadyText", "timerText" })
				{
					CHost.SetField(tmpScene.multiplayer, tmpName, Child<Text>(tmpMultiplayer, tmpName));
				}
				CHost.SetField(tmpScene.multiplayer, "buttonLeft", Child<Button>(tmpMultiplayer, "Left"));
				CHost.SetField(tmpScene.multiplayer, "buttonRight", Child<Button>(tmpMultiplayer, "Right"));
				CHost.SetField(tmpScene.multiplayer, "gloryBadge", Child<Image>(tmpMultiplayer, "GloryBadge"));
				tmpScene.regionText = Child<Text>(tmpMultiplayer, "Region");
				CHost.SetField(tmpScene.multiplayer, "regionText", tmpScene.regionText);
				tmpScene.blackScreen = ChildObject(tmpMultiplayer, "MatchmakingBlackScreen");
				tmpScene.blackScreen.SetActive(false);
				CHost.SetField(tmpScene.multiplayer, "matchMakingBlackScreen", tmpScene.blackScreen);
				tmpScene.view = MenuView(tmpMultiplayer, "ArenaView");
				CMultiplayerMenuView tmpNextView = MenuView(tmpMultiplayer, "NextArenaView");
				CHost.SetField(tmpScene.multiplayer, "multiplayerMenuViews", new[] { tmpScene.view, tmpNextView });
				CHost.SetField(tmpScene.multiplayer, "multiplayerMenuViewRects", new[] { tmpScene.view.gameObject.AddComponent<RectTransform>(), tmpNextView.gameObject.AddComponent<RectTransform>() });
				pMenu.controller.multiplayerMenuController = tmpScene.multiplayer;

				// play with a friend
				GameObject tmpFriend = ChildObject(tmpRoot, "PlayWithFriendMenu");
				tmpScene.friendMenu = tmpFriend.AddComponent<CMultiplayerPlayWithFriendMenu>();
				CHost.SetField(tmpScene.friendMenu, "id", EGameMenuId.MainMenu_Multiplayer_PlayWithFriend);
				CHost.SetField(tmpScene.friendMenu, "multiplayerMenuController", tmpScene.multiplayer);
				CHost.SetField(tmpScene.friendMenu, "playersCount", Child<Text>(tmpFriend, "PlayersCount"));
				tmpScene.gameId = Child<Text>(tmpFriend, "GameId");
				CHost.SetField(tmpScene.friendMenu, "gameId", tmpScene.gameId);
				CHost.SetField(tmpScene.friendMenu, "timerText", Child<Text>(tmpFriend, "Timer"));
				tmpScene.friendsGameId = Child<InputField>(tmpFriend, "FriendsGameId");
				CHost.SetField(tmpScene.friendMenu, "friendsGameId", tmpScene.friendsGameId);
				tmpScene.backButton = Child<Button>(tmpFriend, "Back");
				CHost.SetField(tmpScene.friendMenu, "backButton", tmpScene.backButton);
				tmpScene.connectButton = Child<Button>(tmpFriend, "Connect");
				CHost.SetField(tmpScene.friendMenu, "connectButton", tmpScene.connectButton);

				CHost.SetField(tmpMenuManager, "menus", new CMenuBase[] { tmpBaseMenu, tmpScene.dialog, tmpMultiplayerMenu, tmpScene.friendMenu });
			});
			return tmpScene;
		}

		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}

		/// <summary>The menu after its first frame (the arena shown is the first one).</summary>
		private static CMenuScene OpenMenu()
		{
			CMenuScene tmpScene = BuildMenu();
			EngineHost.Step();
			return tmpScene;
		}

		private static Hashtable ArenaProperties(EMap pMap, bool pPrivate)
		{
			return new Hashtable { { "map", pMap }, { "private", pPrivate }, { "mobilePlatform", true }, { "enemyWaveConfigId", 1 }, { "baseReward", 700 } };
		}

		/// <summary>Another player's room waiting for a second player, as the game creates it on that player's side.</summary>
		private static string RemoteRoom(string pName, EMap pMap, bool pPrivate)
		{
			RoomOptions tmpOptions = new RoomOptions { MaxPlayers = 2, CustomRoomProperties = ArenaProperties(pMap, pPrivate), CustomRoomPropertiesForLobby = new[] { "map", "private", "mobilePlatform" } };
			return PhotonLocalServer.RemoteCreateRoom(pName, tmpOptions, "Friend", new Hashtable { { "userName", "Teammate" } });
		}

		private static bool DialogShows(CMenuScene pScene, string pText)
		{
			return CMainMenuController.Instance.menuManager.IsMenuActive(MENU_ID.CONFIRM_DIALOG) && pScene.dialogText.text == pText;
		}

		/// <summary>The friend menu opened and the player's own private room made, as the play-with-friend button does.</summary>
		private static CMenuScene WaitingForAFriend()
		{
			CMenuScene tmpScene = OpenMenu();
			tmpScene.friendMenu.button_GoToMultiplayerPlayWithFriendMenu();
			tmpScene.view.button_PlayWithFriend();
			EngineHost.Run(5);
			return tmpScene;
		}
		#endregion

		#region Connect
		[Fact]
		public void PlayConnectsWithTheMajorVersionAndShowsTheServersRegion()
		{
			this.Boot();
			CMenuScene tmpScene = BuildMenu();
			EngineHost.Step();

			tmpScene.view.button_Play();
			Assert.True(tmpScene.blackScreen.activeSelf);
			Assert.Equal(CScriptableSingleton<CVersionAssetZK>.Instance.GetMajorVersion(), PhotonNetwork.gameVersion);
			Assert.False(PhotonNetwork.autoJoinLobby);
			Assert.True(PhotonNetwork.automaticallySyncScene);
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, PhotonNetwork.playerName);

			EngineHost.Step();
			Assert.Equal(ClientState.Authenticating, PhotonNetwork.connectionStateDetailed);
			Assert.Equal(Game.playerData.userName, PhotonNetwork.player.CustomProperties["userName"]);
			Assert.Equal(Translated("Multiplayer.Menu.Region") + ": " + Translated("Multiplayer.Menu.Region.None"), tmpScene.regionText.text);

			EngineHost.Step();
			Assert.Equal(Translated("Multiplayer.Menu.Region") + ": " + Translated("Multiplayer.Menu.Region.Europe"), tmpScene.regionText.text);
			this.AssertNoException();
		}
		#endregion

		#region Random match
		[Fact]
		public void RandomMatchWithNoWaitingRoomCreatesOneWithTheArenasProperties()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();

			tmpScene.view.button_Play();
			EngineHost.Run(5);

			Assert.True(PhotonNetwork.inRoom);
			Assert.True(PhotonNetwork.isMasterClient);
			Assert.Equal(2, PhotonNetwork.room.MaxPlayers);
			Assert.True(PhotonNetwork.room.IsVisible);
			Assert.Equal(EGameModeType.MultiplayerGameMode, Game.gameModeType);
			Hashtable tmpProperties = PhotonNetwork.room.CustomProperties;
			Assert.Equal(EMap.ArenaChurch, tmpProperties["map"]);
			Assert.Equal(false, tmpProperties["private"]);
			Assert.Equal(true, tmpProperties["mobilePlatform"]);
			Assert.Equal(Game.cachedLevelIDOfMultiplayer, tmpProperties["enemyWaveConfigId"]);
			Assert.NotNull(Game.levelController.GetMultiplayerArenaWaveConfig(EMap.ArenaChurch, Game.cachedLevelIDOfMultiplayer));
			Assert.Equal(Game.cachedMultiplayerLevelReward, tmpProperties["baseReward"]);
			Assert.InRange(Game.cachedMultiplayerLevelReward, 400, 800);
			Assert.True(tmpScene.blackScreen.activeSelf);
			this.AssertNoException();
		}

		[Fact]
		public void ASecondPlayerJoiningStartsTheGameOnTheMaster()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			tmpScene.view.button_Play();
			EngineHost.Run(5);

			PhotonLocalServer.RemoteJoinRoom("Friend", new Hashtable { { "userName", "Teammate" } });
			EngineHost.Run(2);

			Assert.False(PhotonNetwork.room.IsOpen);
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, PhotonNetwork.room.CustomProperties["curScn"]);
			Assert.Equal("Teammate", Game.photonController.TeammateName);
			this.AssertNoException();
		}

		[Fact]
		public void RandomMatchJoinsAWaitingRoomOfTheArenaAndTakesItsLevelAndReward()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();

			tmpScene.view.button_Play();
			string tmpRoom = RemoteRoom(null, EMap.ArenaChurch, false);
			EngineHost.Run(4);

			Assert.Equal(tmpRoom, PhotonNetwork.room.Name);
			Assert.False(Game.photonController.IsMaster);
			Assert.Equal(1, Game.photonController.PlayerRoomIndex);
			Assert.Equal(1, Game.cachedLevelIDOfMultiplayer);
			Assert.Equal(700, Game.cachedMultiplayerLevelReward);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);

			PhotonLocalServer.RemoteLoadLevel(PhotonNetwork.otherPlayers[0], CConfigGame.Instance.mainGameSceneName);
			EngineHost.Run(2);
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();
		}

		[Fact]
		public void RandomMatchLeavesRoomsOfOtherArenasAndFriendsAlone()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();

			tmpScene.view.button_Play();
			string tmpOtherArena = RemoteRoom(null, EMap.ArenaHospital, false);
			string tmpFriends = RemoteRoom("1234", EMap.ArenaChurch, true);
			EngineHost.Run(5);

			Assert.True(PhotonNetwork.isMasterClient);
			Assert.NotEqual(tmpOtherArena, PhotonNetwork.room.Name);
			Assert.NotEqual(tmpFriends, PhotonNetwork.room.Name);
			this.AssertNoException();
		}

		[Fact]
		public void MatchmakingGivesUpAfterItsTimeAndDisconnectsAMinuteLater()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			tmpScene.view.button_Play();
			EngineHost.Run(5);
			string tmpRoom = PhotonNetwork.room.Name;

			WaitInTenths(CPhotonController.maxMatchingTime - 1);
			Assert.True(PhotonNetwork.inRoom);
			Assert.False(CMainMenuController.Instance.menuManager.IsMenuActive(MENU_ID.CONFIRM_DIALOG));

			WaitInTenths(2);
			Assert.False(PhotonNetwork.inRoom);
			Assert.Null(PhotonLocalServer.FindRoom(tmpRoom, PhotonNetwork.gameVersion));
			Assert.False(tmpScene.blackScreen.activeSelf);
			Assert.Equal(EGameModeType.SinglePlayerGameMode, Game.gameModeType);
			Assert.True(DialogShows(tmpScene, Translated("Multiplayer.Menu.NotMatched")));
			Assert.True(PhotonNetwork.connected);

			WaitInTenths(CPhotonController.disconnectionDelay);
			Assert.False(PhotonNetwork.connected);
			this.AssertNoExceptionButPromoTimers();
		}

		[Fact]
		public void WithNoMatchmakingTheOnePlayerRoomStartsTheGame()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			CConfigDebug.Instance.noMatchmaking = true;
			try
			{
				tmpScene.view.button_Play();
				EngineHost.Run(4);

				Assert.Equal(SystemInfo.deviceUniqueIdentifier, PhotonNetwork.room.Name);
				Assert.Equal(1, PhotonNetwork.room.MaxPlayers);
				Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			}
			finally
			{
				CConfigDebug.Instance.noMatchmaking = false;
			}
			this.AssertNoException();
		}
		#endregion

		#region Play with a friend
		[Fact]
		public void PlayWithFriendOpensAPrivateRoomAndShowsItsCode()
		{
			this.Boot();
			CMenuScene tmpScene = WaitingForAFriend();

			Assert.True(PhotonNetwork.inRoom);
			Assert.True(Game.photonController.IsPlayingWithFriend);
			Assert.Matches("^[0-9]{4}$", PhotonNetwork.room.Name);
			Assert.Equal(PhotonNetwork.room.Name, tmpScene.gameId.text);
			Assert.Equal(true, PhotonNetwork.room.CustomProperties["private"]);
			Assert.Equal(EMap.ArenaChurch, PhotonNetwork.room.CustomProperties["map"]);
			Assert.Equal(2, PhotonNetwork.room.MaxPlayers);
			this.AssertNoException();
		}

		[Fact]
		public void NoFriendWithinTheFriendTimeGoesBackToTheMultiplayerMenu()
		{
			this.Boot();
			WaitingForAFriend();
			Assert.True(CMainMenuController.Instance.menuManager.IsMenuActive(EMenu.MP_Connecting));

			WaitInTenths(CPhotonController.maxFriendConnectTime - 1);
			Assert.True(PhotonNetwork.inRoom);

			WaitInTenths(2);
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal(EGameModeType.SinglePlayerGameMode, Game.gameModeType);
			Assert.False(CMainMenuController.Instance.menuManager.IsMenuActive(EMenu.MP_Connecting));
			Assert.True(CMainMenuController.Instance.menuManager.IsMenuActive(EMenu.MP_FindFriend));
			this.AssertNoExceptionButPromoTimers();
		}

		[Fact]
		public void AWrongCodeShowsTheWrongRoomMessageAndANewCode()
		{
			this.Boot();
			CMenuScene tmpScene = WaitingForAFriend();
			string tmpOwnCode = PhotonNetwork.room.Name;

			tmpScene.friendsGameId.text = tmpOwnCode == "0000" ? "0001" : "0000";
			tmpScene.friendMenu.button_ConnectToFriend();
			Assert.False(tmpScene.connectButton.interactable);
			Assert.False(tmpScene.backButton.interactable);
			EngineHost.Run(6);

			Assert.True(DialogShows(tmpScene, Translated("Multiplayer.Friends.WrongRoomId", CScriptableSingleton<CVersionAssetZK>.Instance.MajorVersion)));
			Assert.True(tmpScene.connectButton.interactable);
			Assert.True(tmpScene.backButton.interactable);
			Assert.True(PhotonNetwork.inRoom);
			Assert.Equal(PhotonNetwork.room.Name, tmpScene.gameId.text);
			Assert.Equal(true, PhotonNetwork.room.CustomProperties["private"]);
			this.AssertNoException();
		}

		[Fact]
		public void AnEmptyCodeShowsTheWrongRoomMessageAndKeepsTheRoom()
		{
			this.Boot();
			CMenuScene tmpScene = WaitingForAFriend();
			string tmpOwnCode = PhotonNetwork.room.Name;

			tmpScene.friendsGameId.text = string.Empty;
			tmpScene.friendMenu.button_ConnectToFriend();
			EngineHost.Run(2);

			Assert.True(DialogShows(tmpScene, Translated("Multiplayer.Friends.WrongRoomId", CScriptableSingleton<CVersionAssetZK>.Instance.MajorVersion)));
			Assert.Equal(tmpOwnCode, PhotonNetwork.room.Name);
			this.AssertNoException();
		}

		[Fact]
		public void AFriendsRoomOnALockedArenaIsRefused()
		{
			this.Boot();
			CMenuScene tmpScene = WaitingForAFriend();
			string tmpFriends = RemoteRoom(PhotonNetwork.room.Name == "4321" ? "4322" : "4321", EMap.ArenaStreet, true);

			tmpScene.friendsGameId.text = tmpFriends;
			tmpScene.friendMenu.button_ConnectToFriend();
			EngineHost.Run(6);

			Assert.True(DialogShows(tmpScene, Translated("Multiplayer.Friends.FriendsMapLocked")));
			Assert.True(PhotonNetwork.inRoom);
			Assert.NotEqual(tmpFriends, PhotonNetwork.room.Name);
			Assert.True(tmpScene.connectButton.interactable);
			this.AssertNoException();
		}

		[Fact]
		public void JoiningAFriendsRoomTakesItsArenaAndStartsTheGame()
		{
			this.Boot();
			CMenuScene tmpScene = WaitingForAFriend();
			Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Shotgun).unlocked = true;
			Game.AddGlory(100);
			string tmpFriends = RemoteRoom(PhotonNetwork.room.Name == "4321" ? "4322" : "4321", EMap.ArenaHospital, true);

			tmpScene.friendsGameId.text = tmpFriends;
			tmpScene.friendMenu.button_ConnectToFriend();
			EngineHost.Run(6);

			Assert.Equal(tmpFriends, PhotonNetwork.room.Name);
			Assert.Equal(EMap.ArenaHospital, Game.cachedMapIdOfMultiplayer);
			Assert.Equal("Teammate", Game.photonController.TeammateName);
			Assert.False(CMainMenuController.Instance.menuManager.IsMenuActive(MENU_ID.CONFIRM_DIALOG));

			PhotonLocalServer.RemoteLoadLevel(PhotonNetwork.otherPlayers[0], CConfigGame.Instance.mainGameSceneName);
			EngineHost.Run(2);
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();
		}
		#endregion
	}
}
