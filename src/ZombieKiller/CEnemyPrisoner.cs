/*
 * Enemy whose attacks choose attack type -1 or 1 with about equal odds; several enemy types derive
 * from it without changes.
 */
using UnityEngine;
using System;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyPrisoner : CEnemyBase {



        #region -= ATTACK =-
        protected override void UseAttackType() {
            // A value of exactly 0 maps to 1.
            float chance = UnityEngine.Random.Range(-1f, 1f);
            animatorController.SetAnimatorFloat("Attack_type", chance < 0 ? -1 : 1);
        }
        #endregion
    }
}
