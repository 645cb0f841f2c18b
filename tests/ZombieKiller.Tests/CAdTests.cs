using System.Collections.Generic;
using System.Linq;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>Ads and offers around a game: double coins for a video at the evaluation, the interstitial on the way
	/// back to the menu, the rate-us and top-deal pop-ups of the main menu.</summary>
	public class CAdTests : CGameTestBase, System.IDisposable
	{
		private readonly List<string> exceptions = new List<string>();

		public CAdTests()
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
			// the main menu's panels that these tests don't build fail in its start-up
			if (pType == LogType.Exception && !pStackTrace.Contains("CMainMenuController.Init()") && !pStackTrace.Contains("CMainMenuController.CheckBaseMenuButtons()"))
			{
				this.exceptions.Add(pCondition + "\n" + pStackTrace);
			}
		}

		private void AssertNoException()
		{
			Assert.True(this.exceptions.Count == 0, string.Join("\n----\n", this.exceptions.Distinct()));
		}

		#region Game scene
		private static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild.GetComponent<T>() ?? tmpChild.AddComponent<T>();
		}

		/// <summary>The game scene as far as a level's end uses it: the game controller, its waves and enemy manager, the
		/// player, the HUD with the evaluation menu and its double-coins button.</summary>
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
			tmpController.ghostController = Child<CGhostController>(tmpRoot, "Ghosts");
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

			CHud tmpHud = BuildHud(tmpRoot, tmpCamera);
			tmpController.hud = tmpHud;

			CMainGameMenuManager tmpMenus = Child<CMainGameMenuManager>(tmpRoot, "Menus");
			CEvaluationMenu tmpEvaluationMenu = Child<CEvaluationMenu>(tmpMenus.gameObject, "EvaluationMenu");
			CHost.SetField(tmpEvaluationMenu, "id", EGameMenuId.InGame_EvaluationMenu);
			CEvaluationController tmpEvaluation = tmpEvaluationMenu.gameObject.AddComponent<CEvaluationController>();
			tmpEvaluationMenu.gameObject.AddComponent<CUIEvalution>();
			foreach (string tmpName in new[] { "headerText", "textTotalReward", "textHeadshots", "textHealth", "textRewardZombie", "textRewardHeadshots", "textRewardHealth", "textRewardDay", "repeatDayText", "dayText" })
			{
				CHost.SetField(tmpEvaluation, tmpName, Child<Text>(tmpEvaluationMenu.gameObject, tmpName));
			}
			CHost.SetField(tmpEvaluation, "buttonContinue", Child<Button>(tmpEvaluationMenu.gameObject, "Continue").gameObject);
			CDoubleCoinsRewardedAdButton tmpDouble = Child<CDoubleCoinsRewardedAdButton>(tmpEvaluationMenu.gameObject, "DoubleCoins");
			Button tmpDoubleButton = tmpDouble.gameObject.AddComponent<Button>();
			tmpDoubleButton.onClick.AddListener(tmpDouble.OnClickDoubleCoins);
			CHost.SetField(tmpDouble, "doubleCoinsButton", tmpDoubleButton);
			CHost.SetField(tmpDouble, "highlight", tmpDouble.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpDouble, "multiplyText", Child<Text>(tmpDouble.gameObject, "Multiply"));
			CHost.SetField(tmpDouble, "multiplyTextShade", Child<Text>(tmpDouble.gameObject, "MultiplyShade"));
			CHost.SetField(tmpEvaluation, "buttonDoubleCoins", tmpDouble);
			CHost.SetField(tmpEvaluationMenu, "evaluationController", tmpEvaluation);
			tmpHud.evaluationController = tmpEvaluation;
			CHost.SetField(tmpMenus, "menus", new CMenuBase[] { tmpEvaluationMenu });
			tmpController.menuManager = tmpMenus;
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
			tmpHud.blackScreenSkipCutSceneButton = Child<Button>(tmpObject, "SkipCutScene");
			tmpHud.blackScreenSkipCutSceneButton.gameObject.AddComponent<Image>();
			tmpHud.blackScreenSkipCutSceneButton.interactable = false;
			CHost.SetField(tmpHud, "blackScreenCutscene", Child<Image>(tmpObject, "BlackScreenCutscene").gameObject);
			CHost.SetField(tmpHud, "blackScreenCutsceneFadeOut", Child<Image>(tmpObject, "BlackScreenCutsceneFadeOut").gameObject);
			Text tmpCutsceneText = Child<Text>(tmpObject, "CutsceneText");
			CHost.SetField(tmpHud, "blackScreenCutsceneTranslation", tmpCutsceneText.gameObject.AddComponent<CTextTranslation>());
			CHost.SetField(tmpHud, "blackScreenAds", Child<Image>(Child<RectTransform>(tmpObject, "Ads").gameObject, "BlackScreenAds"));
			CEnemyIndicatorManager tmpIndicators = Child<CEnemyIndicatorManager>(tmpObject, "EnemyIndicators");
			tmpIndicators.cam = pCamera;
			CHost.SetField(tmpIndicators, "leftIndicator", Indicator(tmpIndicators.gameObject, "Left"));
			CHost.SetField(tmpIndicators, "rightIndicator", Indicator(tmpIndicators.gameObject, "Right"));
			tmpHud.enemyIndicatorManager = tmpIndicators;
			CPlayerHealthBar tmpHealthBar = Child<CPlayerHealthBar>(tmpObject, "HealthBar");
			CHost.SetField(tmpHealthBar, "heartIcon", Child<Image>(tmpHealthBar.gameObject, "Heart"));
			CHost.SetField(tmpHealthBar, "standartPosition", Child<RectTransform>(tmpHealthBar.gameObject, "StandardPosition"));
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

		/// <summary>The player starts map level pLevel: the game scene loads, its menus start and the level's waves are
		/// taken, the evaluation getting the day's reward as the wave start gives it.</summary>
		private static CGameController EnterLevel(CZombieKiller pGame, int pLevel)
		{
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			EngineHost.RegisterScene(CConfigGame.Instance.mainMenuSceneName, () => BuildMainMenu());
			pGame.GetPlayerData().SetMapLevel(pLevel);
			SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();
			CGameController tmpController = CSingleton<CGameController>.Instance;
			tmpController.menuManager.Init();
			tmpController.enemyWaveController.Init();
			tmpController.hud.evaluationController.InitRewardDay(tmpController.enemyWaveController.GetEnemyConfigForActualLevel().GetRewardDay() / 2);
			return tmpController;
		}

		/// <summary>The level's last enemy dies and the evaluation opens; returns what it will pay.</summary>
		private static int WinLevel(CZombieKiller pGame, CGameController pController)
		{
			GameObject tmpObject = new GameObject("Enemy");
			tmpObject.SetActive(false);
			CEnemyBase tmpEnemy = tmpObject.AddComponent<CEnemy>();
			tmpEnemy.waveIndex = 0;
			tmpEnemy.recieveReward = true;
			pController.enemyManager.enemies.Add(tmpEnemy);
			pController.enemyManager.OnEnemyKilled(tmpEnemy);
			EngineHost.Run(60 * 5);
			Assert.True(pController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			int tmpDay = pGame.GetRewardForLevel(pGame.GetPlayerData().GetLevel()) / 2;
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			return pController.enemyWaveController.GetEnemyConfigForActualLevel().GetEnemyWaves()[0].rewardOneZombie + tmpHealth + tmpDay;
		}

		/// <summary>The player dies and the evaluation opens.</summary>
		private static void LoseLevel(CGameController pController)
		{
			pController.playerController.healthController.health = 0;
			pController.EndGame(false, 2f, false);
			EngineHost.Run(60 * 3);
		}

		private static void Continue(CGameController pController)
		{
			pController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
		}

		private static Button DoubleCoinsButton(CGameController pController)
		{
			return pController.hud.evaluationController.GetComponentInChildren<CDoubleCoinsRewardedAdButton>(true).GetComponent<Button>();
		}

		private static void Click(Button pButton)
		{
			pButton.OnPointerClick(new PointerEventData(null));
		}

		private static int Bank()
		{
			return CPlayerPrefsX.GetInt("1", 0);
		}

		/// <summary>The game's settings as the online-settings fetch leaves them.</summary>
		private static void OnlineSettings(string pJson)
		{
			CSingleton<COnlineSettings>.Instance.SaveSettings(pJson);
			CSingleton<CZombieKiller>.Instance.ReloadOnlineSettings();
		}

		private static int InterstitialsShown()
		{
			return CSingleton<CGoogleAnalyticsZK>.Instance.GetComponent<GoogleAnalyticsV4>().Hits.OfType<EventHitBuilder>()
				.Count(pHit => pHit.GetEventCategory() == "AdImpression" && pHit.GetEventAction() == "Interestial");
		}
		#endregion

		#region Main menu scene
		private sealed class CMenuScene
		{
			public CMainMenuController controller;
			public CMainMenuManager manager;
			public CMenuPopupZK rateUs;
			public CMenuPopupZK topDeal;
		}

		/// <summary>The shop's item prefab, as the shop instantiates it.</summary>
		private static GameObject ShopItemPrefab(GameObject pParent)
		{
			GameObject tmpPrefab = new GameObject("ShopItem");
			tmpPrefab.AddComponent<RectTransform>();
			tmpPrefab.transform.SetParent(pParent.transform, false);
			tmpPrefab.SetActive(false);
			CShopItem tmpItem = tmpPrefab.AddComponent<CShopItem>();
			tmpItem.background = Child<Image>(tmpPrefab, "Background");
			tmpItem.icon = Child<Image>(tmpPrefab, "Icon");
			tmpItem.giftLabel = Child<Transform>(tmpPrefab, "GiftLabel").gameObject;
			tmpItem.header = Child<Text>(tmpPrefab, "Header");
			tmpItem.unlockIcon = Child<Transform>(tmpPrefab, "UnlockIcon").gameObject;
			tmpItem.unlockText = Child<Text>(tmpPrefab, "UnlockText");
			tmpItem.currentCount = Child<Text>(tmpPrefab, "CurrentCount");
			tmpItem.buyButton = Child<Button>(tmpPrefab, "BuyButton");
			tmpItem.buttonCointIcon = Child<Image>(tmpPrefab, "CoinIcon");
			tmpItem.buttonTextLeft = Child<Text>(tmpPrefab, "TextLeft");
			tmpItem.buttonTextRight = Child<Text>(tmpPrefab, "TextRight");
			tmpItem.textTimeToNormalPrice = Child<Text>(tmpPrefab, "TimeToNormalPrice");
			CHost.SetField(tmpItem, "coinsParticleSystem", Child<ParticleSystem>(tmpPrefab, "Coins"));
			tmpItem.giftButton = Child<CHourBonusButtonGift>(tmpPrefab, "GiftButton");
			CHost.SetField(tmpItem.giftButton, "item", tmpItem);
			CHost.SetField(tmpItem.giftButton, "eventid", EEventId.GiftItem);
			CHost.SetField(tmpItem.giftButton, "timeText", Child<Text>(tmpItem.giftButton.gameObject, "Time"));
			CHost.SetField(tmpItem.giftButton, "finalTextId", "Notifications.ShopGiftHeader");
			return tmpPrefab;
		}

		/// <summary>The main menu as far as its start and the rate-us and top-deal pop-ups use it: the controller with its
		/// event controller and manager, the hint manager with its hint groups, the multiplayer lobby, the coins of the gun select, the shop
		/// and the menu manager with the two pop-ups. Its other panels are not built.</summary>
		private static CMenuScene BuildMainMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			GameObject tmpRoot = new GameObject("MainMenuController");
			tmpRoot.SetActive(false);
			CEventControllerNew tmpEvents = tmpRoot.AddComponent<CEventControllerNew>();
			CHost.SetField(tmpEvents, "id", "MainMenu");
			CEventManager tmpEventManager = tmpRoot.AddComponent<CEventManager>();
			tmpEventManager.rateUsLevels = new List<int> { 1 };
			tmpScene.controller = tmpRoot.AddComponent<CMainMenuController>();
			tmpScene.controller.eventController = tmpEvents;
			tmpScene.controller.eventManager = tmpEventManager;

			GameObject tmpHints = Child<Transform>(tmpRoot, "HintManager").gameObject;
			tmpHints.SetActive(false);
			tmpScene.controller.hintManager = tmpHints.AddComponent<CHintManager>();
			for (int i = 0; i < CHintManager.HINTS_COUNT; i++)
			{
				tmpScene.controller.hintManager.hintGroups.Add(Child<CHintGroup>(tmpHints, "Hint" + i));
			}
			GameObject tmpLobby = Child<Transform>(tmpRoot, "MultiplayerMenu").gameObject;
			tmpLobby.SetActive(false);
			tmpScene.controller.multiplayerMenuController = tmpLobby.AddComponent<CMultiplayerMenuController>();

			GameObject tmpGunSelect = Child<Transform>(tmpRoot, "GunSelectMenu").gameObject;
			tmpGunSelect.SetActive(false);
			tmpScene.controller.gunSelectController = tmpGunSelect.AddComponent<CGunSelectController>();
			tmpScene.controller.gunSelectController.coinsController = tmpGunSelect.AddComponent<CCoinsController>();

			CShopMenu tmpShop = Child<CShopMenu>(tmpRoot, "ShopMenu");
			RectTransform tmpContent = Child<RectTransform>(tmpShop.gameObject, "Content");
			CHost.SetField(tmpShop, "contentHolder", tmpContent);
			CHost.SetField(tmpShop, "shopItemsHolder", tmpContent.transform);
			CHost.SetField(tmpShop, "shopItemPrefab", ShopItemPrefab(tmpShop.gameObject));
			CHost.SetField(tmpShop, "shopItems", new List<CShopItem>());
			tmpShop.shopMenuButton = Child<Button>(tmpRoot, "ShopButton").gameObject.AddComponent<CShopMenuButton>();
			CHost.SetField(tmpShop.shopMenuButton, "giftAlert", Child<Transform>(tmpShop.shopMenuButton.gameObject, "GiftAlert").gameObject);
			tmpScene.controller.shopMenuController = tmpShop;

			GameObject tmpCanvas = Child<RectTransform>(tmpRoot, "Canvas").gameObject;
			tmpScene.manager = tmpCanvas.AddComponent<CMainMenuManager>();
			CHost.SetField(tmpScene.manager, "baseMenuId", EGameMenuId.MainMenu_BaseMenu);
			tmpScene.controller.menuManager = tmpScene.manager;
			CMenuBaseZK tmpBase = Child<CMenuBaseZK>(tmpCanvas, "BaseMenu");
			CHost.SetField(tmpBase, "id", EGameMenuId.MainMenu_BaseMenu);
			CMenuBaseZK tmpMap = Child<CMenuBaseZK>(tmpCanvas, "LevelSelectMap");
			CHost.SetField(tmpMap, "id", EGameMenuId.MainMenu_LevelSelectMap);
			tmpScene.rateUs = Child<CMenuPopupZK>(tmpCanvas, "RateUs");
			CHost.SetField(tmpScene.rateUs, "id", EGameMenuId.RateUs);
			tmpScene.topDeal = Child<CMenuPopupZK>(tmpCanvas, "TopDeal");
			CHost.SetField(tmpScene.topDeal, "id", EGameMenuId.TopDeal);
			CHost.SetField(tmpScene.manager, "menus", new CMenuBase[] { tmpBase, tmpMap });
			CHost.SetField(tmpScene.manager, "popups", new CMenuPopup[] { tmpScene.rateUs, tmpScene.topDeal });
			tmpRoot.SetActive(true);
			return tmpScene;
		}

		private static CMainMenuController Menu
		{
			get { return CSingleton<CMainMenuController>.Instance; }
		}

		/// <summary>The id of the pop-up the main menu shows, if any.</summary>
		private static int? ActualPopup()
		{
			CMenuBase tmpPopup = Menu.menuManager.GetActualPopUp();
			return tmpPopup == null ? (int?)null : tmpPopup.GetMenuId();
		}

		/// <summary>The application goes to the background and comes back pSeconds later (by the saved event starts).</summary>
		private static void SpendInBackground(EEventId pEventId, long pSeconds)
		{
			EngineHost.Pause(true);
			string tmpKey = "MainMenu" + (int)pEventId;
			CPlayerPrefsX.SetLong(tmpKey, CPlayerPrefsX.GetLong(tmpKey) - pSeconds);
			EngineHost.Pause(false);
		}

		/// <summary>The save as after the menu's hints (the revolver and the pistol bought, the shop hint seen), so no hint can cover an offer.</summary>
		private static void HintsDone(CZombieKiller pGame)
		{
			pGame.GetPlayerData().weapons[EWeaponId.Revolver].unlocked = true;
			pGame.GetPlayerData().weapons[EWeaponId.Pistol].unlocked = true;
			pGame.HintDataManager.SetHintGroupComplete(CHintManager.HINT_6_GO_TO_SHOP, true);
		}
		#endregion

		#region Double coins
		[Fact]
		public void DoubleCoinsVideoDoublesTheLevelRewardOnce()
		{
			CZombieKiller tmpGame = this.Boot();
			OnlineSettings("{\"chanceToMultiplyCoins\":\"100\"}");
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, 0);
			int tmpReward = WinLevel(tmpGame, tmpController);
			Button tmpButton = DoubleCoinsButton(tmpController);
			Assert.True(tmpButton.gameObject.activeInHierarchy);
			Assert.True(tmpButton.interactable);

			Click(tmpButton);
			EngineHost.Run(60 * 2);

			Assert.False(tmpButton.gameObject.activeInHierarchy);
			Continue(tmpController);
			EngineHost.Run(5);
			Assert.Equal(tmpReward * 2, Bank() - tmpBank);
			this.AssertNoException();
		}

		[Fact]
		public void DoubleCoinsIsNotOfferedOnARepeatedLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			OnlineSettings("{\"chanceToMultiplyCoins\":\"100\"}");
			tmpGame.GetPlayerData().level = 3;
			CGameController tmpController = EnterLevel(tmpGame, 1);
			WinLevel(tmpGame, tmpController);

			Assert.False(DoubleCoinsButton(tmpController).gameObject.activeInHierarchy);
			this.AssertNoException();
		}
		#endregion

		#region Interstitial
		[Fact]
		public void InterstitialShowsAfterAGameOnceTheTimeBetweenAdsHasPassedAndTheMenuFollows()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = tmpGame.settings.adsInterestStartDay - 1;
			EngineHost.Run((int)(tmpGame.settings.minimalSecondsBetweenAds * 60f) + 1);
			CGameController tmpController = EnterLevel(tmpGame, tmpGame.GetPlayerData().level);
			LoseLevel(tmpController);

			Continue(tmpController);
			EngineHost.Run(5);

			Assert.Equal(1, InterstitialsShown());
			Assert.False(tmpGame.waitForInterestialToShow);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			Assert.NotNull(Menu);

			tmpController = EnterLevel(tmpGame, tmpGame.GetPlayerData().level);
			LoseLevel(tmpController);
			Continue(tmpController);
			EngineHost.Run(5);
			Assert.Equal(1, InterstitialsShown());
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();
		}

		[Fact]
		public void NoInterstitialOnceAdsAreBoughtOff()
		{
			CZombieKiller tmpGame = this.Boot();
			CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_ADS_DISABLED, true);
			tmpGame.GetPlayerData().level = tmpGame.settings.adsInterestStartDay - 1;
			EngineHost.Run((int)(tmpGame.settings.minimalSecondsBetweenAds * 60f) + 1);
			CGameController tmpController = EnterLevel(tmpGame, tmpGame.GetPlayerData().level);
			LoseLevel(tmpController);

			Continue(tmpController);
			EngineHost.Run(5);

			Assert.Equal(0, InterstitialsShown());
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();
		}
		#endregion

		#region Rate us
		[Fact]
		public void RateUsOpensAfterAWonGameThatReachesARateUsLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			CGameController tmpController = EnterLevel(tmpGame, 0);
			WinLevel(tmpGame, tmpController);

			Continue(tmpController);
			EngineHost.Run(5);
			Assert.Null(ActualPopup());
			EngineHost.Run(60);

			Assert.Equal((int)EGameMenuId.RateUs, ActualPopup());
			this.AssertNoException();
		}

		[Fact]
		public void RateUsOpensWhenItsTimeHasPassedAndWaitsItsTimeAgain()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			CMenuScene tmpScene = BuildMainMenu();
			EngineHost.Run(60 * 2);
			Assert.Null(ActualPopup());

			SpendInBackground(EEventId.RateUs, tmpScene.controller.eventManager.timeBetweenRateUs + 1);
			EngineHost.Run(60 * 2);

			Assert.Equal((int)EGameMenuId.RateUs, ActualPopup());
			Assert.InRange(tmpScene.controller.eventController.GetRemainingTime((int)EEventId.RateUs), tmpScene.controller.eventManager.timeBetweenRateUs - 2, tmpScene.controller.eventManager.timeBetweenRateUs);
			this.AssertNoException();
		}

		[Fact]
		public void RateUsWaitsWhileAMenuHintCouldCoverIt()
		{
			this.Boot();
			CMenuScene tmpScene = BuildMainMenu();
			EngineHost.Run(60 * 2);

			SpendInBackground(EEventId.RateUs, tmpScene.controller.eventManager.timeBetweenRateUs + 1);
			EngineHost.Run(60 * 2);

			Assert.Null(ActualPopup());
			this.AssertNoException();
		}
		#endregion

		#region Top deal
		/// <summary>A lost game on map level pLevel, back to the main menu.</summary>
		private static void LoseAndGoToMenu(CZombieKiller pGame, int pLevel)
		{
			CGameController tmpController = EnterLevel(pGame, pLevel);
			LoseLevel(tmpController);
			Continue(tmpController);
			EngineHost.Run(5);
		}

		[Fact]
		public void TopDealIsOfferedAfterTheFirstLostGameFromItsDayThenWhenItsTimeHasPassed()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			tmpGame.GetPlayerData().level = CConfigGame.Instance.GetTopDealAvailableDay() - 1;

			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60);
			Assert.Equal((int)EGameMenuId.TopDeal, ActualPopup());
			Assert.True(tmpGame.firstTopDealOfferShowed);

			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60 * 2);
			Assert.Null(ActualPopup());

			SpendInBackground(EEventId.TopDeal, Menu.eventManager.timeBetweenTopDeals + 1);
			EngineHost.Run(60 * 2);
			Assert.Equal((int)EGameMenuId.TopDeal, ActualPopup());
			this.AssertNoException();
		}

		[Fact]
		public void TopDealIsNotOfferedBeforeItsDay()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			tmpGame.GetPlayerData().level = CConfigGame.Instance.GetTopDealAvailableDay() - 2;

			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60 * 2);

			Assert.Null(ActualPopup());
			Assert.False(tmpGame.firstTopDealOfferShowed);
			this.AssertNoException();
		}
		#endregion
	}
}
