/*
 * Plays the boss spider cutscene. StartSpiderScene hides the HUD and touch input and brings the
 * black screen up, the black screen's callback StartAnimation plays the sound and sets the player
 * animator's "spider" flag, and a timer based on the clip length calls EndSpiderScene to give
 * control back. The three methods share no fields; they are chained only through that callback and
 * the timers.
 */
using SolvoTix;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CSpiderRoundController : MonoBehaviour
    {
        [SerializeField]
        private Animator playerHeadAnimator;
        [SerializeField]
        public AnimationClip spiderAnimation;

        public void StartSpiderScene()
        {
            Debug.Log("spider");
            CSingleton<CGameController>.Instance.playerController.SetBlackScreenAlpha(1f, 1f, new Action(StartAnimation));
            CSingleton<CGameController>.Instance.playerController.ActivateThrowableWeaponAim(false);
            CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ResetSliderToDefault();
            CSingleton<CGameController>.Instance.playerController.EnableTouchController(false);
            CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible(false, 0f);
            CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart(true);

            // The end timer starts now, before the black screen has finished, so one second is
            // added to the clip length; an 8 s clip ends the scene 9 s after this call.
            float lTimer = spiderAnimation.length + 1f;
            this.Timer(EndSpiderScene, lTimer, true);
        }

        private void StartAnimation()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.BossSpiderCutscene, false);
            // The rotation is reset while the screen is still black, so the cutscene starts from a
            // known view.
            CSingleton<CGameController>.Instance.fpsTouchController.ResetPlayerRotation();
            CSingleton<CGameController>.Instance.playerController.SetBlackScreenAlpha(0f, 1f, null);
            CPlayerAnimator lAnimator = CSingleton<CGameController>.Instance.playerController.playerAnimator;
            lAnimator.EnableAnimator(true);
            lAnimator.SetBool("spider", true);

            // The flag is cleared one second later, so it is set only for that second and each run
            // of the scene starts again from false.
            this.Timer(() =>
            {
                lAnimator.SetBool("spider", false);
            }, 1f, true);
        }

        private void EndSpiderScene()
        {
            // Reverses the setup done in StartSpiderScene, then also hides the boss welcome panel
            // and starts the fight music.
            CSingleton<CGameController>.Instance.playerController.EnableTouchController(true);
            CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible(true, 0f);
            CSingleton<CGameController>.Instance.hud.levelWelcome.bossWelcome.SetActive(false);
            CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart(false);
            CSingleton<CZombieKiller>.Instance.soundManager.StartFightMusicWithTween();
            CSingleton<CGameController>.Instance.playerController.ActivateThrowableWeaponAim(true);
        }
    }
}
