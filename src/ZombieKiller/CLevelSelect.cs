/*
 * Builds the scrolling level map. CLevel captures, for each level number, its map position, type,
 * boss and the player's progress at construction time. CLevelSelect sets up the views with a click
 * action and places the player marker above the player's level. It also moves the background
 * layers with the scroll and sizes the content from the map config.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CLevel : CScrollLevel
    {
        public CLevel(int number)
            : base(CSingleton<CMainMenuController>.Instance.levelSelectMapConfig.GetPositionOfPointInContent(number))
        {
            Number = number;
            LevelType = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(number).levelType;
            BossType = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(number).bossType;
            // The progress flags compare against the player's level: at level 5, levels 0 to 4 are
            // finished, levels 0 to 5 are unlocked, and level 5 is the last unlocked.
            LevelFinished = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() > number;
            // The final level index also counts as the player's position, whatever the saved map
            // level is.
            IsPlayer = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel() == number ||
                       number == CSingleton<CZombieKiller>.Instance.levelController.GetLevelsCount() - 1;
            IsUnlocked = number <= CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel();
            IsLastUnlocked = number == CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel();
        }

        public int Number { get; private set; }
        public ELevelType LevelType { get; private set; }
        public EEnemyType BossType { get; private set; }

        public bool LevelFinished { get; private set; }
        public bool IsUnlocked { get; set; }
        public bool IsLastUnlocked { get; set; }

        public bool IsPlayer { get; set; }
    }

    public class CLevelSelect : CScrollLevelSelect<CLevel, CLevelView>
    {
        [Header("Level Select")] [Space(10)] public CLevelSelectMapManager levelSelectMapManager;

        [SerializeField] private Image playerImage;

        private UnityAction<CLevel> OnClickAction;

        private void Awake()
        {
            CAssert.IsAssigned(levelSelectMapManager);
            CAssert.IsAssigned(playerImage);
        }

        public void Setup(List<CLevel> pLevels, int pStartingLevelIndex, UnityAction<CLevel> OnClickAction)
        {
            Setup(pLevels, pStartingLevelIndex);
            this.OnClickAction = OnClickAction;
            levelSelectMapManager.InitialMoveBackgroundsByValue(scrollViewContent.localPosition.x);

            // Views already created get the action here, because any view created earlier received
            // whatever value OnClickAction had before this assignment.
            for (int i = 0; i < levelViews.Count; i++)
            {
                levelViews[i].Init(this.OnClickAction);
            }
        }

        private void Start()
        {
            // The marker goes to the first level in the list flagged IsPlayer, 80 units above its
            // view position.
            for (int i = 0; i < levels.Count; i++)
            {
                if (levels[i].IsPlayer)
                {
                    playerImage.rectTransform.localPosition = levels[i].ViewPosition + new Vector2(0f, 80f);
                    playerImage.enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Marks the level, moves the marker, saves the level as the map level and refreshes the
        /// start button icon; other levels keep their IsPlayer flag.
        /// </summary>
        public void MovePlayerToPosition(CLevel pLevel)
        {
            pLevel.IsPlayer = true;

            playerImage.rectTransform.localPosition = pLevel.ViewPosition + new Vector2(0f, 80f);
            playerImage.enabled = true;
            CSingleton<CZombieKiller>.Instance.GetPlayerData().SetMapLevel(pLevel.Number);
            CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.panelBelowController.RefreshStartButtonIcon();
        }

        protected override CLevelView InstantiateLevelView()
        {
            var levelView = base.InstantiateLevelView();
            if (levelView != null)
            {
                levelView.Init(OnClickAction);
            }

            return levelView;
        }

        protected override float ViewportPadding
        {
            get { return 400f; }
        }

        protected override float ScrollViewContentWidth
        {
            get
            {
                // The width is the first-to-last map distance scaled by the share of configured
                // levels in use, plus 400 padding and the between-cycles distance. Example: a
                // distance of 10000 with 30 of 60 levels gives 5000, plus 400, plus the cycles
                // term.
                return CSingleton<CMainMenuController>.Instance.levelSelectMapConfig.GetDistanceFirstLast() *
                       ((float) levels.Count / CSingleton<CMainMenuController>.Instance.levelSelectMapConfig
                           .GetLevelsCount()) +
                       400f + CSingleton<CMainMenuController>.Instance.levelSelectMapConfig.GetBetweenCyclesDistance(
                           levels.Count);
            }
        }

        protected override void OnScroll(
            Vector3 scrollDelta)
        {
            levelSelectMapManager.MoveBackgroundsByValue(scrollDelta.x);

            // Setting the marker as last sibling makes it draw above the other views.
            playerImage.rectTransform.SetAsLastSibling();
        }
    }
}
