/*
 * Drives a second tutorial character's Animator, gun, axe props and shots. It does this through
 * private handlers that no code here calls, so they are reached by name, for example from
 * animation events. Discrete actions set Animator parameters directly. Head and body aim floats
 * are eased with LeanTween value tweens whose callbacks write the Animator on each update. Shots
 * go through CTutorialShooting. The handlers mirror CBorisAnimationController but use different
 * values: a shorter Shoot_b pulse, a faster run, 0.3 s tween stages, and triggers instead of bools
 * for the scripted actions.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    [SkipRename]
    public class CSergejAnimationController : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        /// <summary>
        /// Every parameter read and write in this class targets this Animator, so its controller
        /// must define each name used below.
        /// </summary>
        [SerializeField] private Animator sergejAnimator;
        [SerializeField] private CTutorialShooting tutorialShooting;
        [SerializeField] private GameObject ak47;
        [SerializeField] private GameObject axeHand;
        [SerializeField] private GameObject axeBack;
        public CAudioHandle audioHandle;

        /// <summary>
        /// WeaponType_int begins at 7, the same value animation_StartAiming writes.
        /// animation_StopAiming and animation_Salute set it to 0.
        /// </summary>
        void Start()
        {
            sergejAnimator.SetInteger("WeaponType_int", 7);
            audioHandle = new CAudioHandle(this.gameObject);
        }

        [SkipRename]
        private void HideSergejAK47()
        {
            ak47.SetActive(false);
        }

        [SkipRename]
        private void ShowSergejAK47()
        {
            ak47.SetActive(true);
        }

        /// <summary>
        /// The axe on the back and the axe in the hand are separate objects, and nothing keeps just
        /// one visible. Moving the axe to the hand needs both HideSergejAxeBack and
        /// ShowSergejAxeHand.
        /// </summary>
        [SkipRename]
        private void HideSergejAxeBack()
        {
            axeBack.SetActive(false);
        }

        [SkipRename]
        private void ShowSergejAxeBack()
        {
            axeBack.SetActive(true);
        }

        [SkipRename]
        private void HideSergejAxeHand()
        {
            axeHand.SetActive(false);
        }

        [SkipRename]
        private void ShowSergejAxeHand()
        {
            axeHand.SetActive(true);
        }

        [SkipRename]
        private void FireFromGunOnce()
        {
            tutorialShooting.FireOnce();
        }

        /// <summary>
        /// This raises Shoot_b, fires once, and lowers Shoot_b after 0.02 s, against 0.2 s in
        /// CBorisAnimationController. A short pulse like this gives the controller little time to
        /// see the flag set.
        /// </summary>
        [SkipRename]
        void animation_Shot()
        {
            sergejAnimator.SetBool("Shoot_b", true);
            tutorialShooting.FireOnce();
            this.Timer(() => { sergejAnimator.SetBool("Shoot_b", false); }, 0.02f);
        }

        [SkipRename]
        void animation_StartShooting()
        {
            sergejAnimator.SetBool("Shoot_b", true);
        }

        /// <summary>
        /// This also clears FullAuto_b, so one call ends both single and automatic fire.
        /// </summary>
        [SkipRename]
        void animation_StopShooting()
        {
            sergejAnimator.SetBool("Shoot_b", false);
            sergejAnimator.SetBool("FullAuto_b", false);
        }

        [SkipRename]
        void animation_StartFullAUto()
        {
            sergejAnimator.SetBool("FullAuto_b", true);
        }

        [SkipRename]
        void animation_StopFullAUto()
        {
            sergejAnimator.SetBool("FullAuto_b", false);
        }

        [SkipRename]
        void animation_StartReloading()
        {
            sergejAnimator.SetBool("Reload_b", true);
        }

        [SkipRename]
        void animation_StopReloading()
        {
            sergejAnimator.SetBool("Reload_b", false);
        }

        [SkipRename]
        void animation_StartAiming()
        {
            sergejAnimator.SetInteger("WeaponType_int", 7);
        }

        [SkipRename]
        void animation_StopAiming()
        {
            sergejAnimator.SetInteger("WeaponType_int", 0);
        }

        [SkipRename]
        void animation_StartWalking()
        {
            sergejAnimator.SetFloat("Speed_f", 0.45f);
        }

        /// <summary>
        /// Running sets Speed_f to 1 here, against 0.45 for walking and 0 to stop.
        /// </summary>
        [SkipRename]
        void animation_StartRunning()
        {
            sergejAnimator.SetFloat("Speed_f", 1f);
        }

        [SkipRename]
        void animation_StopWalking()
        {
            sergejAnimator.SetFloat("Speed_f", 0);
        }

        [SkipRename]
        void animation_Crouch()
        {
            sergejAnimator.SetBool("Crouch_b", true);
        }
        
        [SkipRename]
        void animation_StanUp()
        {
            sergejAnimator.SetBool("Crouch_b", false);
        }

        [SkipRename]
        void animation_StartJumping()
        {
            sergejAnimator.SetBool("Jump_b", true);
        }

        [SkipRename]
        void animation_StopJumping()
        {
            sergejAnimator.SetBool("Jump_b", false);
        }

        /// <summary>
        /// The head moves in two stages of 0.3 s each: from the current Head_Horizontal_f to 0,
        /// then from 0 to value2. Example: current -0.2 and value2 0.5 give 0 at 0.3 s and 0.5 at
        /// 0.6 s. Nothing here cancels an earlier tween, so overlapping calls leave two tweens
        /// writing one parameter.
        /// </summary>
        [SkipRename]
        public void animation_HeadMoveHorizontal(float value2)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, sergejAnimator.GetFloat("Head_Horizontal_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, HeadHorizontal, 0, value2, 0.3f);
            });
        }

        [SkipRename]
        public void animation_HeadMoveVertical(float value2)
        {
            LeanTween.value(this.gameObject, HeadVertical, sergejAnimator.GetFloat("Head_Vertical_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, HeadVertical, 0, value2, 0.3f);
            });
        }

        /// <summary>
        /// This three-argument overload starts from the given value, so the parameter snaps there
        /// when the tween starts writing. The two-argument overload starts from the Animator's
        /// current value.
        /// </summary>
        [SkipRename]
        void animation_HeadMoveHorizontalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, value, value2, time);
        }

        [SkipRename]
        void animation_HeadMoveHorizontalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, sergejAnimator.GetFloat("Head_Horizontal_f"), value, time);
        }

        [SkipRename]
        void animation_HeadMoveVerticalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, HeadVertical, value, value2, time);
        }

        [SkipRename]
        void animation_HeadMoveVerticalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, HeadVertical, sergejAnimator.GetFloat("Head_Vertical_f"), value, time);
        }

        /// <summary>
        /// This is the LeanTween update callback, and it writes each interpolated value straight to
        /// the Animator.
        /// </summary>
        [SkipRename]
        private void HeadHorizontal(float value)
        {
            sergejAnimator.SetFloat("Head_Horizontal_f", value);
        }

        [SkipRename]
        private void HeadVertical(float value)
        {
            sergejAnimator.SetFloat("Head_Vertical_f", value);
        }

        [SkipRename]
        private void HM_H_01_reset()
        {
            animation_HeadMoveHorizontalTween(0, 1);
        }

        [SkipRename]
        private void HM_H_01()
        {
            animation_HeadMoveHorizontalTween(-0.3f, 1);
        }

        /// <summary>
        /// Lowers Head_Vertical_f to -0.7 over 0.3 s. animation_nod_02 restarts at -0.7 and returns
        /// to 0 over 0.3 s, so calling it early snaps the value to -0.7 first.
        /// </summary>
        [SkipRename]
        private void animation_nod_01()
        {
            animation_HeadMoveVerticalTween(-0.7f, 0.3f);
        }

        [SkipRename]
        private void animation_nod_02()
        {
            animation_HeadMoveVerticalTween(-0.7f, 0, 0.3f);
        }

        [SkipRename]
        public void animation_BodyMoveHorizontal(float value2)
        {
            LeanTween.value(this.gameObject, BodyHorizontal, sergejAnimator.GetFloat("Body_Horizontal_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, BodyHorizontal, 0, value2, 0.3f);
            });
        }

        [SkipRename]
        public void animation_BodyMoveVertical(float value2)
        {
            LeanTween.value(this.gameObject, BodyVertical, sergejAnimator.GetFloat("Body_Vertical_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, BodyVertical, 0, value2, 0.3f);
            });
        }

        [SkipRename]
        void animation_BodyMoveHorizontalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, BodyHorizontal, value, value2, time);
        }

        [SkipRename]
        void animation_BodyMoveHorizontalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, BodyHorizontal, sergejAnimator.GetFloat("Body_Horizontal_f"), value, time);
        }

        [SkipRename]
        void animation_BodyMoveVerticalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, BodyVertical, value, value2, time);
        }

        [SkipRename]
        void animation_BodyMoveVerticalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, BodyVertical, sergejAnimator.GetFloat("Body_Vertical_f"), value, time);
        }

        [SkipRename]
        private void BodyHorizontal(float value)
        {
            sergejAnimator.SetFloat("Body_Horizontal_f", value);
        }

        [SkipRename]
        private void BodyVertical(float value)
        {
            sergejAnimator.SetFloat("Body_Vertical_f", value);
        }

        /// <summary>
        /// This handler and BM_H_01 ease Body_Horizontal_f from its current value over 1 s, to 0
        /// and -0.4 respectively.
        /// </summary>
        [SkipRename]
        private void BM_H_01_reset()
        {
            animation_BodyMoveHorizontalTween(0, 1);
        }

        [SkipRename]
        private void BM_H_01()
        {
            animation_BodyMoveHorizontalTween(-0.4f, 1);
        }

        /// <summary>
        /// Eases Body_Vertical_f to -0.4 over 0.3 s. No handler here brings it back, except the
        /// general vertical body tweens.
        /// </summary>
        [SkipRename]
        private void BM_aim()
        {
            animation_BodyMoveVerticalTween(-0.4f, 0.3f);
        }

        /// <summary>
        /// WeaponType_int is zeroed before Animation_int is set to 6. animation_Zero later resets
        /// only Animation_int, so WeaponType_int stays 0 until animation_StartAiming runs.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename]
        private void animation_Salute()
        {
            sergejAnimator.SetInteger("WeaponType_int", 0);
            sergejAnimator.SetInteger("Animation_int", 6);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Watch()
        {
            sergejAnimator.SetInteger("Animation_int", 3);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Zero()
        {
            sergejAnimator.SetInteger("Animation_int", 0);
        }

        /// <summary>
        /// A trigger stays set until a transition consumes it, so two calls before that count as
        /// one. CBorisAnimationController drives parameters of the same names as bools.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename]
        private void animation_Sergej_leg_cut()
        {
            sergejAnimator.SetTrigger("SergejLegCut");
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Boris_Zombie_Attack()
        {
            sergejAnimator.SetTrigger("BorisZombieAttack");
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Boris_leg_cut()
        {
            sergejAnimator.SetTrigger("BorisLegCut");
        }
    }
}
