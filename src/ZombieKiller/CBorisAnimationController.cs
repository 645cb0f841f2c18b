/*
 * Drives one tutorial character's Animator, weapon props and sounds. It does this through private
 * handlers that no code here calls, so they are reached by name, for example from animation
 * events. Discrete actions set bool, int and float parameters directly. Head and body aim floats
 * are instead eased by LeanTween value tweens, whose callbacks write the Animator on each update.
 * Weapons are plain GameObjects switched on and off, shots go through CTutorialShooting, and
 * sounds go through the game's sound manager with an audio handle made in Start.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    [SkipRename]
    public class CBorisAnimationController : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        /// <summary>
        /// Every parameter read and write in this class targets this Animator. Parameter names such
        /// as "Shoot_b" or "Head_Horizontal_f" must match its controller exactly; a wrong name only
        /// logs a warning.
        /// </summary>
        [SerializeField] private Animator borisAnimator;
        /// <summary>
        /// FireFromGunOnce and animation_Shot each call FireOnce exactly once per invocation.
        /// </summary>
        [SerializeField] private CTutorialShooting tutorialShooting;
        [SerializeField] private GameObject revolver;
        [SerializeField] private GameObject ak47;
        [SerializeField] private CTutorialSpawnBlood rightLegBloodSplash;

        /// <summary>
        /// This field is null until Start runs, and the two sound handlers pass it to the sound
        /// manager, so they need Start to have run first.
        /// </summary>
        public CAudioHandle audioHandle;

        /// <summary>
        /// WeaponType_int starts at 0, the value animation_StopAiming also writes;
        /// animation_StartAiming switches it to 1.
        /// </summary>
        private void Start()
        {
            borisAnimator.SetInteger("WeaponType_int", 0);
            audioHandle = new CAudioHandle(this.gameObject);
        }

        [SkipRename]
        private void RightLegBloodSplash()
        {
            rightLegBloodSplash.SpawnBlood(EBlood.Headshot);
        }

        /// <summary>
        /// After this call the activeSelf checks in the sound handlers skip playback.
        /// </summary>
        [SkipRename]
        private void RemoveBoris()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The sound plays only while this GameObject is itself active. activeSelf ignores parents,
        /// so an inactive parent does not stop it.
        /// </summary>
        [SkipRename]
        private void PlaySwishAxeSound()
        {
            if (this.gameObject.activeSelf)
                CZombieKiller.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.TutorialAxeSwish, audioHandle);
        }

        [SkipRename]
        private void PlayBorisIsShoutingFromPainSound()
        {
            if (this.gameObject.activeSelf)
                CZombieKiller.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.TutorialBorisShouting, audioHandle);
        }

        /// <summary>
        /// Each Hide/Show handler toggles one model only, and nothing here keeps exactly one weapon
        /// visible. Swapping weapons needs, for example, HideBorisRevolver and ShowBorisAK47 both
        /// called.
        /// </summary>
        [SkipRename]
        private void HideBorisAK47()
        {
            ak47.SetActive(false);
        }

        [SkipRename]
        private void ShowBorisAK47()
        {
            ak47.SetActive(true);
        }

        [SkipRename]
        private void HideBorisRevolver()
        {
            revolver.SetActive(false);
        }

        [SkipRename]
        private void ShowBorisRevolver()
        {
            revolver.SetActive(true);
        }

        [SkipRename]
        private void FireFromGunOnce()
        {
            tutorialShooting.FireOnce();
        }

        [SkipRename]
        void animation_StartShooting()
        {
            borisAnimator.SetBool("Shoot_b", true);
        }

        /// <summary>
        /// This fires a single shot: it raises Shoot_b, fires once, then the Timer extension lowers
        /// Shoot_b 0.2 s later. That reset also clears a Shoot_b raised by animation_StartShooting.
        /// When two calls land within 0.2 s, the first reset still comes 0.2 s after the first
        /// call.
        /// </summary>
        [SkipRename]
        void animation_Shot()
        {
            borisAnimator.SetBool("Shoot_b", true);
            tutorialShooting.FireOnce();
            this.Timer(() => { borisAnimator.SetBool("Shoot_b", false); }, 0.2f);
        }

        /// <summary>
        /// This also clears FullAuto_b, so one call ends both single and automatic fire, while
        /// animation_StopFullAUto clears only FullAuto_b.
        /// </summary>
        [SkipRename]
        void animation_StopShooting()
        {
            borisAnimator.SetBool("Shoot_b", false);
            borisAnimator.SetBool("FullAuto_b", false);
        }

        [SkipRename]
        void animation_StartFullAUto()
        {
            borisAnimator.SetBool("FullAuto_b", true);
        }

        [SkipRename]
        void animation_StopFullAUto()
        {
            borisAnimator.SetBool("FullAuto_b", false);
        }

        [SkipRename]
        void animation_StartReloading()
        {
            borisAnimator.SetBool("Reload_b", true);
        }

        [SkipRename]
        void animation_StopReloading()
        {
            borisAnimator.SetBool("Reload_b", false);
        }

        [SkipRename]
        void animation_StartAiming()
        {
            borisAnimator.SetInteger("WeaponType_int", 1);
        }

        [SkipRename]
        void animation_StopAiming()
        {
            borisAnimator.SetInteger("WeaponType_int", 0);
        }

        /// <summary>
        /// Walking and running differ only in Speed_f: 0.45 here, 0.8 for running and 0 to stop.
        /// The controller's thresholds on that float pick the motion.
        /// </summary>
        [SkipRename]
        void animation_StartWalking()
        {
            borisAnimator.SetFloat("Speed_f", 0.45f);
        }

        [SkipRename]
        void animation_StartRunning()
        {
            borisAnimator.SetFloat("Speed_f", 0.8f);
        }

        [SkipRename]
        void animation_StopWalking()
        {
            borisAnimator.SetFloat("Speed_f", 0);
        }

        [SkipRename]
        void animation_Crouch()
        {
            borisAnimator.SetBool("Crouch_b", true);
        }
        
        [SkipRename]
        void animation_StanUp()
        {
            borisAnimator.SetBool("Crouch_b", false);
        }

        [SkipRename]
        void animation_StartJumping()
        {
            borisAnimator.SetBool("Jump_b", true);
        }

        [SkipRename]
        void animation_StopJumping()
        {
            borisAnimator.SetBool("Jump_b", false);
        }

        /// <summary>
        /// The head moves in two stages. First it eases from the current Head_Horizontal_f to 0
        /// over 0.3 s, then, in setOnComplete, from 0 to value2 over 1 s. Example: current 0.5 and
        /// value2 -0.3 give 0 at 0.3 s and -0.3 at 1.3 s. Nothing here cancels an earlier tween, so
        /// a second call mid-move leaves two tweens writing the same parameter.
        /// </summary>
        [SkipRename]
        public void animation_HeadMoveHorizontal(float value2)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, borisAnimator.GetFloat("Head_Horizontal_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, HeadHorizontal, 0, value2, 1f);
            });
        }

        [SkipRename]
        public void animation_HeadMoveVertical(float value2)
        {
            LeanTween.value(this.gameObject, HeadVertical, borisAnimator.GetFloat("Head_Vertical_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, HeadVertical, 0, value2, 1f);
            });
        }

        /// <summary>
        /// This three-argument overload starts from the given value, so the parameter snaps there
        /// when the tween starts writing. The two-argument overload below starts from the
        /// Animator's current value.
        /// </summary>
        [SkipRename]
        void animation_HeadMoveHorizontalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, value, value2, time);
        }

        [SkipRename]
        void animation_HeadMoveHorizontalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, HeadHorizontal, borisAnimator.GetFloat("Head_Horizontal_f"), value, time);
        }

        [SkipRename]
        void animation_HeadMoveVerticalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, HeadVertical, value, value2, time);
        }

        [SkipRename]
        void animation_HeadMoveVerticalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, HeadVertical, borisAnimator.GetFloat("Head_Vertical_f"), value, time);
        }

        /// <summary>
        /// This is the LeanTween update callback: each interpolated value goes straight to the
        /// Animator.
        /// </summary>
        [SkipRename]
        private void HeadHorizontal(float value)
        {
            borisAnimator.SetFloat("Head_Horizontal_f", value);
        }

        [SkipRename]
        private void HeadVertical(float value)
        {
            borisAnimator.SetFloat("Head_Vertical_f", value);
        }

        /// <summary>
        /// Eases the head back to 0 over 1 s from wherever it is, undoing the -0.3 that HM_H_01
        /// sets.
        /// </summary>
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
        /// Lowers Head_Vertical_f to -0.7 over 0.2 s from its current value. animation_nod_02 then
        /// restarts at -0.7 and returns to 0 in 0.1 s, so calling it before this tween ends snaps
        /// the value to -0.7.
        /// </summary>
        [SkipRename]
        private void animation_nod_01()
        {
            animation_HeadMoveVerticalTween(-0.7f, 0.2f);
        }

        [SkipRename]
        private void animation_nod_02()
        {
            animation_HeadMoveVerticalTween(-0.7f, 0, 0.1f);
        }

        /// <summary>
        /// Moves the body in the same two stages as the head moves, but both stages take 0.3 s. For
        /// example, from 0.4 it reaches 0 at 0.3 s and value2 at 0.6 s.
        /// </summary>
        [SkipRename]
        public void animation_BodyMoveHorizontal(float value2)
        {
            LeanTween.value(this.gameObject, BodyHorizontal, borisAnimator.GetFloat("Body_Horizontal_f"), 0, 0.3f).setOnComplete(() => {
                LeanTween.value(this.gameObject, BodyHorizontal, 0, value2, 0.3f);
            });
        }

        [SkipRename]
        public void animation_BodyMoveVertical(float value2)
        {
            LeanTween.value(this.gameObject, BodyVertical, borisAnimator.GetFloat("Body_Vertical_f"), 0, 0.3f).setOnComplete(() => {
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
            LeanTween.value(this.gameObject, BodyHorizontal, borisAnimator.GetFloat("Body_Horizontal_f"), value, time);
        }

        [SkipRename]
        void animation_BodyMoveVerticalTween(float value, float value2, float time)
        {
            LeanTween.value(this.gameObject, BodyVertical, value, value2, time);
        }

        [SkipRename]
        void animation_BodyMoveVerticalTween(float value, float time)
        {
            LeanTween.value(this.gameObject, BodyVertical, borisAnimator.GetFloat("Body_Vertical_f"), value, time);
        }

        [SkipRename]
        private void BodyHorizontal(float value)
        {
            borisAnimator.SetFloat("Body_Horizontal_f", value);
        }

        [SkipRename]
        private void BodyVertical(float value)
        {
            borisAnimator.SetFloat("Body_Vertical_f", value);
        }

        /// <summary>
        /// Both this handler and animation_Aim1 ease Body_Horizontal_f from its current value over
        /// 1 s, to 0 and -0.2 respectively.
        /// </summary>
        [SkipRename]
        private void BM_H_reset()
        {
            animation_BodyMoveHorizontalTween(0f, 1);
        }

        [SkipRename]
        private void animation_Aim1()
        {
            animation_BodyMoveHorizontalTween(-0.2f, 1);
        }

        /// <summary>
        /// Animation_int picks a numbered animation in the controller: 6 here, 7 and 9 below, and
        /// animation_Zero writes 0.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename]
        private void animation_Salute()
        {
            borisAnimator.SetInteger("Animation_int", 6);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Zero()
        {
            borisAnimator.SetInteger("Animation_int", 0);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Wipe()
        {
            borisAnimator.SetInteger("Animation_int", 7);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Sit_on_Ground()
        {
            borisAnimator.SetInteger("Animation_int", 9);
        }

        /// <summary>
        /// These bools are set true but never set false in this class, so they stay true unless
        /// other code resets them. CSergejAnimationController drives parameters of the same names
        /// as triggers.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename]
        private void animation_Boris_zombie_attack()
        {
            borisAnimator.SetBool("BorisZombieAttack", true);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation__Boris_leg_cut()
        {
            borisAnimator.SetBool("BorisLegCut", true);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Sergej_leg_cut()
        {
            borisAnimator.SetBool("SergejLegCut", true);
        }

        [Beebyte.Obfuscator.SkipRename]
        private void animation_Boris_Rotation()
        {
            borisAnimator.SetBool("BorisRotation", true);
        }
    }
}
