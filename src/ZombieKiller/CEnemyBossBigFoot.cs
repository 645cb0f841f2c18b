/*
 * Boss that switches between a close melee attack and a car throw chosen by distance.
 * GetAttackType counts the target as close within closeAttackRange plus 1; farther away,
 * CloseToAttackRangeAction stops the agent and stretches attackRange so the throw can fire at
 * once. The throw then runs through public entries in order: ThrowCar attaches a pooled car to
 * throwBone, ReleaseCar arms and releases it, and timers restore attackRange and unlock movement.
 * attackRange is saved at init and restored on each activation.
 */
using UnityEngine;
using SolvoTix;
using System;

namespace ZombieKiller
{
	public class CEnemyBossBigFoot: CEnemyBase
	{
		private const float STEP_SHAKE_FORCE = 0.2f;

		[SerializeField]
		private Transform throwBone;

		private float origAttackRange;

		private CMutantStone activeCar;

		private bool useOnlyNormalAttack;

        protected override void OnBeforeActivateAction()
        {
			// A car left on throwBone by a throw that never reached ReleaseCar is destroyed here,
			// so a new activation starts with an empty hand.
			if (throwBone.childCount != 0)
			{
				UnityEngine.Object.Destroy(throwBone.GetChild(0).gameObject);
			}
            lockPosition = false;
        }

		protected override void InitAction()
		{
			// Saved once so the stretched attackRange from CloseToAttackRangeAction can be reset
			// each time.
			origAttackRange = attackRange;
		}
		protected override void OnAfterActivateAction()
		{
			attackRange = origAttackRange;
		}


		protected override void UseAttackType()
		{
			if (useNormalAttack)
			{
				NormalAttack();
			}
			else
			{
                // The boss ignores hits and holds its position until ReleaseCar and the 3.5 second
                // timer below undo these flags.
                reactsOnHit = false;
                lockPosition = true;
				// Attack is raised and then cleared with a 0.1 argument, with Attack_type 0 and
				// Attack_special 1 choosing the throw.
				animatorController.SetAnimatorBool("Attack", true);
				animatorController.SetAnimatorFloat("Attack_type", 0, 0.5f);
				animatorController.SetAnimatorFloat("Attack_special", 1, 0.5f);
				animatorController.SetAnimatorBool("Attack", false, 0.1f);

                attackRange = closeAttackRange;
                // After attackRate the range goes back to the saved value, undoing both this line
                // and the stretch made by CloseToAttackRangeAction.
                this.Timer(() => { attackRange = origAttackRange; }, attackRate);

                 attackRange = Mathf.Max(closeAttackRange, attackRange);

                this.Timer(() => { 
                    lockPosition = false; 
                }, 3.5f);
			}
		}

		protected override bool GetAttackType()
		{
			int closeAttackRangeLimit = 1;

			// True means normal attack; e.g. with closeAttackRange 3, a distance of 4 or less
			// gives normal and 4.5 gives the throw.
			return (useOnlyNormalAttack || movementController.GetDistanceToAttackTarget(false, false) <= (closeAttackRange + closeAttackRangeLimit));
		}

		protected override void CloseToAttackRangeAction()
		{
			// The flag stops this from running again until it is reset.
			if (closeToAttackRangeActionDone) return;

			// Setting the destination to its own position halts the agent where it stands.
			movementController.navMeshAgent.destination = transform.position;
			// The range becomes the current distance plus 1, e.g. 12 gives 13, so the target is in
			// range at once; nextAttack set to now lets the attack fire without waiting.
			attackRange = movementController.GetDistanceToAttackTarget(false, false) + 1;
			nextAttack = Time.time;

			base.CloseToAttackRangeAction();
		}

		#region Special private

		private void NormalAttack()
		{
			animatorController.SetAnimatorFloat("Attack_type", -1, 0.5f);
			animatorController.SetAnimatorFloat("Attack_special", 0, 0.5f);
			animatorController.SetAnimatorBool("Attack", false, 0.1f);
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ThrowCar()
		{
			ThrowCar();
		}

		private void ThrowCar()
		{
			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(
					EGameEnemyAdditionalSounds.BigFootThrow,
					audioHandle);

			Transform car = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.Get<Transform>((int)EInteractiveObject.Car);
			// Parented to throwBone at zero local pose, and kinematic, so the car follows the hand
			// until ReleaseCar.
			car.parent = throwBone;
			car.localPosition = Vector3.zero;
			car.localRotation = Quaternion.identity;
			car.gameObject.SetActive(true);
			car.GetComponent<Rigidbody>().isKinematic = true;

			activeCar = car.GetComponentInChildren<CMutantStone>();
			// The car is not hittable while held; CMutantStone is the component that Init and
			// ReleaseObject are called on later.
			activeCar.hittable = false;

			float throwAnimEndDuration = 1.3f;

			// zamkne attack na 0.3 sekundy po hodu
			activityStart = Time.time + throwAnimEndDuration + 0.3f;
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ReleaseCar()
		{
			ReleaseCar();
		}

		private void ReleaseCar()
		{
			// Init must come before ReleaseObject so the released car carries this boss and
			// specialDamage.
			activeCar.Init(this, specialDamage);
			activeCar.ReleaseObject();

            // Undoes the reactsOnHit = false set when the throw began.
            reactsOnHit = true; 
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ShakeGround()
		{
			// Shakes the player's camera with STEP_SHAKE_FORCE and plays a 2D step sound.
			CSingleton<CGameController>.Instance.playerController.cameraShaker.Shake(STEP_SHAKE_FORCE, 20, 0.3f);
			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(
					EGameEnemyAdditionalSounds.BigFootStep);
		}
	
		#endregion
	}
}
