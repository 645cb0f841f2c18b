/*
 * Boss that alternates melee at close range with a shielded rock throw. A rock throw runs on
 * timers: shield on at once, shield off at 2 seconds, ThrowRock at 2.5 and movement unlocked at
 * 3.5. ThrowRock attaches a pooled stone to throwBone and stops hit reactions; the public
 * ReleaseStone entry, ignored while the shield is up, arms and releases it. Each throw shrinks
 * attackRange, and activation resets it from enemyConfig.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyBossMutant : CEnemyBase
	{
		[SerializeField]
		private Transform throwBone;

		private CMutantStone activeStone;

		private bool isShieldOn;

		[SerializeField,Tooltip("O kolik se jeho attackRange sníží po každém hodu.")]
		private int attackRangeReduction = 3;

        protected override void OnBeforeActivateAction()
        {
			// A stone left on throwBone by a throw that was never released is destroyed, so
			// activation starts with an empty hand.
			if (throwBone.childCount != 0)
			{
				Destroy(throwBone.GetChild(0).gameObject);
			}

            lockPosition=false;
        }

		protected override void OnAfterActivateAction()
		{
			animatorController.SetAnimatorFloat("Attack_type", 0);
			// Resets the range that earlier throws reduced.
			attackRange = enemyConfig.attackRange;
		}

		#region UseAttackType methods

		protected override bool GetAttackType()
		{
			int closeAttackRangeLimit = 1;

			// True means melee; e.g. closeAttackRange 4 gives melee up to a distance of 5.
			return movementController.GetDistanceToAttackTarget(false, false) <= (closeAttackRange + closeAttackRangeLimit);
		}

		protected override void UseAttackType()
		{
			if (useNormalAttack)
			{
				NormalAttack();
			}
			else
			{
                lockPosition = true;

                Shield(true);
				// The shield drops at 2 seconds, before ThrowRock at 2.5, so the release entry is
				// no longer blocked by isShieldOn.
				this.Timer(() => { Shield(false); }, 2);

				this.Timer(ThrowRock, 2.5f);
				attackRange -= attackRangeReduction;
				// Range shrinks per throw but never below closeAttackRange; e.g. 15 with reduction
				// 3 and closeAttackRange 5 goes 12, 9, 6, 5, 5.
				attackRange = Mathf.Max(closeAttackRange, attackRange);

                this.Timer(() =>
                { 
                    lockPosition = false;  
                }, 3.5f);
            }
		}

		private void NormalAttack()
		{
			animatorController.SetAnimatorFloat("Attack_type", -1, 0.5f);
			animatorController.SetAnimatorFloat("Attack_special", 0, 0.5f);
			animatorController.SetAnimatorBool("Attack", false, 0.1f);
		}

		#endregion

		#region Shield

		private void Shield(bool pValue)
		{
			isShieldOn = pValue;

			if (pValue)
			{
				// Attack_type 0 with Attack_special 1 selects the shield pose.
				animatorController.SetAnimatorFloat("Attack_type", 0, 0.5f);
				animatorController.SetAnimatorFloat("Attack_special", 1, 0.5f);
			}
			else
			{
				animatorController.SetAnimatorBool("Attack", false, 0f);
				
				// ForceEndAttack is set true, then false with a 0.1 argument, ending the shield
				// pose.
				animatorController.SetAnimatorBool("ForceEndAttack", true);
				animatorController.SetAnimatorBool("ForceEndAttack", false, 0.1f);
			}
		}

		#endregion

		#region ThrowRock

		private void ThrowRock()
		{
			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(
					EGameEnemyAdditionalSounds.MutantThrowRock,
					audioHandle);
			
			// Attack is cleared, then set true and false again with 0.1 and 0.2 arguments, with
			// Attack_type 1 selecting the throw.
			animatorController.SetAnimatorBool("Attack", false);
			animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
			animatorController.SetAnimatorFloat("Attack_special", 0, 0.5f);
			animatorController.SetAnimatorBool("Attack", true, 0.1f);
			animatorController.SetAnimatorBool("Attack", false, 0.2f);

			Transform activeStoneTemp = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.Get<Transform>((int)EInteractiveObject.MutantStone);
			activeStoneTemp.parent = throwBone;
			// Fixed local offset and rotation place the stone in the hand; kinematic keeps it
			// there until release.
			activeStoneTemp.localPosition = new Vector3(0, 0, 1);
			activeStoneTemp.localRotation = Quaternion.Euler(190f, 8f, 0);
			activeStoneTemp.gameObject.SetActive(true);
			activeStoneTemp.GetComponent<Rigidbody>().isKinematic = true;

			// Uses GetComponent on the stone itself, unlike the boss that throws a car, which
			// reads the component from children.
			activeStone = activeStoneTemp.GetComponent<CMutantStone>();
			activeStone.hittable = false;
			reactsOnHit = false;

			float throwAnimEndDuration = 1.3f;

			// zamkne attack na 0.3 sekundy po hodu
			activityStart = Time.time + throwAnimEndDuration + 0.3f;

		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ReleaseStone()
		{
			// Release events that arrive while the shield is up are dropped, so a stone cannot
			// leave during the shield phase.
			if (isShieldOn) return;

			ReleaseStone();
		}

		private void ReleaseStone()
		{
			animatorController.SetAnimatorBool("Attack", false, 0.1f);

			// Init comes before ReleaseObject so the stone carries this boss and specialDamage;
			// reactsOnHit returns to true, undoing ThrowRock.
			activeStone.Init(this, specialDamage);
			activeStone.ReleaseObject();

			reactsOnHit = true;		
		}

		#endregion
	}
}
