/*
 * Boss enemy whose attack depends on whether the HUD already carries the web effect. When the HUD
 * is clear, UseAttackType picks the special attack with specialDamage, and the hit then spawns the
 * web prefab on the HUD and turns off touch movement, weapons, camera rotation and the crosshair.
 * When the web is present, attacks fall back to the normal blend and the damage saved in
 * InitAction, and further hits add nothing. Activation plays a short sinking intro, switches the
 * arena floor objects and holds the boss in place for seven seconds before it moves.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyBossSpider : CEnemyBase {



        [SerializeField]
        [Tooltip("Prefab pavučiny.")]
        GameObject spiderWeb;


        /// <summary>
        /// Inspector damage saved at init; UseAttackType writes specialDamage into damage, so
        /// normal attacks restore it from here.
        /// </summary>
        int originalDamage;



        /// <summary>
        /// This method and HitAttackTargetAction test the same HUD flag, so the special damage and
        /// the web spawn belong to the same attack mode.
        /// </summary>
        protected override void UseAttackType() {
            if (CSingleton<CGameController>.Instance.hud.IsHudAffectedBy(EHudEffect.SpiderWeb)) {
                animatorController.SetAnimatorFloat("Attack_type", 1);
                animatorController.SetAnimatorFloat("Attack_special", 0);
                damage = originalDamage;
            } else {
                animatorController.SetAnimatorFloat("Attack_type", 0);
                animatorController.SetAnimatorFloat("Attack_special", 1);
                damage = specialDamage;
            }
        }



        protected override void HitAttackTargetAction() {
            if (CSingleton<CGameController>.Instance.hud.IsHudAffectedBy(EHudEffect.SpiderWeb)) {
                return;
            }
            // The prefab is created with no parent, and its position and scale are reset only
            // after AttachToHud, so they are taken relative to whatever parent that call gives it.
            GameObject temp = Instantiate(spiderWeb);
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
            CAssert.IsAssigned(spiderWeb);
            // Must run before the first UseAttackType; otherwise originalDamage keeps its default
            // of 0 and normal attacks made after a web deal no damage.
            originalDamage = damage;
        }



        protected override void OnAfterActivateAction() {;
            // Starts the agent 5 units lower and restores the offset after 0.2 s, the same span
            // the Intro flag is held.
            movementController.navMeshAgent.baseOffset = -5;
            this.Timer(() => movementController.navMeshAgent.baseOffset = 0, 0.2f);

            animatorController.SetAnimatorBool("Intro", true);
            this.Timer(() => animatorController.SetAnimatorBool("Intro", false), 0.2f);

            // Entries 0, 1 and 2 are read directly, so a non-empty list needs at least three
            // objects, and entry 1 needs an Animator; an empty list only logs an error.
            if (CSingleton<CGameController>.Instance.mapController.interactableObjects.Count != 0) {
                CSingleton<CGameController>.Instance.mapController.interactableObjects[0].SetActive(true);
                CSingleton<CGameController>.Instance.mapController.interactableObjects[1].GetComponent<Animator>().SetBool("FloorAction", true);
                CSingleton<CGameController>.Instance.mapController.interactableObjects[2].SetActive(false);
            } else {
                Debug.LogError("InteractableObjects floor is missing. Is this test scene?");
            }

            movementController.TurnToAttacktarget();

            float whenToAttack = 7;
            // Movement starts at the same 7 s mark that activityStart is set to.
            this.Timer(() => {
                movementController.ChangeState(true);
            }, whenToAttack);
            activityStart = Time.time + whenToAttack;
            lockPosition = true;
        }
        #endregion



        protected override void AfterDeathAction() {
            CSingleton<CZombieKiller>.Instance.soundManager.StopFightMusicWithTween();
            // Layers 2, 3 and 4 are dropped to 0 on death.
            animatorController.SetAnimatorLayer(2, 0);
            animatorController.SetAnimatorLayer(3, 0);
            animatorController.SetAnimatorLayer(4, 0);
        }



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_DeathAnimationEnd() {
            // Uses the damage handler's shared fade constants for direction and duration.
            damageHandler.FadeOut(CMainDamageHandler.FADE_Y_NEGATIVE_MOVE, CMainDamageHandler.FADE_DURATION);
        }
        #endregion


    }
}
