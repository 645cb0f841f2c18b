/*
 * Burrowing boss with the same two-mode attack as the spider boss. While the HUD's SpiderWeb flag
 * is clear, it uses the special attack, specialDamage and a scream, and the hit covers the HUD
 * with the dirt prefab and freezes player input, aiming and the crosshair. While the flag is set,
 * it goes back to the normal attack and stored damage and plays the regular attack sound, in 2D or
 * 3D according to isEnemySound2D. On activation it plays the dig sound and intro and stretches its
 * attack range to reach the target from where it surfaced.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyBossWorm : CEnemyBase {



        [SerializeField]
        [Tooltip("Prefab červí špíny.")]
        GameObject wormDirt;


        int originalDamage;



        protected override void UseAttackType() {
            if (CSingleton<CGameController>.Instance.hud.IsHudAffectedBy(EHudEffect.SpiderWeb)) {
                animatorController.SetAnimatorFloat("Attack_type", 1);
                animatorController.SetAnimatorFloat("Attack_special", 0);
                damage = originalDamage;
                if (isEnemySound2D) {
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound2D(enemyAttackSound);
                } else {
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D(enemyAttackSound, audioHandle);
                }
            } else {
                animatorController.SetAnimatorFloat("Attack_type", 0);
                animatorController.SetAnimatorFloat("Attack_special", 1);
                damage = specialDamage;
                CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.WormBossScream2D);
            }
        }



        protected override void HitAttackTargetAction() {
            if (CSingleton<CGameController>.Instance.hud.IsHudAffectedBy(EHudEffect.SpiderWeb)) {
                return;
            }
            // Unlike the spider boss, the dirt is created directly under the HUD transform before
            // AttachToHud registers it.
            GameObject temp = Instantiate(wormDirt, CSingleton<CGameController>.Instance.hud.transform);
            // The dirt is registered under the same SpiderWeb effect the checks test, so one
            // overlay from either boss stops further special attacks.
            CSingleton<CGameController>.Instance.hud.AttachToHud(temp, EHudEffect.SpiderWeb);
            temp.GetComponent<RectTransform>().localPosition = Vector3.zero;
            temp.GetComponent<RectTransform>().localScale = Vector3.one;
            CSingleton<CGameController>.Instance.playerController.EnableTouchController(false);
            CSingleton<CGameController>.Instance.playerController.weaponController.EnableController(false, true, false, false, false);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(false);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.RotationEnabled = false;
            CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(false);
        }



        #region -= INITS =-
        protected override void InitAction() {
            CAssert.IsAssigned(wormDirt);
            // Saved here so normal attacks can undo the specialDamage written by UseAttackType; a
            // zero default would remain if this did not run first.
            originalDamage = damage;
        }



        protected override void OnAfterActivateAction() {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.WormBossDig2D);

            animatorController.SetAnimatorBool("Intro", true);
            this.Timer(() => animatorController.SetAnimatorBool("Intro", false), 0.2f);

            movementController.TurnToAttacktarget();

            // Example: surfacing 12 units from the target gives an attack range of 17, so the
            // target is already in range and can move 5 units further away before it leaves range.
            attackRange = movementController.GetDistanceToAttackTarget() + 5;
        }
        #endregion



        protected override void AfterDeathAction() {
            // A kinematic rigidbody is no longer moved by physics, so the body stays where it
            // died.
            damageHandler.rigidBody.isKinematic = true;
            CSingleton<CZombieKiller>.Instance.soundManager.StopFightMusicWithTween();
        }



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_DeathAnimationEnd() {
            // Passes literal fade values 5 and 4 rather than the shared constants the spider boss
            // uses.
            damageHandler.FadeOut(5, 4);
        }
        #endregion


    }
}
