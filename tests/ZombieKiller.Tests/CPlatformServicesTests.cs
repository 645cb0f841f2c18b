using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.Detectors;
using Firebase.Analytics;
using Firebase.Messaging;
using GooglePlayGames;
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
	/// <summary>Platform services: sign-in and achievements, analytics, push messaging, online settings, cross-promotion, cloud storage and the speed-hack detector.</summary>
	public class CPlatformServicesTests : CSceneTestBase
	{
		private readonly List<string> logs = new List<string>();

		protected override void OnLog(string pCondition, string pStackTrace, LogType pType)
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
			CMainMenuScene tmpScene = OpenMenu();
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

		#region Main menu
		/// <summary>The main menu after its first frame.</summary>
		private static CMainMenuScene OpenMenu()
		{
			CMainMenuScene tmpScene = BuildMenu();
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
			CGameController tmpController = EnterLevel(tmpGame, tmpLevel);
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			KillEveryEnemy(tmpGame, tmpController);
			Continue(tmpController);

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
			CMainMenuScene tmpScene = OpenMenu();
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
			CGameController tmpController = EnterLevel(tmpGame, 0);
			KillEveryEnemy(tmpGame, tmpController);
			Continue(tmpController);

			tmpController = EnterLevel(tmpGame, 0);
			KillEveryEnemy(tmpGame, tmpController);
			Continue(tmpController);

			List<EventHitBuilder> tmpEvents = Events(Tracker(), 0);
			Assert.Single(tmpEvents, e => e.GetEventCategory() == "FirstPass" && e.GetEventAction() == "Win Day 1");
			Assert.Single(tmpEvents, e => e.GetEventCategory() == "GB_DayRepeat" && e.GetEventAction() == "win");
			Assert.Equal(1, CPlayerPrefsX.GetInt("Win Day"));
		}

		[Fact]
		public void LosingADaySendsTheGameplaySummary()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterLevel(tmpGame, 0);
			CGAAnalyzeGameplay tmpAnalyzer = tmpController.playerController.gameplayAnalyzer;
			tmpAnalyzer.StartTracking();
			tmpAnalyzer.Shots = 12;
			tmpAnalyzer.SuccesfullShots = 5;
			tmpAnalyzer.Reloads = 2;
			GoogleAnalyticsV4 tmpTracker = Tracker();
			int tmpHits = tmpTracker.Hits.Count;

			LoseDay(tmpController);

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
			CGameController tmpController = EnterLevel(tmpGame, 0);

			Kill(tmpGame, Enemies(tmpController, 1)[0]);

			Assert.True(PlayGamesPlatform.Instance.GetAchievement("<ACHIEVEMENT_FIRST_KILL_ID>").IsUnlocked);
			Assert.Equal(1, tmpController.playerController.gameplayAnalyzer.EnemiesKilled);
			Assert.Equal(tmpBonusKills, Steps("<ACHIEVEMENT_BONUS_KILLS_ID>"));
		}

		[Fact]
		public void KillInABonusRoundCountsForTheBonusKillsAchievement()
		{
			CZombieKiller tmpGame = this.Boot();
			int tmpBonusKills = Steps("<ACHIEVEMENT_BONUS_KILLS_ID>");
			int tmpLevel = 20; // day 21's bonus round (day 11's follows a cut scene)
			tmpGame.GetPlayerData().level = tmpLevel;
			CGameController tmpController = EnterLevel(tmpGame, tmpLevel);

			foreach (CEnemyBase tmpEnemy in Enemies(tmpController, 2))
			{
				Kill(tmpGame, tmpEnemy);
			}

			Assert.Equal(tmpBonusKills + 2, Steps("<ACHIEVEMENT_BONUS_KILLS_ID>"));
		}

		[Fact]
		public void GameOlderThanTheMinimalVersionLeavesTheLevelToTheLoadingScene()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalVersion\":\"1.0.1\"}");
			CGameController tmpController = EnterLevel(tmpGame, 0);
			List<string> tmpScenes = ScenesLoaded();

			tmpController.QuitGame();
			EngineHost.Run(10);

			Assert.Equal(new[] { CConfigGame.Instance.loadingSceneName, CConfigGame.Instance.mainMenuSceneName }, tmpScenes);
		}

		[Fact]
		public void ActualGameLeavesTheLevelToTheMainMenu()
		{
			CZombieKiller tmpGame = this.BootWithCachedSettings("{\"minimalVersion\":\"1.0\"}");
			CGameController tmpController = EnterLevel(tmpGame, 0);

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
