/*
 * Enemy with a single attack blend. On death it disables the nav agent, makes the rigidbody
 * kinematic and calls CheckIfIsDeadAndStill(5).
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemySpider : CEnemyBase {



        protected override void UseAttackType() {
            animatorController.SetAnimatorFloat("Attack_type", 1f, 0.5f);
        }



        protected override void AfterDeathAction() {
            movementController.navMeshAgent.enabled = false;
            damageHandler.rigidBody.isKinematic = true;
            CheckIfIsDeadAndStill(5);
        }
    }
}
