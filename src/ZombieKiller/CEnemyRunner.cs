/*
 * Uses the same layer-3 switch as the football player: it fades layer 3 in and uses type 1 while
 * the layer is below 0.5, and uses -1 after that.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyRunner : CEnemyBase {



        protected override void UseAttackType() {
            if (animatorController.GetAnimatorLayerWeight(3) < 0.5f) {
                animatorController.SetAnimatorLayer(3, 1f, 0.3f);
                animatorController.SetAnimatorFloat("Attack_type", 1f);
            } else {
                animatorController.SetAnimatorFloat("Attack_type", -1f);
            }
        }
    }
}
