/*
 * Small worm whose movement state follows OnMove: values below 0.5 pass true to ChangeState and
 * others pass false. Activation starts with false.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyMiniWorm : CEnemyBase {



        protected override void OnAfterActivateAction() {;
            movementController.ChangeState(false);
        }



        public override void OnMove(float pValue) {
            movementController.ChangeState(pValue < 0.5f);
        }
    }
}
