/*
 * Swipe mini game: the player must make a set number of accepted swipes over a circle.
 * InitializeMiniGame turns the player toward the enemy, scales the time limit and swipe count by
 * the number of games already played, and builds a CSwipeController around the circle. The game
 * starts after the turn delay. Update polls mouse input on standalone and editor and touch input
 * on Android. Each accepted swipe lowers the remaining count and the progress bar, and reaching
 * zero ends the game as a win.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CMiniGameSwipeController : CMiniGameControllerBase
    {
        /// <summary>
        /// Swipes recorded within the first half second of GetTimePassed are ignored.
        /// </summary>
        private const float MIN_TIME_TO_RECORD_SWIPE = 0.5f;
        
        [SerializeField] private RectTransform swipeIndicator;

        private int swipesNeeded;
        /// <summary>
        /// ResetGame sets this back to swipesNeeded.
        /// </summary>
        private int swipesRemaining = 1;

        private CSwipeController swipeController;
        
        [SerializeField] private RectTransform circle;

        [SerializeField] private RectTransform swipeStart;

        [SerializeField] private RectTransform swipeEnd;

        [SerializeField] private RectTransform track;

        public override void Update()
        {
            base.Update();

            if (!isActive || CSingleton<CGameController>.Instance.isGamePaused) return;

            if (CSolvoTix.Platform.IsStandalone() || CSolvoTix.Platform.IsEditor())
            {
                if (swipeController != null && swipeController.RegisterSwipe(editor: true))
                {
                    RecordSwipe();
                }
            }
            else if (CSolvoTix.Platform.IsAndroid())
            {
                if (swipeController != null && swipeController.RegisterSwipe(editor: false))
                {
                    RecordSwipe();
                }
            }
        }

        public override void InitializeMiniGame(CEnemyBase pEnemy, CConfigMiniGameBase miniGameConfig)
        {
            CConfigSwipeMiniGame configSwipeMiniGame = (CConfigSwipeMiniGame) miniGameConfig;

            // Setup goes on only while the inherited gameResult flag is true.
            if (!gameResult)
            {
                return;
            }
            
            
            float delay = CSingleton<CGameController>.Instance.playerController.LookAt(pEnemy.transform.position, 0.5f);

            enemy          = pEnemy;
            // Example: timeToComplete 5, increment 1 and gameCount 2 give 7 seconds. gameCount
            // rises after these lines, so the first game uses the base values.
            timeToComplete = configSwipeMiniGame.timeToComplete + (gameCount * configSwipeMiniGame.timeToCompleteIncrement);
            // Example: swipesNeeded 3 with increment 2 on the third game (gameCount 2) gives 7
            // swipes.
            swipesNeeded   = configSwipeMiniGame.swipesNeeded + (gameCount * configSwipeMiniGame.swipesNeededIncrement);
            pushBackForce  = configSwipeMiniGame.pushBackForce;
            
            swipeIndicator.gameObject.SetActive(false);
            gameCount++;
            // The distance from bound to the circle's centre is the radius that the swipe
            // controller uses for its area and its minimum swipe length.
            swipeController = new CSwipeController(Vector2.Distance(this.bound.position, circle.position), swipeIndicator, progressBar, circle,
                swipeStart, swipeEnd, track);
            
            this.Timer( DelayedStart, delay );
        }

        protected override void WinGame()
        {
            // With the debug dontEndGame flag set, base.WinGame is not called, so the game keeps
            // running.
            if (CScriptableSingleton<CConfigDebug>.Instance.dontEndGame)
            {
                Debug.Log("dontEndGame is on");
                return;
            }
            base.WinGame();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MiniGameSwipePush);
        }

        protected override void ResetGame()
        {
            base.ResetGame();
            swipesRemaining = swipesNeeded;
        }

        private void RecordSwipe()
        {
            if (GetTimePassed() < MIN_TIME_TO_RECORD_SWIPE)
            {
                Debug.Log("cant swipe so soon");
                return;
            }
            
            
            swipesRemaining--;

            // Example: 4 swipes needed and 3 left gives 75, and the bar falls toward 0.
            float percent = (swipesRemaining * 100f / swipesNeeded);
            progressBar.UpdateProgressBar(percent);

            swipeController.DisplaySwipeTrack();
            hintHand.gameObject.SetActive(false);

            // The debug dontShowCutScenes flag wins on the first accepted swipe.
            if (percent <= 0 || CScriptableSingleton<CConfigDebug>.Instance.dontShowCutScenes)
            {
                if (CScriptableSingleton<CConfigDebug>.Instance.dontShowCutScenes)
                {
                    Debug.Log("Win on 1 swipe is active!");
                }
                EndGame(true);
            }
        }
    }
}
