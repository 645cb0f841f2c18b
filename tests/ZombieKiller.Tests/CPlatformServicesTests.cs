using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.Detectors;
using Facebook.Unity;
using Firebase.Analytics;
using Firebase.Messaging;
using GooglePlayGames;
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
	/// <summary>Platform services: sign-in and achievements, analytics, push messaging, online settings, cross-promotion, cloud storage and the speed-hack detector.</summary>
	public class CPlatformServicesTests : CGameTestBase, System.IDisposable
	{
		private readonly List<string> logs = new List<string>();

		public CPlatformServicesTests()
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
			this.logs.Add(pType + ": " + pCondition);
		}

		#region Helpers
		private static GoogleAnalyticsV4 Tracker()
		{
			return CSingleton<CGoogleAnalyticsZK>.Instance.GetComponent<GoogleAnalyticsV4>();
		}

		private static List<EventHitBuilder> Events(GoogleAnalyticsV4 pTracker, int pSkip)
		{
			return pTracker.Hits.Skip(pSkip).OfType<EventHitBuilder>().ToList();
		}

		private static int Steps(string pAchievementId)
		{
			return PlayGamesPlatform.Instance.GetAchievement(pAchievementId).CurrentSteps;
		}

		/// <summary>Writes the settings JSON as the last fetch left it in PlayerPrefs, then boots again.</summary>
		private CZombieKiller BootWithCachedSettings(string pJson)
		{
			this.Boot();
			PlayerPrefs.SetString("onlineSettingsJson", pJson);
			EngineHost.Quit();
			return this.Boot();
		}
		#endregion

		#region Sign-in and messaging
		[Fact]
		public void StartSignsInToPlayGamesAndFirebase()
		{
			int tmpLogins = FirebaseAnalytics.LoggedEvents.Count(e => e.Name == FirebaseAnalytics.EventLogin);

			CZombieKiller tmpGame = this.Boot();

			Assert.True(tmpGame.googlePlayServices.playerLoginSuccessful);
			Assert.True(Social.localUser.authenticated);
			Assert.Equal(Social.localUser.userName, tmpGame.GetPlayerData().userName);
			Assert.Equal(PlayGamesPlatform.Instance.GetUserId(), FirebaseAnalytics.UserId);
			Assert.Equal("Google", FirebaseAnalytics.GetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod));
			Assert.Equal(tmpLogins + 1, FirebaseAnalytics.LoggedEvents.Count(e => e.Name == FirebaseAnalytics.EventLogin));
			Assert.Contains(this.logs, l => l.StartsWith("Log: Received Registration Token: "));
		}

		[Fact]
		public void PushMessageReachesTheGamesHandler()
		{
			this.Boot();

			FirebaseMessaging.Receive(new FirebaseMessage { From = "zk-sender", MessageId = "1" });

			Assert.Contains("Log: Received a new message from: zk-sender", this.logs);
		}
		#endregion

		#region Analytics
		[Fact]
		public void GameTestingDimensionIsDrawnOnceAndKept()
		{
			CZombieKiller tmpGame = this.Boot();
			EGameTestingDimension tmpDimension = tmpGame.GetPlayerData().gameTestingDimension;
			string tmpStartDate = CPlayerPrefsX.GetString("Dimension Start date save");
			EngineHost.Quit();

			tmpGame = this.Boot();

			Assert.NotEqual(EGameTestingDimension.None, tmpDimension);
			Assert.Equal(tmpDimension, tmpGame.GetPlayerData().gameTestingDimension);
			Assert.Equal(UnbiasedTime.Instance.Now().ToString("yyyyMMdd"), tmpStartDate);
			Assert.True(CPlayerPrefsX.GetBool("Dimension Start date sent"));
		}

		[Fact]
		public void LoggedErrorsAndWarningsAreSentAsExceptionHitsOnce()
		{
			this.Boot();
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			for (int i = 0; i < 2; i++)
			{
				Debug.LogError("zk platform error");
				Debug.LogWarning("zk platform warning");
			}
			EngineHost.Run(60 * 4);

			List<ExceptionHitBuilder> tmpExceptions = tmpTracker.Hits.Skip(tmpHits).OfType<ExceptionHitBuilder>().ToList();
			Assert.True(Assert.Single(tmpExceptions, e => e.GetExceptionDescription().Contains(" || zk platform error || ")).IsFatal());
			Assert.False(Assert.Single(tmpExceptions, e => e.GetExceptionDescription().Contains(" || zk platform warning || ")).IsFatal());
		}

		[Fact]
		public void FacebookReportsAnAppActivation()
		{
			this.Boot();
			int tmpActivations = FB.ActivateAppCount;

			new GameObject("Facebook").AddComponent<CFacebook>();

			Assert.True(FB.IsInitialized);
			Assert.Equal(tmpActivations + 1, FB.ActivateAppCount);
		}
		#endregion

		#region Online settings
		[Fact]
		public void CachedOnlineSettingsAreReadAtStart()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalSecondsBetweenAds\":\"30\",\"nextUpdate\":\"2027-01-01\",\"promoShowAfterAdd\":\"7.5\",\"adsInterestStartDay\":\"3\",\"adsBannerStartDay\":\"4\",\"maxDayRewardedVideo\":\"9\",\"chanceToMultiplyCoins\":\"40\",\"valueMultiplyCoins\":\"3\",\"minimalVersion\":\"0.9\",\"adsEnabled\":\"false\"}");
			CGameSettings tmpSettings = tmpGame.settings;

			Assert.Equal(30f, tmpSettings.minimalSecondsBetweenAds);
			Assert.Equal("2027-01-01", tmpSettings.nextUpdateDate);
			Assert.Equal(7.5f, tmpSettings.promoShowAfterAdd);
			Assert.Equal(3, tmpSettings.adsInterestStartDay);
			Assert.Equal(4, tmpSettings.adsBannerStartDay);
			Assert.Equal(9, tmpSettings.maxDayRewardedVideo);
			Assert.Equal(40, tmpSettings.chanceToMultiplyCoins);
			Assert.Equal(3f, tmpSettings.valueMultiplyCoins);
			Assert.False(tmpSettings.adsEnabled);
			Assert.Equal("0.9", tmpSettings.MinimalGameVersion);
		}

		[Fact]
		public void WithoutCachedSettingsTheDefaultsApply()
		{
			CGameSettings tmpSettings = this.Boot().settings;
			EngineHost.Run(3);

			Assert.Equal(120f, tmpSettings.minimalSecondsBetweenAds);
			Assert.Equal(string.Empty, tmpSettings.nextUpdateDate);
			Assert.Equal(5f, tmpSettings.promoShowAfterAdd);
			Assert.Equal(10, tmpSettings.adsInterestStartDay);
			Assert.Equal(1000000, tmpSettings.adsBannerStartDay);
			Assert.Equal(6, tmpSettings.maxDayRewardedVideo);
			Assert.Equal(20, tmpSettings.chanceToMultiplyCoins);
			Assert.Equal(2f, tmpSettings.valueMultiplyCoins);
			Assert.True(tmpSettings.adsEnabled);
			Assert.Equal(string.Empty, tmpSettings.MinimalGameVersion);
			Assert.Contains("Warning: CPromoManager: no promo feed address set", this.logs);
		}

		[Fact]
		public void UnreadableSettingFallsBackToItsDefault()
		{
			CGameSettings tmpSettings = this.BootWithCachedSettings("{\"adsInterestStartDay\":\"12.5\",\"adsEnabled\":\"maybe\",\"minimalSecondsBetweenAds\":\"soon\"}").settings;

			Assert.Equal(10, tmpSettings.adsInterestStartDay);
			Assert.True(tmpSettings.adsEnabled);
			Assert.Equal(120f, tmpSettings.minimalSecondsBetweenAds);
		}

		[Fact]
		public void BoughtNoAdsOverridesTheOnlineAdsSwitch()
		{
			this.Boot();
			CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_ADS_DISABLED, true);
			PlayerPrefs.SetString("onlineSettingsJson", "{\"adsEnabled\":\"true\"}");
			EngineHost.Quit();

			CGameSettings tmpSettings = this.Boot().settings;

			Assert.False(tmpSettings.adsEnabled);
		}

		[Fact]
		public void FailedFetchKeepsTheCachedSettings()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"adsInterestStartDay\":\"4\"}");
			CPromoManager tmpPromo = CSingleton<CPromoManager>.Instance;
			CHost.SetField(tmpPromo, "promoUrl", new System.Uri(Path.Combine(this.dataPath, "missing.xml")).AbsoluteUri);

			tmpPromo.RefreshInfo(tmpGame.ReloadOnlineSettings);
			EngineHost.Run(3);

			Assert.Contains(this.logs, l => l.StartsWith("Warning: CPromoManager: promo feed not loaded: "));
			Assert.Null(tmpPromo.PromoAppInfo);
			Assert.Equal(4, tmpGame.settings.adsInterestStartDay);
		}

		[Fact]
		public void AdTimingsComeFromTheOnlineSettings()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalSecondsBetweenAds\":\"1\",\"adsInterestStartDay\":\"1\"}");
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;
			EngineHost.Run(30);

			tmpGame.adController.ShowInterestitialAd();
			EngineHost.Run(3);
			Assert.DoesNotContain(Events(tmpTracker, tmpHits), e => e.GetEventCategory() == "AdImpression");

			EngineHost.Run(40);
			tmpGame.adController.ShowInterestitialAd();
			EngineHost.Run(3);
			EventHitBuilder tmpImpression = Assert.Single(Events(tmpTracker, tmpHits), e => e.GetEventCategory() == "AdImpression");
			Assert.Equal("Interestial", tmpImpression.GetEventAction());
		}
		#endregion

		#region Cross-promotion
		private const string C_OTHER_APP = "com.example.othergame";

		/// <summary>A promo feed on this machine; the app list holds this game first, then pOtherApp.</summary>
		private string Feed(string pOtherApp, string pSettings)
		{
			string tmpImage = new System.Uri(Path.Combine(this.dataPath, "missing.png")).AbsoluteUri;
			string tmpXml = "<xml><list>"
				+ "<app><name>Zombie Killer</name><bundleid>" + Application.identifier + "</bundleid><url>market://details?id=" + Application.identifier + "</url></app>"
				+ "<app><name> Other Game </name><bundleid>" + pOtherApp + "</bundleid><url>market://details?id=" + pOtherApp + "</url><urlMoreGames>market://search?q=" + pOtherApp + "</urlMoreGames><image>" + tmpImage + "</image></app>"
				+ "</list><settings>" + pSettings + "</settings></xml>";
			Directory.CreateDirectory(this.dataPath);
			string tmpPath = Path.Combine(this.dataPath, "promo.xml");
			File.WriteAllText(tmpPath, tmpXml);
			return new System.Uri(tmpPath).AbsoluteUri;
		}

		private CPromoManager RefreshPromo(CZombieKiller pGame, string pUrl)
		{
			CPromoManager tmpPromo = CSingleton<CPromoManager>.Instance;
			CHost.SetField(tmpPromo, "promoUrl", pUrl);
			tmpPromo.RefreshInfo(pGame.ReloadOnlineSettings);
			EngineHost.Run(5);
			return tmpPromo;
		}

		[Fact]
		public void PromoFeedIsParsedIntoTheAppToPromoteAndItsSettings()
		{
			CZombieKiller tmpGame = this.Boot();

			CPromoManager tmpPromo = this.RefreshPromo(tmpGame, this.Feed(C_OTHER_APP, "{\"adsInterestStartDay\":\"5\"}"));

			Assert.NotNull(tmpPromo.PromoAppInfo);
			Assert.Equal("Other Game", tmpPromo.PromoAppInfo.Name);
			Assert.Equal(C_OTHER_APP, tmpPromo.PromoAppInfo.BundleId);
			Assert.Equal("market://details?id=" + C_OTHER_APP, tmpPromo.PromoAppInfo.Url);
			Assert.Equal("market://search?q=" + C_OTHER_APP, tmpPromo.MoreGamesAppInfo);
			Assert.Null(tmpPromo.PromoAppInfo.Image);
			Assert.Contains(this.logs, l => l.StartsWith("Warning: CPromoManager: promo image not loaded: "));
			Assert.Equal(5, tmpGame.settings.adsInterestStartDay);
			Assert.Equal("{\"adsInterestStartDay\":\"5\"}", PlayerPrefs.GetString("onlineSettingsJson"));
		}

		[Fact]
		public void PromoFeedWithAnAppWithoutBundleIdIsRefused()
		{
			CZombieKiller tmpGame = this.Boot();

			CPromoManager tmpPromo = this.RefreshPromo(tmpGame, this.Feed("", "{\"adsInterestStartDay\":\"5\"}"));

			Assert.Contains("Warning: CPromoManager: promo feed could not be parsed", this.logs);
			Assert.Null(tmpPromo.PromoAppInfo);
			Assert.Equal(10, tmpGame.settings.adsInterestStartDay);
		}

		[Fact]
		public void PromoInstallRewardIsPaidOnce()
		{
			const string C_APP = "com.example.rewardgame";
			CZombieKiller tmpGame = this.Boot();
			this.RefreshPromo(tmpGame, this.Feed(C_APP, ""));
			CMenuScene tmpScene = OpenMenu();
			GameObject tmpPopup = new GameObject("Promo");
			tmpPopup.SetActive(false);
			CUIPromo tmpPromo = tmpPopup.AddComponent<CUIPromo>();
			Text tmpHeader = Child<Text>(tmpPopup, "Header");
			Text tmpMessage = Child<Text>(tmpPopup, "Message");
			CHost.SetField(tmpPromo, "imageApp", Child<Image>(tmpPopup, "Image"));
			CHost.SetField(tmpPromo, "headerText", tmpHeader);
			CHost.SetField(tmpPromo, "messageText", tmpMessage);
			tmpPopup.SetActive(true);
			CZKPromoManager tmpManager = tmpScene.controller.eventManager.PromoManager;

			tmpManager.LoadPromoInfoValues();
			tmpPromo.button_Install();

			Assert.EndsWith(" Other Game", tmpHeader.text);
			Assert.Contains(CMenuEffect.GetNumber(CConfigGame.Instance.GetInstallRewardCoin(), "{0:#,0}"), tmpMessage.text);
			Assert.Contains("Log: Application.OpenURL: market://search?q=" + C_APP, this.logs);
			Assert.False(tmpManager.CheckAppInstallFinished());

			EngineHost.InstallPackage(C_APP);
			Assert.True(tmpManager.CheckAppInstallFinished());
			Assert.False(tmpManager.CheckAppInstallFinished());
		}
		#endregion

		#region Cloud storage
		[Fact]
		public void CloudFilesAreWrittenListedReadAndDeleted()
		{
			this.Boot();
			byte[] tmpData = Encoding.UTF8.GetBytes("day 7, 1200 coins");

			using (CRemoteStorage tmpStorage = CRemoteStorage.CreateInstance(480))
			{
				IRemoteFile tmpFile = tmpStorage.GetFile("Save.DAT");
				Assert.True(tmpFile.WriteAllBytes(tmpData));

				Assert.True(File.Exists(Path.Combine(this.dataPath, "steam_remote", "save.dat")));
				IRemoteFile tmpListed = Assert.Single(tmpStorage.GetFiles());
				Assert.Equal("save.dat", tmpListed.name);
				Assert.Equal(tmpData.Length, tmpListed.size);
				Assert.Equal(tmpData, tmpListed.ReadAllBytes());

				Assert.True(tmpListed.Delete());
				Assert.False(tmpFile.exists);
				Assert.Empty(tmpStorage.GetFiles());
			}
		}

		[Fact]
		public void ANewCloudStorageInstanceInvalidatesTheOldOne()
		{
			this.Boot();
			CRemoteStorage tmpOld = CRemoteStorage.CreateInstance(480);

			CRemoteStorage.CreateInstance(480);
			tmpOld.GetFiles();

			Assert.Contains("Error: Instance is no longer valid.", this.logs);
		}
		#endregion

		#region Game scene
		/// <summary>The game scene as far as the level's play uses it: the game controller, its wave controller and enemy manager, the HUD's evaluation, the player and the in-game menus.</summary>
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

			tmpController.gameAnnouncer = Child<CGameAnnouncer>(tmpRoot, "Announcer");
			foreach (string tmpName in new[] { "tripleKillImage", "multiKillImage", "megaKillImage", "ultraKillImage", "monsterKillImage", "ultraMonsterKillImage" })
			{
				CHost.SetField(tmpController.gameAnnouncer, tmpName, Child<Image>(tmpController.gameAnnouncer.gameObject, tmpName));
			}
			foreach (string tmpName in new[] { "topBorder", "bottomBorder", "leftBorder", "rightBorder" })
			{
				CHost.SetField(tmpController.gameAnnouncer, tmpName, Child<RectTransform>(tmpController.gameAnnouncer.gameObject, tmpName));
			}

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

		private static CMainGameMenuManager BuildMenus(GameObject pRoot, CHud pHud)
		{
			CMainGameMenuManager tmpMenus = Child<CMainGameMenuManager>(pRoot, "Menus");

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
			CHost.SetField(tmpDouble, "doubleCoinsButton", tmpDouble.gameObject.AddComponent<Button>());
			CHost.SetField(tmpDouble, "highlight", tmpDouble.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpDouble, "multiplyText", Child<Text>(tmpDouble.gameObject, "Multiply"));
			CHost.SetField(tmpDouble, "multiplyTextShade", Child<Text>(tmpDouble.gameObject, "MultiplyShade"));
			CHost.SetField(tmpEvaluation, "buttonDoubleCoins", tmpDouble);
			CHost.SetField(tmpEvaluationMenu, "evaluationController", tmpEvaluation);
			pHud.evaluationController = tmpEvaluation;

			CEvaluationBonusMenu tmpBonusMenu = Child<CEvaluationBonusMenu>(tmpMenus.gameObject, "EvaluationBonusMenu");
			CHost.SetField(tmpBonusMenu, "id", EGameMenuId.InGame_EvaluationBonusMenu);
			CEvaluationBonusController tmpBonus = tmpBonusMenu.gameObject.AddComponent<CEvaluationBonusController>();
			foreach (string tmpName in new[] { "textTotalReward", "textZombiesKilled", "repeatDayText", "textWin", "textLose", "textRewardedGlory" })
			{
				CHost.SetField(tmpBonus, tmpName, Child<Text>(tmpBonusMenu.gameObject, tmpName));
			}
			CHost.SetField(tmpBonus, "buttonContinue", Child<Button>(tmpBonusMenu.gameObject, "Continue").gameObject);
			CHost.SetField(tmpBonus, "gloryBlock", new GameObject("GloryBlock"));
			CHost.SetField(tmpBonusMenu, "evaluationController", tmpBonus);
			pHud.evaluationBonusController = tmpBonus;

			CHost.SetField(tmpMenus, "menus", new CMenuBase[] { tmpEvaluationMenu, tmpBonusMenu });
			return tmpMenus;
		}

		/// <summary>The player picks a map level and loads the game scene, as the level-select menu does.</summary>
		private CGameController EnterLevel(CZombieKiller pGame, int pLevel)
		{
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			pGame.GetPlayerData().SetMapLevel(pLevel);
			SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();
			CGameController tmpController = CSingleton<CGameController>.Instance;
			tmpController.menuManager.Init();
			EngineHost.Step();
			return tmpController;
		}

		/// <summary>An enemy of the given wave as SpawnEnemy leaves it in the manager's list (enemy prefabs are engine assets, not written).</summary>
		private static CEnemyBase SpawnedEnemy(CGameController pController, int pWaveIndex)
		{
			GameObject tmpObject = new GameObject("Enemy");
			tmpObject.SetActive(false);
			CEnemyBase tmpEnemy = tmpObject.AddComponent<CEnemy>();
			tmpEnemy.waveIndex = pWaveIndex;
			tmpEnemy.recieveReward = true;
			pController.enemyManager.enemies.Add(tmpEnemy);
			return tmpEnemy;
		}

		/// <summary>The level's waves are taken and the evaluation gets the day's reward, as the wave start does.</summary>
		private static CConfigEnemyWave StartLevel(CGameController pController)
		{
			pController.enemyWaveController.Init();
			CConfigEnemyWave tmpConfig = pController.enemyWaveController.GetEnemyConfigForActualLevel();
			pController.hud.evaluationController.InitRewardDay(tmpConfig.GetRewardDay() / 2);
			return tmpConfig;
		}

		/// <summary>The level ends; the player continues from the evaluation, as its button does.</summary>
		private static void EndAndContinue(CGameController pController, bool pWin)
		{
			pController.EndGame(pWin, 0f, false);
			EngineHost.Run(60 * 3);
			pController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);
		}

		private static int FirstLevelOfType(CZombieKiller pGame, ELevelType pType)
		{
			int tmpLevel = 0;
			while (pGame.levelController.GetLevelInfo(tmpLevel).levelType != pType)
			{
				tmpLevel++;
			}
			return tmpLevel;
		}
		#endregion

		#region Main menu
		/// <summary>The parts of the main-menu scene that the gun select and the shop use, as the scene holds them.</summary>
		private sealed class CMenuScene
		{
			public GameObject root;
			public CMainMenuController controller;
			public CEventControllerNew eventController;
			public CGunSelectMenuManager gunManager;
			public CUIGunMenu gunMenu;
			public CUIGunSelectorMenu gunSelectorMenu;
			public CCoinsController coins;
			public CPanelBelowController panelBelow;
			public Button buyGunButton;
			public Button damageButton;
			public Button ammoButton;
			public Button spreadButton;
			public Button reloadingButton;
			public CShopMenu shop;
			public CShopMenuButton shopButton;
		}

		private static readonly EWeaponId[] guns =
		{
			EWeaponId.Revolver, EWeaponId.Pistol, EWeaponId.DesertEagle, EWeaponId.Shotgun, EWeaponId.SMG, EWeaponId.AK47,
			EWeaponId.M4A1, EWeaponId.M1Garand, EWeaponId.Uzi, EWeaponId.FNScar, EWeaponId.SawnOffShotgun, EWeaponId.DualDesertEagle
		};

		private static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpObject = new GameObject(pName);
			tmpObject.transform.SetParent(pParent.transform, false);
			return tmpObject.GetComponent<T>() ?? tmpObject.AddComponent<T>();
		}

		private static GameObject ChildObject(GameObject pParent, string pName)
		{
			return Child<Transform>(pParent, pName).gameObject;
		}

		/// <summary>An array field of a private element type, empty as the engine deserializes it.</summary>
		private static void EmptyArray(object pTarget, string pName)
		{
			System.Reflection.FieldInfo tmpField = pTarget.GetType().GetField(pName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			CHost.SetField(pTarget, pName, System.Array.CreateInstance(tmpField.FieldType.GetElementType(), 0));
		}

		private static CUIEffects Effect(GameObject pParent, string pName)
		{
			CUIEffects tmpEffect = Child<CUIEffects>(pParent, pName);
			EmptyArray(tmpEffect, "particleTypes");
			return tmpEffect;
		}

		private static Button WeaponProperty(GameObject pParent, string pName, CPanelBelowController pPanel, string pField)
		{
			CWeaponProperty tmpProperty = Child<CWeaponProperty>(pParent, pName);
			Button tmpButton = tmpProperty.gameObject.AddComponent<Button>();
			tmpProperty.value = Child<Text>(tmpProperty.gameObject, "Value");
			tmpProperty.valueAdd = Child<Text>(tmpProperty.gameObject, "ValueAdd");
			tmpProperty.price = Child<Text>(tmpProperty.gameObject, "Price");
			CHost.SetField(tmpProperty, "priceBlock", ChildObject(tmpProperty.gameObject, "PriceBlock"));
			CHost.SetField(tmpProperty, "addBlock", ChildObject(tmpProperty.gameObject, "AddBlock"));
			CHost.SetField(tmpProperty, "maxInfoBlock", ChildObject(tmpProperty.gameObject, "MaxInfoBlock"));
			tmpProperty.progressbar = Child<CWeaponPropertyProgressBar>(tmpProperty.gameObject, "Progressbar");
			CHost.SetField(tmpProperty.progressbar, "progressbarElements", new List<CWeaponPropertyProgressBarElement>());
			CHost.SetField(pPanel, pField, tmpProperty);
			return tmpButton;
		}

		private static GameObject ShopItemPrefab(GameObject pParent)
		{
			GameObject tmpPrefab = new GameObject("ShopItem");
			tmpPrefab.AddComponent<RectTransform>();
			tmpPrefab.transform.SetParent(pParent.transform, false);
			tmpPrefab.SetActive(false);
			CShopItem tmpItem = tmpPrefab.AddComponent<CShopItem>();
			tmpItem.background = Child<Image>(tmpPrefab, "Background");
			tmpItem.icon = Child<Image>(tmpPrefab, "Icon");
			tmpItem.giftLabel = ChildObject(tmpPrefab, "GiftLabel");
			tmpItem.header = Child<Text>(tmpPrefab, "Header");
			tmpItem.unlockIcon = ChildObject(tmpPrefab, "UnlockIcon");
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

		/// <summary>Builds the main menu inactive, sets its references, then activates it as a scene load does.</summary>
		private static CMenuScene BuildMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			tmpScene.root = new GameObject("MainMenuController");
			tmpScene.root.SetActive(false);
			tmpScene.eventController = tmpScene.root.AddComponent<CEventControllerNew>();
			CHost.SetField(tmpScene.eventController, "id", "MainMenu");
			tmpScene.root.AddComponent<CLevelSelectMapConfig>();
			CUIEffectsManager tmpEffects = tmpScene.root.AddComponent<CUIEffectsManager>();
			foreach (string tmpName in new[] { "generalCurrencyEffect", "damageCurrencyEffect", "ammoCurrencyEffect", "spreadCurrencyEffect", "reloadingCurrencyEffect", "buyWeaponEffect" })
			{
				CHost.SetField(tmpEffects, tmpName, Effect(tmpScene.root, tmpName));
			}
			CEventManager tmpEventManager = tmpScene.root.AddComponent<CEventManager>();
			tmpScene.controller = tmpScene.root.AddComponent<CMainMenuController>();
			tmpScene.controller.eventManager = tmpEventManager;

			// gun select
			GameObject tmpGunSelect = ChildObject(tmpScene.root, "GunSelectMenu");
			tmpScene.gunSelectorMenu = tmpGunSelect.AddComponent<CUIGunSelectorMenu>();
			tmpScene.coins = tmpGunSelect.AddComponent<CCoinsController>();
			CHost.SetField(tmpScene.coins, "textCoinsGunSelect", Child<Text>(tmpGunSelect, "CoinsGunSelect"));
			CHost.SetField(tmpScene.coins, "textCoinsShop", Child<Text>(tmpGunSelect, "CoinsShop"));
			CHost.SetField(tmpScene.coins, "menuBase", tmpScene.gunSelectorMenu);
			CHost.SetField(tmpScene.coins, "GunSelectCoinsButton", Child<Button>(tmpGunSelect, "GunSelectCoinsButton"));
			CHost.SetField(tmpScene.coins, "ShopCoinsButton", Child<Button>(tmpGunSelect, "ShopCoinsButton"));
			CGunSelectController tmpGunSelectController = tmpGunSelect.AddComponent<CGunSelectController>();
			CHost.SetField(tmpGunSelectController, "dayText", Child<Text>(tmpGunSelect, "Day"));
			tmpGunSelectController.panelBelowRectTransform = Child<RectTransform>(tmpGunSelect, "PanelBelowRect");
			tmpGunSelectController.lockedBlockRectTransform = Child<RectTransform>(tmpGunSelect, "LockedBlockRect");
			tmpGunSelectController.gunsBlockRectTransform = Child<RectTransform>(tmpGunSelect, "GunsBlockRect");
			tmpGunSelectController.gunsLeftRectTransform = Child<RectTransform>(tmpGunSelect, "GunsLeftRect");
			tmpGunSelectController.gunsRightRectTransform = Child<RectTransform>(tmpGunSelect, "GunsRightRect");
			tmpScene.gunManager = tmpGunSelect.AddComponent<CGunSelectMenuManager>();
			tmpGunSelectController.gunSelectMenuManager = tmpScene.gunManager;
			tmpScene.gunMenu = tmpGunSelect.AddComponent<CUIGunMenu>();
			CHost.SetField(tmpScene.gunMenu, "gunChangeDuration", 0.5f);
			CHost.SetField(tmpScene.gunMenu, "nextGunDelay", 0.2f);

			GameObject tmpGunsHolder = ChildObject(tmpGunSelect, "Guns");
			GameObject[] tmpGuns = new GameObject[guns.Length];
			for (int i = 0; i < guns.Length; i++)
			{
				tmpGuns[i] = Child<CWeaponInfo>(tmpGunsHolder, guns[i].ToString()).gameObject;
				tmpGuns[i].GetComponent<CWeaponInfo>().gun = guns[i];
			}
			CHost.SetField(tmpScene.gunManager, "guns", tmpGuns);
			CHost.SetField(tmpScene.gunManager, "panelBelow", ChildObject(tmpGunSelect, "PanelBelow"));
			CHost.SetField(tmpScene.gunManager, "lockedBlock", ChildObject(tmpGunSelect, "LockedBlock"));
			CHost.SetField(tmpScene.gunManager, "lockedBlockBuyPart", ChildObject(tmpGunSelect, "LockedBlockBuyPart"));
			CHost.SetField(tmpScene.gunManager, "lockImage", Child<Image>(tmpGunSelect, "LockImage"));
			CHost.SetField(tmpScene.gunManager, "gunLockedInfo", ChildObject(tmpGunSelect, "GunLockedInfo"));
			CHost.SetField(tmpScene.gunManager, "nextGunAvailableInfo", ChildObject(tmpGunSelect, "NextGunAvailableInfo"));
			tmpScene.gunManager.leftGunSelectButton = Child<Button>(tmpGunSelect, "Left");
			tmpScene.gunManager.rightGunSelectButton = Child<Button>(tmpGunSelect, "Right");
			CModelRotator tmpRotator = Child<CModelRotator>(tmpGunSelect, "ModelRotator");
			EmptyArray(tmpRotator, "controlledAxes");
			CHost.SetField(tmpScene.gunManager, "modelRotator", tmpRotator);

			GameObject tmpPanelObject = ChildObject(tmpGunSelect, "PanelBelowController");
			tmpScene.panelBelow = tmpPanelObject.AddComponent<CPanelBelowController>();
			tmpScene.gunManager.panelBelowController = tmpScene.panelBelow;
			tmpScene.damageButton = WeaponProperty(tmpPanelObject, "Damage", tmpScene.panelBelow, "damage");
			tmpScene.ammoButton = WeaponProperty(tmpPanelObject, "Ammo", tmpScene.panelBelow, "ammo");
			tmpScene.spreadButton = WeaponProperty(tmpPanelObject, "Spread", tmpScene.panelBelow, "spread");
			tmpScene.reloadingButton = WeaponProperty(tmpPanelObject, "Reloading", tmpScene.panelBelow, "reloading");
			tmpScene.damageButton.onClick.AddListener(tmpScene.panelBelow.button_Damage);
			tmpScene.ammoButton.onClick.AddListener(tmpScene.panelBelow.button_Ammo);
			tmpScene.spreadButton.onClick.AddListener(tmpScene.panelBelow.button_Spread);
			tmpScene.reloadingButton.onClick.AddListener(tmpScene.panelBelow.button_Reloading);
			tmpScene.panelBelow.openMap = Child<Button>(tmpPanelObject, "OpenMap");
			CHost.SetField(tmpScene.panelBelow, "costForBuyGun", Child<Text>(tmpPanelObject, "CostForBuyGun"));
			tmpScene.buyGunButton = Child<Button>(tmpPanelObject, "BuyGun");
			tmpScene.buyGunButton.gameObject.AddComponent<CScaleAnimationComponent>();
			tmpScene.buyGunButton.onClick.AddListener(tmpScene.gunMenu.button_BuyGun);
			CHost.SetField(tmpScene.panelBelow, "buyUnlockedButton", tmpScene.buyGunButton);
			CHost.SetField(tmpScene.panelBelow, "startButton", Child<Button>(tmpPanelObject, "Start"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBossIcon", Child<Image>(tmpPanelObject, "BossIcon"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBonusIcon", Child<Image>(tmpPanelObject, "BonusIcon"));
			tmpScene.controller.gunSelectController = tmpGunSelectController;

			// shop
			GameObject tmpShopObject = ChildObject(tmpScene.root, "ShopMenu");
			tmpScene.shop = tmpShopObject.AddComponent<CShopMenu>();
			GameObject tmpContent = Child<RectTransform>(tmpShopObject, "Content").gameObject;
			CHost.SetField(tmpScene.shop, "contentHolder", tmpContent.GetComponent<RectTransform>());
			CHost.SetField(tmpScene.shop, "shopItemsHolder", tmpContent.transform);
			CHost.SetField(tmpScene.shop, "shopItemPrefab", ShopItemPrefab(tmpShopObject));
			CHost.SetField(tmpScene.shop, "shopItems", new List<CShopItem>());
			tmpScene.shopButton = Child<Button>(tmpScene.root, "ShopButton").gameObject.AddComponent<CShopMenuButton>();
			CHost.SetField(tmpScene.shopButton, "giftAlert", ChildObject(tmpScene.shopButton.gameObject, "GiftAlert"));
			tmpScene.shop.shopMenuButton = tmpScene.shopButton;
			tmpScene.gunSelectorMenu.shopButton = tmpScene.shopButton;
			tmpScene.controller.shopMenuController = tmpScene.shop;

			tmpScene.root.SetActive(true);
			return tmpScene;
		}

		private static void Click(Button pButton)
		{
			pButton.OnPointerClick(new PointerEventData(null));
		}

		/// <summary>The main menu after its first frame.</summary>
		private static CMenuScene OpenMenu()
		{
			CMenuScene tmpScene = BuildMenu();
			EngineHost.Step();
			return tmpScene;
		}
		#endregion

		#region Achievements and game analytics
		[Fact]
		public void WinningADayIsReportedAndAdvancesTheSurvivorAchievement()
		{
			CZombieKiller tmpGame = this.Boot();
			int tmpLevel = Steps("SURVIVOR_ACHIEVEMENT_ID");
			while (tmpGame.levelController.GetLevelInfo(tmpLevel).levelType != ELevelType.Normal)
			{
				tmpLevel++;
			}
			tmpGame.GetPlayerData().level = tmpLevel;
			CGameController tmpController = this.EnterLevel(tmpGame, tmpLevel);
			StartLevel(tmpController);
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			EndAndContinue(tmpController, true);

			List<EventHitBuilder> tmpEvents = Events(tmpTracker, tmpHits);
			EventHitBuilder tmpDay = Assert.Single(tmpEvents, e => e.GetEventCategory() == "GB_DayEvalution");
			Assert.Equal("win", tmpDay.GetEventAction());
			Assert.Equal((tmpLevel + 1).ToString(), tmpDay.GetEventLabel());
			EventHitBuilder tmpFirstPass = Assert.Single(tmpEvents, e => e.GetEventCategory() == "FirstPass");
			Assert.Equal("Win Day " + (tmpLevel + 1), tmpFirstPass.GetEventAction());
			Assert.Contains(tmpTracker.Hits.Skip(tmpHits).OfType<AppViewHitBuilder>(), h => h.GetScreenName() == EGameMenuId.InGame_EvaluationMenu.ToString());
			Assert.Equal(tmpLevel + 1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(tmpLevel + 1, Steps("SURVIVOR_ACHIEVEMENT_ID"));
		}

		[Fact]
		public void BuyingTheAK47UnlocksItsAchievementAndIsReported()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().coins = 100000;
			for (int i = 0; i < 5; i++)
			{
				tmpGame.weaponDataManager.GetPlayerWeaponData(guns[i]).unlocked = true;
			}
			tmpGame.settings.Actualgun = 5;
			CMenuScene tmpScene = OpenMenu();
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			Click(tmpScene.buyGunButton);

			Assert.True(tmpGame.weaponDataManager.GetPlayerWeaponData(EWeaponId.AK47).unlocked);
			Assert.True(PlayGamesPlatform.Instance.GetAchievement("<ACHIEVEMENT_ID_AK47>").IsUnlocked);
			List<EventHitBuilder> tmpEvents = Events(tmpTracker, tmpHits);
			EventHitBuilder tmpBuy = Assert.Single(tmpEvents, e => e.GetEventCategory() == "GB_BuyGun");
			Assert.Equal("AK47", tmpBuy.GetEventAction());
			Assert.Equal("1", tmpBuy.GetEventLabel());
			Assert.Single(tmpEvents, e => e.GetEventCategory() == "FirstPass" && e.GetEventAction() == "Buy Gun 6 AK47");
		}

		[Fact]
		public void FirstPassStepIsSentOnlyOnce()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = this.EnterLevel(tmpGame, 0);
			StartLevel(tmpController);
			EndAndContinue(tmpController, true);

			tmpController = this.EnterLevel(tmpGame, 0);
			StartLevel(tmpController);
			EndAndContinue(tmpController, true);

			List<EventHitBuilder> tmpEvents = Events(Tracker(), 0);
			Assert.Single(tmpEvents, e => e.GetEventCategory() == "FirstPass" && e.GetEventAction() == "Win Day 1");
			Assert.Single(tmpEvents, e => e.GetEventCategory() == "GB_DayRepeat" && e.GetEventAction() == "win");
			Assert.Equal(1, CPlayerPrefsX.GetInt("Win Day"));
		}

		[Fact]
		public void LosingADaySendsTheGameplaySummary()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = this.EnterLevel(tmpGame, 0);
			StartLevel(tmpController);
			CGAAnalyzeGameplay tmpAnalyzer = tmpController.playerController.gameplayAnalyzer;
			tmpAnalyzer.StartTracking();
			tmpAnalyzer.Shots = 12;
			tmpAnalyzer.SuccesfullShots = 5;
			tmpAnalyzer.Reloads = 2;
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			tmpController.playerController.healthController.health = 0;
			tmpController.EndGame(false, 0f, false);
			EngineHost.Run(5);

			EventHitBuilder tmpLose = Assert.Single(Events(tmpTracker, tmpHits), e => e.GetEventCategory() == "PlayerLose");
			Assert.Equal("1", tmpLose.GetEventAction());
			Assert.Equal("LevelType:Normal || GunName:None || WeaponUpgrades:NoConfigFile || GunMultipleBullets(Shotgun):False  GunShotsAll:12  GunShotsSuccesfull:5 || MeleeHitsAll:0  MeleeHitsSuccesfull:0 || Reloads: 2 || EnemiesKilled:0 || LookAroundLR:0 || DeathTime:0", tmpLose.GetEventLabel());
			Assert.Equal(0, tmpAnalyzer.Shots);
		}

		[Fact]
		public void KillUnlocksTheFirstKillAchievement()
		{
			CZombieKiller tmpGame = this.Boot();
			int tmpBonusKills = Steps("<ACHIEVEMENT_BONUS_KILLS_ID>");
			CGameController tmpController = this.EnterLevel(tmpGame, 0);
			StartLevel(tmpController);

			SpawnedEnemy(tmpController, 0).Achievenments();

			Assert.True(PlayGamesPlatform.Instance.GetAchievement("<ACHIEVEMENT_FIRST_KILL_ID>").IsUnlocked);
			Assert.Equal(1, tmpController.playerController.gameplayAnalyzer.EnemiesKilled);
			Assert.Equal(tmpBonusKills, Steps("<ACHIEVEMENT_BONUS_KILLS_ID>"));
		}

		[Fact]
		public void KillInABonusRoundCountsForTheBonusKillsAchievement()
		{
			CZombieKiller tmpGame = this.Boot();
			int tmpBonusKills = Steps("<ACHIEVEMENT_BONUS_KILLS_ID>");
			int tmpLevel = FirstLevelOfType(tmpGame, ELevelType.Bonus);
			tmpGame.GetPlayerData().level = tmpLevel;
			CGameController tmpController = this.EnterLevel(tmpGame, tmpLevel);

			SpawnedEnemy(tmpController, 0).Achievenments();
			SpawnedEnemy(tmpController, 0).Achievenments();

			Assert.Equal(tmpBonusKills + 2, Steps("<ACHIEVEMENT_BONUS_KILLS_ID>"));
		}

		[Fact]
		public void GameOlderThanTheMinimalVersionLeavesTheLevelToTheLoadingScene()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalVersion\":\"1.0.1\"}");
			CGameController tmpController = this.EnterLevel(tmpGame, 0);

			tmpController.QuitGame();
			EngineHost.Run(10);

			Assert.Equal(CConfigGame.Instance.loadingSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void ActualGameLeavesTheLevelToTheMainMenu()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalVersion\":\"1.0\"}");
			CGameController tmpController = this.EnterLevel(tmpGame, 0);

			tmpController.QuitGame();
			EngineHost.Run(10);

			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}
		#endregion

		#region Speed hack
		[Fact]
		public void SpeedHackIsReportedAndTheGameQuits()
		{
			CZombieKiller tmpGame = this.Boot();
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;
			tmpGame.GetPlayerData().coins = 4321;

			SpeedHackDetector.Detect();
			EngineHost.Step();

			EventHitBuilder tmpHit = Assert.Single(Events(tmpTracker, tmpHits));
			Assert.Equal("Picasso", tmpHit.GetEventCategory());
			Assert.Equal("1", tmpHit.GetEventAction());
			Assert.True(EngineHost.QuitRequested);

			Assert.Equal(4321, (int)this.Boot().GetPlayerData().coins);
		}
		#endregion
	}
}
