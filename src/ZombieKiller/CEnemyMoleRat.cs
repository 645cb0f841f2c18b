/*
 * Enemy that digs out on activation. It plays the dig sound and intro facing a random yaw, shows a
 * pooled extra-map effect at its position for 3 s, and runs the animator at half speed. Two
 * animation events end the dig: one restores normal animator speed, and the other moves
 * activityStart to the current time, replacing the 3 s delay set at activation.
 */
using UnityEngine;
using System;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyMoleRat : CEnemyBase {



        protected override void OnAfterActivateAction() {;
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MoleRatDig);
            // Range(0, 360) with ints gives a whole-degree yaw from 0 to 359.
            transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
            animatorController.SetAnimatorBool("Intro", true);
            this.Timer(() => animatorController.SetAnimatorBool("Intro", false), 0.2f);

            float whenToAttack = 3;
            activityStart = Time.time + whenToAttack;

            GameObject effect = CSingleton<CZombieKiller>.Instance.poolManager.ExtraMapObjects.Get<CExtraMapObjectId>(1).gameObject;
            effect.transform.position = transform.position;
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.ExtraMapObjects, effect.gameObject, 3);

            animatorController.animator.speed = 0.5f;
        }



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_EndDigout() {
            animatorController.animator.speed = 1f;
        }



        [Beebyte.Obfuscator.SkipRename]
        public void animation_Endintro() {
            activityStart = Time.time;
        }
        #endregion
    }
}
