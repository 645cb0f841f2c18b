/*
 * Boss that starts out harmless. On activation it turns to its target, pushes activityStart
 * activityStartDelay seconds ahead and sets damage to 0, while the configured damage was saved at
 * init. Each hit on the target may start a mini game. A lost mini game restores the saved damage
 * and then forces a hit through HitAttackTarget(true). On death it swaps animator layers and
 * freezes its rigid body.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyBoss4Hands : CEnemyBase
	{
		[SerializeField]
		private float activityStartDelay = 5;

		private int originalDamage;

		protected override void UseAttackType()
		{
			float rnd = Random.Range(-1f, 1f);
			animatorController.SetAnimatorFloat("Attack_type", rnd < 0 ?-1:1);
		}

		protected override void OnAfterActivateAction()
		{
			movementController.TurnToAttacktarget(0);
			activityStart = Time.time + activityStartDelay;
			damage = 0;
		}

		protected override void InitAction()
		{
			// Saves the configured damage for OnEndMiniGame to restore; if this ran after
			// OnAfterActivateAction zeroes damage, the saved value would be 0.
			originalDamage = damage;
		}

		protected override void HitAttackTargetAction()
		{
			float rnd = Random.Range(0.0f, 1.0f);
			// rnd >= 0.5 passes true about half the time, so the state change goes either way at
			// random.
			movementController.ChangeState(rnd >= 0.5f, 0.5f);

			CSingleton<CGameController>.Instance.miniGamesManager.TryPlayMiniGame(this);
		}

		public override void OnEndMiniGame(bool pResult)
		{
			if (pResult)
			{ 
				//pass
			}
			else
			{
				// A lost mini game brings back the real damage, so the hit forced by
				// OnAfterMiniGameLose does harm.
				damage = originalDamage;
			}
		}

		public override void OnAfterMiniGameLose()
		{
			HitAttackTarget(true);
		}

		protected override void AfterDeathAction()
		{
            // Sets weight 0 on layers 2, 3 and 4 and weight 1 on layer 1, so only layer 1 drives
            // the pose after death.
            animatorController.SetAnimatorLayer(2, 0, 0);
            animatorController.SetAnimatorLayer(3, 0, 0);
            animatorController.SetAnimatorLayer(4, 0, 0);
            animatorController.SetAnimatorLayer(1, 1, 0);

			// Kinematic, so physics no longer moves the dead body.
			damageHandler.rigidBody.isKinematic = true;
		}

		[Beebyte.Obfuscator.SkipRename]
		public override void animation_OnAnimDeathEnd()
		{
			CheckIfIsDeadAndStill(1, 5, 4);
		}
	}
}
