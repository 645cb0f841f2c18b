/*
 * Runs the tutorial version of the bonus round. The welcome animation starts tutorial music, turns
 * off the display timeout and shows a cutscene black screen, and SwitchBackToPlayerCamera undoes
 * all of that once. In the tutorial game mode the return to the player camera waits behind a fade,
 * and on standalone platforms a TutorialFinish menu then opens and the game pauses.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CTutorialRoundController : CBonusRoundController
    {
        /// <summary>
        /// True from PlayWelcomeAnimation until SwitchBackToPlayerCamera runs; other code reads it
        /// through IsTutorialCutsceneRunning.
        /// </summary>
        private bool tutorialCutsceneRunning = false;
        /// <summary>
        /// Set on the first switch-back and never cleared, so every later call on this instance
        /// returns at once.
        /// </summary>
        private bool lockTutorialSwitchBack = false;

        public override void PlayWelcomeAnimation(bool pAllowSkipIntro = true)
        {
            Debug.Log("PLAY");
            tutorialCutsceneRunning = true;
            CSingleton<CZombieKiller>.Instance.soundManager.StartTutorialMusicWithTween();
            CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(false);
            CSingleton<CGameController>.Instance.hud.EnableCutsceneBlackScreen(true);
            CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartCutsceneTutorialChurchFirstPass();

            // Intro skipping is always turned off here, whatever the caller passed in.
            base.PlayWelcomeAnimation(false);
        }

        protected override void SetCameraController()
        {
            // Attaching the tutorial camera controller makes its animation hook call back into
            // this controller.
            cameraController = playerCamera.gameObject.AddComponent<CTutorialRoundCameraController>();
        }

        public override void SwitchBackToPlayerCamera()
        {
            if (!lockTutorialSwitchBack)
                lockTutorialSwitchBack = true;
            else
                return;

            CSingleton<CZombieKiller>.Instance.soundManager.StopTutorialMusicWithTween();
            CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartTutorialGameChurchFirstPass();
            CSingleton<CGameController>.Instance.hud.EnableCutsceneBlackScreen(false);
            CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(true);
            tutorialCutsceneRunning = false;

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                // In tutorial mode the fade starts at 0 s, the base switch-back runs at 1.5 s, and
                // on standalone platforms the finish menu opens and the game pauses at 3 s.
                CSingleton<CGameController>.Instance.playerController.ScreenFade(false, 1.5f, true);

                this.Timer(() =>
                {
                    base.SwitchBackToPlayerCamera();

                    if (CSolvoTix.Platform.IsStandalone())
                    {
                        this.Timer(() =>
                        {
                            CSingleton<CGameController>.Instance.menuManager.OpenMenu(EGameMenus.TutorialFinish, false, true, false);
                            CSingleton<CGameController>.Instance.SetPauseGame(true);
                        }, 1.5f, true);
                    }
                }, 1.5f, true);
            }
            else
            {
                base.SwitchBackToPlayerCamera();
            }

        }

        public bool IsTutorialCutsceneRunning()
        {
            return tutorialCutsceneRunning;
        }
    }
}
