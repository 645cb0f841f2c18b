/*
 * Game-wide singleton that holds the inspector configs, the player's save data, and the platform,
 * ad, sound and multiplayer components attached to its own GameObject. Init first builds the
 * config wrappers and loads the save, creating a new one if nothing loads. It then checks the
 * config arrays and fetches each sibling component in turn, wrapping each failing step in its own
 * exception type. Last it starts speed-hack detection, initialises ads and sound, and schedules
 * notifications. The weapon and shop-item managers wrap playerData and are rebuilt whenever it is
 * replaced. The game saves on quit and on pause, and day-reward rows are looked up by the player's
 * level.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SolvoTix;
using SolvoTix.Mobile;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;


namespace ZombieKiller
{
	[CSingletonAttribute("Singletons/CZombieKiller")]
	public class CZombieKiller : CSingleton<CZombieKiller>
	{
		#region ScriptableObjects
		/// <summary>
		/// InitialAssignmentCheck logs, without throwing, when this array is empty or holds null
		/// entries.
		/// </summary>
		[SerializeField, Tooltip("Pov. Zde se vyplni vsechny configy na zbrane.")]
		public CConfigPlayerWeaponBase[] configPlayerWeapon;

		/// <summary>
		/// Public and assignable; the WeaponDataManager property creates one over GetPlayerData()
		/// if this is still null.
		/// </summary>
		public CPlayerWeaponDataManager weaponDataManager;

		[SerializeField, Tooltip("Pov. Zde se vyplni vsechny configy pre shop items.")]
		public CConfigShopItemBase[] configShopItems;

		public CPlayerShopItemDataManager shopItemDataManager;

		/// <summary>
		/// Only created in SaveNewGame or lazily by HintDataManager, so it can be null after
		/// loading an existing save.
		/// </summary>
		private CPlayerHintDataManager hintDataManager;

		[SerializeField, Tooltip("Pov. Zde se vyplni vsechny configy na enemáky.")]
		private CConfigEnemy[] configEnemies;

		[SerializeField, Tooltip("Pov. Zde se vyplnit vsechny configy multiplayer levely.")]
		private CConfigMultiplayerArena[] configMultiplayerArenas;

		[SerializeField, Tooltip("Pov. Zde se vyplnit vsechny configy pro cutsceny.")]
		private CConfigCutScene[] configCutScenes;

		[NonSerialized]
		public CCutScenes cutScenes;

		[NonSerialized]
		public CMultiplayerArenas multiplayerArenas;

		[NonSerialized]
		public CLevelController levelController;

		[NonSerialized]
		public CCutScenesManager cutScenesManager;

		/// <summary>
		/// Its rows are indexed by player level in GetRewardForLevel and GetRewardBonusForLevel.
		/// </summary>
		[SerializeField, Space(10), Tooltip("Pov. Tu budu ulozene data k odmenam za urcity den")]
		private CDayRewards configDayRewards;
		#endregion

		#region Items IDS, ShopItems
		/// <summary>
		/// Listed in the same order as shopItemIds, so index 0 in both refers to the first-aid
		/// item, index 1 to the grenade, and so on.
		/// </summary>
		[NonSerialized]
		public EWeaponId[] weaponIdsForShopItems = new EWeaponId[]
		{
			EWeaponId.FirstAidKit,
			EWeaponId.Grenade,
			EWeaponId.SniperSwissZFKar,
			EWeaponId.Knife
		};

		[NonSerialized]
		public EWeaponId[] weaponIdsForShopItemsMultiplayer = new EWeaponId[]
		{
			EWeaponId.FirstAidKit,
			EWeaponId.Grenade,
			EWeaponId.SniperSwissZFKar,
			EWeaponId.Knife
		};

		[NonSerialized]
		public EShopItemID[] shopItemIds = new EShopItemID[]
		{
			EShopItemID.FirstAidKid,
			EShopItemID.Grenade,
			EShopItemID.SniperAmmo,
			EShopItemID.Knife
		};

		[NonSerialized]
		public EShopItemID[] shopItemIdsMultiplayer = new EShopItemID[]
		{
			EShopItemID.FirstAidKid,
			EShopItemID.Grenade,
			EShopItemID.SniperAmmo,
			EShopItemID.Knife
		};
		#endregion

		#region Init
		public CSoundManager soundManager { get; private set; }

		public CGameSettings settings { get; private set; }

		public CGameVersion gameVersion { get; private set; }

		public CAdController adController { get; private set; }

		public CGooglePlayInAppBilling inAppBilling { get; private set; }

		public CPlayerData playerData;
		#endregion

		/// <summary>
		/// Created at field initialisation so ReloadDataGame can use it during Init.
		/// </summary>
		private CSaveLoadController saveLoadController = new CSaveLoadController();

		private bool isComingGame;

		private bool isComingFromMultiplayerGame;

		private int selectedGunInGunSelectMenu;

		public bool? LastGameResult;

		/// <summary>
		/// Kept in player prefs rather than in playerData, so SaveNewGame does not clear it; it
		/// reads false until first set.
		/// </summary>
		public bool hasPlayed
		{
			get
			{
				return CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_PLAYER_HAS_PLAYED, false);
			}
			set
			{
				CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_PLAYER_HAS_PLAYED, value);
			}
		}

		/// <summary>
		/// SaveGame reads this: no save warning is shown before the initial tutorial has been
		/// played.
		/// </summary>
		public bool playedInitialTutorial
		{
			get
			{
				return CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_PLAYED_INITIAL_TUTORIAL, false);
			}
			set
			{
				CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_PLAYED_INITIAL_TUTORIAL, value);
			}
		}

		/// <summary>
		/// While true, SaveGame suppresses the save warning. SetComingFromGame clears it.
		/// </summary>
		public bool isInGame;

		public bool firstTopDealOfferShowed;

		public bool movePanelsOnBannerFast;

		public bool waitForInterestialToShow;

		public EWeaponId[] selectedWeaponsForGame;

		public EGameModeType gameModeType = EGameModeType.SinglePlayerGameMode;

		public EMap cachedMapIdOfMultiplayer;

		/// <summary>
		/// Starts at -1 until a multiplayer level is cached.
		/// </summary>
		public int cachedLevelIDOfMultiplayer = -1;

		public int cachedMultiplayerLevelReward;

		#region Platform Services
		[NonSerialized]
		public CGooglePlayServices googlePlayServices;

		[NonSerialized]
		public CFirebaseMessaging firebaseMessaging;

		[NonSerialized]
		public CFirebaseAnalytics firebaseAnalytics;

		[NonSerialized]
		public CSteamController steamController;

		[NonSerialized]
		public CPhotonController photonController;

		[NonSerialized]
		public CMultiplayerStatistics multiplayerStatistics;
		#endregion

		#region MP
		[SerializeField]
		public CPoolManager poolManager;

		[SerializeField]
		public Transform enemyBodyPartsHolder;
		#endregion

		public CGameBalancing gameBalancing = new CGameBalancing();

		[SerializeField]
		public CLoadStopwatch loadStopwatch = new CLoadStopwatch();

		public CMapNames mapNames;

		/// <summary>
		/// Passed into CGameSettings in Init, after gameTesting.Init() has run.
		/// </summary>
		private readonly CGameTesting gameTesting = new CGameTesting();

		#region Unity Lifecycle / Init
		private void Start()
		{
		}

		protected override void Init()
		{
			// The base singleton initialisation runs before any of this object's own setup.
			base.Init();

			this.multiplayerArenas = new CMultiplayerArenas(this.configMultiplayerArenas);
			this.cutScenes = new CCutScenes(this.configCutScenes);
			this.levelController = new CLevelController();

			this.mapNames = base.gameObject.GetComponent<CMapNames>();
			CAssert.IsAssigned(this.mapNames);
			this.mapNames.Init();

			try
			{
				// The save is loaded before the weapon and shop managers are built further down,
				// because those managers wrap playerData.
				this.ReloadDataGame();
			}
			catch (Exception exception)
			{
				// The message and inner exception are kept; only the exception type changes, which
				// marks the save/load step as the one that failed.
				throw new CExceptionSaveLoad(exception.Message, exception);
			}

			this.cutScenesManager = base.gameObject.GetComponent<CCutScenesManager>();
			CAssert.IsAssigned(this.cutScenesManager);

			try 
			{
				// Array problems are only logged, so a throw here comes from the CAssert on
				// configDayRewards or from a null array.
				this.InitialAssignmentCheck();
			}
			catch (Exception exception)
			{
				throw new CExceptionInitialAssert(exception.Message, exception);
			}

			this.soundManager = base.gameObject.GetComponent<CSoundManager>();
			CAssert.IsAssigned(this.soundManager);

			try
			{
				CNotificationsUT.Inititialize();
			}
			catch (Exception exception)
			{
				throw new CExceptionNotification(exception.Message, exception);
			}

			// Must come before CGameSettings is built, since the settings receive gameTesting.
			this.gameTesting.Init();

			try
			{
				this.settings = new CGameSettings(this.gameTesting);
				this.settings.RefreshLanguage();
			}
			catch (Exception exception)
			{
				throw new CExceptionGameSettings(exception.Message, exception);
			}

			// Rebuilt over the loaded (or newly created) playerData so both managers share the
			// same data object.
			this.weaponDataManager = new CPlayerWeaponDataManager(this.playerData);
			this.shopItemDataManager = new CPlayerShopItemDataManager(this.playerData);

			// Touch input is switched on for mobile platforms, except when running inside the
			// Windows editor.
			if (CSolvoTix.Platform.IsMobile() && Application.platform != RuntimePlatform.WindowsEditor)
			{
				Debug.Log("you run on android => input = touch");
				CrossPlatformInputManager.SetPlatform(true);
			}

			try
			{
				// The response parser is set before RefreshOnlineSettings, which asks
				// CPromoManager to refresh.
				CSingleton<CPromoManager>.Instance.SetResponseParser(new CLinqPromoResponseParser());
				this.RefreshOnlineSettings(OnRefreshOnlineSettingsFinished);
			}
			catch (Exception exception)
			{
				throw new CExceptionOnlineSettings(exception.Message, exception);
			}

			try
			{
				this.adController = base.gameObject.GetComponent<CAdController>();
				CAssert.IsAssigned(this.adController);
			}
			catch (Exception exception)
			{
				throw new CExceptionAdController(exception.Message, exception);
			}

			try
			{
				this.inAppBilling = base.gameObject.GetComponent<CGooglePlayInAppBilling>();
				CAssert.IsAssigned(this.inAppBilling);
			}
			catch (Exception exception)
			{
				throw new CExceptionInAppBilling(exception.Message, exception);
			}

			try
			{
				this.firebaseMessaging = base.gameObject.GetComponent<CFirebaseMessaging>();
				CAssert.IsAssigned(this.firebaseMessaging);
			}
			catch (Exception exception)
			{
				throw new CExceptionFirebaseMessaging(exception.Message, exception);
			}

			try
			{
				this.firebaseAnalytics = base.gameObject.GetComponent<CFirebaseAnalytics>();
				CAssert.IsAssigned(this.firebaseAnalytics);
			}
			catch (Exception exception)
			{
				throw new CExceptionFirebaseAnalytics(exception.Message, exception);
			}

			try
			{
				this.googlePlayServices = base.gameObject.GetComponent<CGooglePlayServices>();
				CAssert.IsAssigned(this.googlePlayServices);
				this.googlePlayServices.Init();
			}
			catch (Exception exception)
			{
				throw new CExceptionGooglePlayServices(exception.Message, exception);
			}

			try
			{
				this.photonController = base.gameObject.GetComponent<CPhotonController>();
				CAssert.IsAssigned(this.photonController);
				this.photonController.Init();
				// Multiplayer games start from OnAllPlayersLoaded once Photon reports that every
				// player has loaded.
				this.photonController.OnAllPlayersLoaded.AddListener(OnAllPlayersLoaded);
			}
			catch (Exception exception)
			{
				throw new CExceptionPhoton(exception.Message, exception);
			}

			this.multiplayerStatistics = base.gameObject.GetComponent<CMultiplayerStatistics>();
			CAssert.IsAssigned(this.multiplayerStatistics);

			this.gameVersion = new CGameVersion();

			// When a speed hack is detected, OnSpeedHackDetected runs.
			SpeedHackDetector.StartDetection(OnSpeedHackDetected);

			// Ads are initialised only after every component lookup above has succeeded.
			this.adController.Init();

			this.soundManager.Init(this);
			// The saved master volume is applied before paused sounds resume.
			this.soundManager.MasterVolume = this.settings.MasterVolume;
			this.soundManager.ResumeAllSounds();

			// Runs last because the notification texts come from the translation singleton.
			PrepareInitialDailyNotifications();
		}

		protected override void OnApplicationQuit()
		{
			base.OnApplicationQuit();

			// The sound volume is reset to its default before the final save.
			this.soundManager.SetDefaultVolume();
			this.SaveGame();
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			// Saves only when the app goes into pause (true), not when it resumes.
			if (pauseStatus)
			{
				this.SaveGame();
				CSingleton<CGoogleAnalyticsZK>.Instance.LogOnPauseHit();
			}
		}
		#endregion

		#region Save Load
		public void SaveNewGame()
		{
			// A fresh save starts with the configured coins and glory. day3BonusData holds four
			// integer zeros followed by false.
			this.playerData = new CPlayerData
			{
				coins = CScriptableSingleton<CConfigGame>.Instance.GetStartCoins(),
				glory = CScriptableSingleton<CConfigGame>.Instance.GetStartGlory(),
				gameTestingDimension = this.gameTesting.GetGameRandomTestingDimension(),
				day3BonusData = new object[]{0,0,0,0,false}
			};

			// Each manager is rebuilt over the new playerData before ResetGame, so the reset
			// writes into the object that is then saved.
			this.weaponDataManager = new CPlayerWeaponDataManager(this.playerData);
			this.weaponDataManager.ResetGame();

			this.shopItemDataManager = new CPlayerShopItemDataManager(this.playerData);
			this.shopItemDataManager.ResetGame();

			this.hintDataManager = new CPlayerHintDataManager();
			this.hintDataManager.ResetData();

			// Persists immediately, so a missing save file is replaced on first launch.
			this.SaveGame();
		}

		private bool hasShownWarning;

		public void SaveGame()
		{
			string errorMessage;
			bool saved = this.saveLoadController.SaveData(this.playerData, out errorMessage, null);
			// A save that reports success but returns a non-empty message is also treated as a
			// failure.
			if (!saved || errorMessage.Length > 0)
			{
			    // The warning appears at most once per stretch of menu time: hasShownWarning is
			    // only cleared by SetComingFromGame(true).
			    if (!hasShownWarning && !isInGame && playedInitialTutorial)
			    {
			        Debug.LogError(errorMessage);
			        ShowSaveWarning(errorMessage);
			    }
			}
        }
		private void ShowSaveWarning(string pMessage)
		{
			CSingleton<CMainMenuController>.Instance.hintManager.CalculateHintCollision();

            // When the dialog would collide with a hint or promo, it returns before setting
            // hasShownWarning, so the next failed save tries again.
            if (CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive ||
                CSingleton<CMainMenuController>.Instance.hintManager.canHintCollideWithPromo)
            {
				Debug.Log("Dont show ShowSaveWarning. hint might collide.");
				return;
            }

			// Opens the confirm dialog through the main menu's menu manager, so this needs a
			// CMainMenuController instance.
			CMenuConfirmDialogZK cMenuConfirmDialogZK = (CMenuConfirmDialogZK)CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)CMenuManagerZK.MENU.MENU_CONFIRM_DIALOG, false, true, false);
			cMenuConfirmDialogZK.InitAsInfo();
			cMenuConfirmDialogZK.InitAsInfo(pMessage, null, true);
			hasShownWarning = true;
		}

		public void SaveGame1()
		{
			string errorMessage;
			// Writes to the alternate path "/save1.dat"; both the success flag and the error
			// message are ignored.
			this.saveLoadController.SaveData(this.playerData, out errorMessage, "/save1.dat");
		}
		#endregion

		#region Rewards
		public int GetRewardForLevel(int pLevel)
		{
			// A level of -2 always gives a reward of 0.
			if (pLevel == -2)
			{
				return 0;
			}
			// With 30 rows, level 29 returns row 29's reward; level 30 logs an error and returns
			// 0.
			if (pLevel < this.configDayRewards.rows.Length)
			{
				return (int)this.configDayRewards.rows[pLevel].__Reward;
			}
			Debug.LogError("Index out of bounds.... ROW with VALUES doesnt exist in spread sheet!");
			return 0;
		}

		public int GetRewardBonusForLevel(int pLevel)
		{
			if (pLevel == -2)
			{
				return 0;
			}
			if (pLevel < this.configDayRewards.rows.Length)
			{
				return this.configDayRewards.rows[pLevel].__Bonus;
			}
			Debug.LogError("Index out of bounds.... ROW with VALUES doesnt exist in spread sheet!");
			return 0;
		}

		public int GetRewardForCurrentLevel()
		{
            if (CSolvoTix.Platform.IsStandalone())
            {
                // The product is truncated: a reward of 25 with a multiplier of 1.5 gives 37.
                return (int)(GetRewardForLevel(GetPlayerData().GetLevel()) * CScriptableSingleton<CConfigGame>.Instance.GetStandaloneCoinsMultiplier());
            }
            return GetRewardForLevel(GetPlayerData().GetLevel());
		}

		public int GetRewardBonusForCurrentLevel()
		{
			return this.GetRewardBonusForLevel(this.GetPlayerData().GetLevel());
		}
		#endregion

		#region Data

		public CPlayerData GetPlayerData()
		{
			// Creates an empty CPlayerData when none exists. It is not saved until SaveGame runs.
			if (this.playerData == null)
			{
				this.playerData = new CPlayerData();
			}

			return this.playerData;
		}

		public CPlayerWeaponDataManager WeaponDataManager
		{
			get
			{
				// Built lazily over GetPlayerData(), so it never returns null, even before Init.
				if (this.weaponDataManager == null)
				{
					this.weaponDataManager = new CPlayerWeaponDataManager(GetPlayerData());
				}
				return this.weaponDataManager;
			}
		}

		public CPlayerShopItemDataManager ShopItemDataManager
		{
			get
			{
				if (this.shopItemDataManager == null)
				{
					this.shopItemDataManager = new CPlayerShopItemDataManager(GetPlayerData());
				}
				return this.shopItemDataManager;
			}
		}

		public CPlayerHintDataManager HintDataManager
		{
			get
			{
                if (this.hintDataManager == null)
                {
                    this.hintDataManager = new CPlayerHintDataManager();
                }
                return this.hintDataManager;
			}
		}

		/// <summary>
		/// Bumps the level, then brings the survivor achievement up to the current day minus one.
		/// </summary>
		public void LevelIncrement()
		{
			this.playerData.LevelIncrement();

			int actualProgressOfAchievement = 0;
			if (googlePlayServices != null)
			{
				actualProgressOfAchievement = googlePlayServices.ActualProgressOfAchievement("SURVIVOR_ACHIEVEMENT_ID");
			}
			// Example: with day 5 after the increment, endLevel is 4. A current progress of 2
			// gives two increments of 1 each, raising progress to 4.
			int endLevel = this.playerData.GetDay()-1;
			// A reported progress of -1 skips the update, as does progress already at or above
			// endLevel.
			if(actualProgressOfAchievement != -1 && actualProgressOfAchievement < endLevel)
			{
				int pushProgress = endLevel - actualProgressOfAchievement;
				for(int i = 0; i < pushProgress; i++)
					IncrementSurvivorAchievement();
			}
		}

		void IncrementSurvivorAchievement()
		{
			this.googlePlayServices.IncrementAchievement("SURVIVOR_ACHIEVEMENT_ID",1);
		}

		public void LevelDecrement()
		{
			this.playerData.LevelDecrement();
		}

		public void SetCoins(int pCoins)
		{
			this.playerData.coins = pCoins;
		}

		public void AddCoins(int pCoins)
		{
			this.playerData.coins += pCoins;
		}

		public void SetGlory(int pGlory)
		{
			this.playerData.glory = pGlory;
		}

		public void AddGlory(int pGlory)
		{
			this.playerData.glory += pGlory;
			// Glory is clamped at zero: 10 glory plus -15 gives 0, not -5.
			this.playerData.glory = Mathf.Max(0, this.playerData.glory);
		}

		public ObscuredInt GetCoins()
		{
			return this.playerData.coins;
		}

		public ObscuredInt GetGlory()
		{
            // A debug config glory of 0 or more overrides the saved value; a negative value means
            // the saved glory is used.
            if (CScriptableSingleton<CConfigDebug>.Instance.glory >= 0)
            {
				return CScriptableSingleton<CConfigDebug>.Instance.glory;
            }
			return this.playerData.glory;
		}
		#endregion

		#region Methody

		public bool IsComingFromGame()
		{
			return this.isComingGame;
		}

		public void SetComingFromGame(bool pComingFromGame)
		{
			this.isComingGame = pComingFromGame;
			// Leaving or entering the menu from a game always clears isInGame.
			this.isInGame = false;

            if (pComingFromGame)
            {
				// Returning from a game lets SaveGame show its warning again.
				hasShownWarning = false;
            }
		}

		public bool IsComingFromMultiplayerGame()
		{
			return this.isComingFromMultiplayerGame;
		}

		public void SetComingFromMultiplayerGame(bool pComingFromMultiplayerGame)
		{
			this.isComingFromMultiplayerGame = pComingFromMultiplayerGame;
		}

		public void SetLastGunInGunSelectMenu(int pNumGun)
		{
			this.selectedGunInGunSelectMenu = pNumGun;
		}

		public void OnOpenGunSelectFromMenu()
		{
			// Allows the ad controller to show the banner on update while gun select is open.
			this.adController.canShowBannerOnUpdate = true;
			CSingleton<CMainMenuController>.Instance.effectsManager.menuRateUsHeroShooting.StopAnimatedUIEffect();
			this.adController.ShowBanner(false, false);

            if (this.gameModeType == EGameModeType.SinglePlayerGameMode)
            {
                CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartLevelSelectFirstPass();
            }
		}

		public void OnCloseGunSelectToMenu()
		{
			this.adController.canShowBannerOnUpdate = false;
			// Restarts the rate-us animation after 0.65 seconds. The Instantiated check skips it
			// if the main menu is gone by then.
			this.Timer(delegate()
			{
				if (CSingleton<CMainMenuController>.Instantiated)
				{
					CSingleton<CMainMenuController>.Instance.effectsManager.menuRateUsHeroShooting.PlayAnimatedUIEffect();
				}
			}, 0.65f);
		}

		public void OnOpenGunSelectFromGame()
		{
			this.soundManager.StopMusicSM();
		}

		public void OnCloseGunSelectToGame()
		{
			this.adController.HideBanner();
			this.soundManager.StopMusicSM();
			this.soundManager.PlayGameSounds();
		}

		public void OnCloseGunSelectToGameWithCutscene()
		{
			this.adController.HideBanner();
			this.soundManager.StopMusicSM();
		}

		public void OnOpenGameFromGunSelect()
		{
            if (this.adController.IsBannerVisible())
            {
				this.adController.HideBanner();
			}
		}

		public int GetLastGunInGunSelectMenu()
		{
			return this.selectedGunInGunSelectMenu;
		}
		#endregion

		public void ReloadDataGame()
		{
			// A null result, such as when no save exists, creates and saves a new game; otherwise
			// the loaded data replaces playerData.
			CPlayerData cplayerData = this.saveLoadController.LoadData(null);
			if (cplayerData == null)
			{
				this.SaveNewGame();
			}
			else
			{
				this.playerData = cplayerData;
			}
			if (cplayerData != null)
			{
				Debug.Log("You have " + cplayerData.glory + " glory!");
			}
		}

		public CConfigEnemy GetEnemyConfig(EEnemyType pEnemyType)
		{
			// Linear search that returns the first config whose enemyType matches; it logs and
			// returns null when none matches.
			for (int i = 0; i < this.configEnemies.Length; i++)
			{
				CConfigEnemy cconfigEnemy = this.configEnemies[i];
				if (cconfigEnemy.enemyType == pEnemyType)
				{
					return cconfigEnemy;
				}
			}
			Debug.LogError("ERROR: CConfigEnemy " + pEnemyType + " not found!");
			return null;
		}

		public void ReloadOnlineSettings()
		{
			this.settings.ReloadOnlineSettings();
		}

		private void RefreshOnlineSettings(Action onFinishedAction = null)
		{
			// Online settings are reloaded only after the promo info refresh completes; the
			// optional callback runs after that.
			CSingleton<CPromoManager>.Instance.RefreshInfo(delegate()
			{
				this.settings.ReloadOnlineSettings();
				if (onFinishedAction != null)
				{
					onFinishedAction();
				}
			}
			);
		}

		private void OnRefreshOnlineSettingsFinished()
		{
		}

		private void PrepareInitialDailyNotifications()
		{
			// IDs are 1024, 1048 and 1072. Delays are 1440, 2880 and 4320 minutes, which is 24, 48
			// and 72 hours from now.
			int hoursInDay = 24;
			int firstDayNotificationID = hoursInDay + 1000;
			int secondDayNotificationID = hoursInDay * 2 + 1000;
			int thirdDayNotificationID = hoursInDay * 3 + 1000;

			// Hiding the same IDs first means each launch reschedules the three reminders from the
			// current time instead of adding copies.
			CNotificationsUT.HideNotificationWithId(firstDayNotificationID);
			CNotificationsUT.HideNotificationWithId(secondDayNotificationID);
			CNotificationsUT.HideNotificationWithId(thirdDayNotificationID);

			CNotificationsUT.SetNotificationInMinutes(hoursInDay * 60, firstDayNotificationID, CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallHeader"), CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallDesc"), "custom_notification", null);
			CNotificationsUT.SetNotificationInMinutes(hoursInDay * 2 * 60, secondDayNotificationID, CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallHeader"), CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallDesc"), "custom_notification", null);
			CNotificationsUT.SetNotificationInMinutes(hoursInDay * 3 * 60, thirdDayNotificationID, CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallHeader"), CSingleton<CTranslation>.Instance.GetText("Notifications.DailyCallDesc"), "custom_notification", null);
		}

		private void InitialAssignmentCheck()
		{
			CheckNullAndSizeOfArray(this.configPlayerWeapon, "configPlayerWeapon");
			CheckNullAndSizeOfArray(this.configEnemies, "configEnemies");
			CheckNullAndSizeOfArray(this.configShopItems, "configShopItems");
			CheckNullAndSizeOfArray(this.configMultiplayerArenas, "configMultiplayerArenas");
			CheckNullAndSizeOfArray(this.configCutScenes, "configCutScenes");
			CAssert.IsAssigned(this.configDayRewards);
		}

		private static void CheckNullAndSizeOfArray(IList<ScriptableObject> array, string nameOfArray)
		{
			// An empty array logs once and returns. Each null entry logs separately. A null array
			// throws, which Init wraps as CExceptionInitialAssert.
			if (array.Count == 0)
			{
				CDebug.LogError("CZombieKiller -> InitialAssignmentCheck() -> " + nameOfArray + " size is 0");
				return;
			}
			for (int i = 0; i < array.Count; i++)
			{
				if (array[i] == null)
				{
					CDebug.LogError("CZombieKiller -> InitialAssignmentCheck() -> " + nameOfArray + " have null(missing!!!) refference in array");
				}
			}
		}

		private void OnAllPlayersLoaded()
		{		
			// Acts only in multiplayer mode and only when a CGameController exists in the loaded
			// scene.
			if (this.gameModeType == EGameModeType.MultiplayerGameMode && !CSingleton<CGameController>.IsNull)
			{
				Debug.Log("OnAllPlayersLoaded");
				ELevelType typeOfLevel = this.multiplayerArenas.GetLevelType();
				CSingleton<CGameController>.Instance.hud.levelWelcome.SetTypeOfLevel(typeOfLevel, -1);
				
				// The Photon master starts enemy waves; other clients use the client start path.
				if(this.photonController.IsMaster)
					CSingleton<CGameController>.Instance.enemyWaveController.OnStartGame();
				else
					CSingleton<CGameController>.Instance.enemyWaveController.OnStartGameMultiplayerClient();
			}
        }

		private void OnSpeedHackDetected()
		{
			// Sends an analytics event, then exits the application.
			CSingleton<CGoogleAnalyticsZK>.Instance.SendLogEvent(new EventHitBuilder().SetEventCategory("Picasso").SetEventAction("1"));
			CSolvoTix.ExitApp();
		}
	}
}
