/*
 * Scene singleton for the main menu. Awake asserts the serialized references and finds the event
 * controller. Init sets up the level map config before anything else, reloads online settings,
 * runs the base init and then initialises the map manager, multiplayer menu, seasonal graphics and
 * day-3 bonus. It also logs the first menu load time once per app run. Start resets the time
 * scale, initialises the shop and event manager, opens a menu based on where the player came from,
 * plays menu sounds and lays out the base buttons.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Main menu controller.
    /// </summary>
    [CSingletonAttribute(false)]
    public class CMainMenuController : CSingleton<CMainMenuController>
    {
        /// <summary>
        /// Start calls Init on this, but Awake does not assert it.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinné. Event manager.")]
        public CEventManager eventManager = null;

        /// <summary>
        /// Menu manager.
        /// </summary>
        [SerializeField]
        [Tooltip("")]
        public CMainMenuManager menuManager = null;

        /// <summary>
        /// Hint manager.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinné. Hint manager.")]
        public CHintManager hintManager = null;

        /// <summary>
        /// Podlozka tmaveni pri pohledu dopredu.
        /// </summary>
        [System.NonSerialized]
        public CUIEffectsManager effectsManager = null;

        /// <summary>
        /// Controller gun selectu.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        public CGunSelectController gunSelectController = null;

        /// <summary>
        /// Asserted in Awake; nothing else is done with it here.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        public CUIBuyMenu buyMenuController = null;

        /// <summary>
        /// Start calls Init on this.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        public CShopMenu shopMenuController = null;

        /// <summary>
        /// Menu Select map.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        public CLevelSelectMapManager levelSelectMapManager = null;

        /// <summary>
        /// Config Current map.
        /// </summary>
        [System.NonSerialized]
        public CLevelSelectMapConfig levelSelectMapConfig = null;

        /// <summary>
        /// Init calls Init on this after the base init.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        public CMultiplayerMenuController multiplayerMenuController = null;

        /// <summary>
        /// Moved to (0, 80, 0) when the day-3 bonus is hidden.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        private RectTransform menuButtons = null;

        /// <summary>
        /// Its Y is set to 195 when the day-3 bonus is shown.
        /// </summary>
        [SerializeField]
        private RectTransform versionInfo = null;

        #region Buttons
        /// <summary>
        /// Active only on standalone platforms.
        /// </summary>
        [SerializeField]
        [Tooltip("Povinne.")]
        private GameObject exitGameButton = null;
        #endregion

        /// <summary>
        /// Event controller.
        /// </summary>
        public CEventControllerNew eventController = null;

        #region Seasons
        [SerializeField]
        [Tooltip("Povinne.")]
        public CSeasonalGraphicsMenuController menuSeasonController;

        /// <summary>
        /// Its Show flag decides the button layout in CheckBaseMenuButtons.
        /// </summary>
        [SerializeField]
        private Day3Bonus day3Bonus;
        #endregion

        protected override void Awake() {
            // base.Awake runs first, before the assertions.
            base.Awake();

            CAssert.IsAssigned(this.gunSelectController);
            CAssert.IsAssigned(this.buyMenuController);
            CAssert.IsAssigned(this.shopMenuController);
            CAssert.IsAssigned(this.levelSelectMapManager);
            CAssert.IsAssigned(this.multiplayerMenuController);
            CAssert.IsAssigned(menuButtons);
            CAssert.IsAssigned(versionInfo);
            CAssert.IsAssigned(exitGameButton);
            CAssert.IsAssigned(menuSeasonController);
            CAssert.IsAssigned(day3Bonus);

            if (eventController == null)
            {
                // Falls back to a component on the same GameObject; Start repeats this check.
                eventController = GetComponent<CEventControllerNew>();
            }
        }

        protected override void Init()
        {
            // nutne nastavit hned na za Awake, aby si servis stihnul nastavit language a nenacetl defaultni
            this.levelSelectMapConfig = this.GetComponent<CLevelSelectMapConfig>();
            // Init needs the config component on this GameObject, and it runs before any other
            // sub-init below.
            CAssert.IsAssigned(this.levelSelectMapConfig);
            this.levelSelectMapConfig.Init();

            effectsManager = GetComponent<CUIEffectsManager>();

            //Samostatne nastaveni onlinesettings.
            CSingleton<CZombieKiller>.Instance.ReloadOnlineSettings();

            // The base init runs only after the map config and online settings are ready.
            base.Init();

            this.levelSelectMapManager.InitializeMapManager();

            multiplayerMenuController.Init();

            // log the first MainMenu load time only on app opening (not after each returning from map)
            if (!CSingleton<CGoogleAnalyticsZK>.Instance.mainMenuTimingLogged)
            {
                // The flag is set before the hasPlayed check, so a skipped log is never retried in
                // this run.
                CSingleton<CGoogleAnalyticsZK>.Instance.mainMenuTimingLogged = true;
                if (CSingleton<CZombieKiller>.Instance.hasPlayed)
                { 
                    CSingleton<CGoogleAnalyticsZK>.Instance.LogTiming(CGoogleAnalyticsZK.ETiminngName.MainMenu, "FirstLoad", CSingleton<CZombieKiller>.Instance.loadStopwatch.GetTime());
                }
            }

            menuSeasonController.Init();

            day3Bonus.Init();
        }

        private void CheckBaseMenuButtons() {

            // Either the buttons move or the version label moves; the two are never adjusted
            // together.
            if (!day3Bonus.Show) {
                this.menuButtons.localPosition = new Vector3(0, 80, 0);
            }
            else {
                versionInfo.localPosition = new Vector3(versionInfo.localPosition.x, 195, versionInfo.localPosition.z);
            }

            this.exitGameButton.SetActive(CSolvoTix.Platform.IsStandalone());
        }

        public void Start()
        {
            // Time.timeScale carries over between scene loads, so it is reset to 1 here.
            Time.timeScale = 1;

            if (eventController == null)
            {
                eventController = GetComponent<CEventControllerNew>();
            }

            shopMenuController.Init();

            eventManager.Init();

            // A player returning from a match gets the multiplayer or level select menu; a fresh
            // start opens the more-games menu.
            if (CSingleton<CZombieKiller>.Instance.IsComingFromGame())
            {
                if (CSingleton<CZombieKiller>.Instance.IsComingFromMultiplayerGame())
                {
                    menuManager.OpenMenu((int)EMainMenuType.MultiplayerMenu, true, false, true);
                }
                else
                {
                    menuManager.OpenMenu((int)EMainMenuType.LevelSelectMenu, true, false, true);
                }
            }
            else
            {
                menuManager.OpenMenu((int)EMainMenuType.MoreGamesMenu, true, false, true);
            }

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
            {
                // The first-pass event is sent only in single player mode.
                CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartMainMenuFirstPass();
            }

            CSingleton<CZombieKiller>.Instance.soundManager.PlayMainMenuSounds();
            
            // Button layout runs last, after the day-3 bonus was initialised in Init.
            this.CheckBaseMenuButtons();
        }
    }
}
