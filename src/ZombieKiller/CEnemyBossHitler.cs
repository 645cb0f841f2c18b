/*
 * Boss with a melee attack at close range and a rocket attack beyond it. UseAttackType sets
 * useSpecialAttack and locks hits and movement; the public entries SpawnRocket, LaunchRocket and
 * EndAttack must follow in that order, and the first two refuse to run unless useSpecialAttack is
 * set. SpawnRocket attaches a pooled rocket to launchPoint and unlocks movement after
 * ROCKET_LAUNCH_DURATION. LaunchRocket detaches it and sets launch force, steering force and aim
 * height from three curves evaluated at the current distance. attackRange is saved at init and
 * reset on activation and by timer.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyBossHitler: CEnemyBase
	{
		[SerializeField,Tooltip("Kder se spawnne raketa.")]
		private Transform launchPoint;

		[SerializeField,Tooltip("Jakou silou bude raketa vržena nahoru při odpalu. Parametr = vzdálenost.")]
		private AnimationCurve launchForceCurve;

		[SerializeField,Tooltip("Jakou silou bude raketa po natočení poslána na cíl. Parametr = vzdálenost.")]
		private AnimationCurve navigateForceCurve;

		[SerializeField,Tooltip("Vychýlení y pozice targetu. Parametr = vzdálenost.")]
		private AnimationCurve targetYOffsetCurve;

		/// <summary>
		/// Rocket held between SpawnRocket and LaunchRocket; LaunchRocket stops with an error if it
		/// is null.
		/// </summary>
		private CRocket activeRocket;

		private float origAttackRange;

		private const float ROCKET_LAUNCH_DURATION = 2.5f;

		private bool useSpecialAttack;


		#region Animation

		[Beebyte.Obfuscator.SkipRename]
		public void animation_SpawnRocket()
		{
			SpawnRocket();
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_LaunchRocket()
		{
			LaunchRocket();
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_EndAttack()
		{
			// Clears the special attack, so spawn or launch calls that come after this are
			// rejected.
			animatorController.SetAnimatorFloat("Attack_special", 0);
			useSpecialAttack = false;
		}

		#endregion

		protected override void UseAttackType()
		{
			if (useNormalAttack)
			{
				NormalAttack();
			}
			else
			{
				useSpecialAttack = true;
				// Hits are ignored until NormalAttack or LaunchRocket sets reactsOnHit back to
				// true.
				reactsOnHit = false;
				lockPosition = true;
				animatorController.SetAnimatorBool("Attack", true);
				animatorController.SetAnimatorFloat("Attack_type", 0);
				animatorController.SetAnimatorFloat("Attack_special", 1);
				animatorController.SetAnimatorBool("Attack", false, 0.1f);

				attackRange = closeAttackRange;
				// After attackRate the range returns to the saved value, undoing the stretch made
				// in CloseToAttackRangeAction.
				this.Timer(() => { attackRange = origAttackRange; }, attackRate);

				attackRange = Mathf.Max(closeAttackRange, attackRange);
				 
				// Resetting the flag lets CloseToAttackRangeAction stop the agent and stretch the
				// range again before the next rocket.
				closeToAttackRangeActionDone = false;
			}
		}

		protected override bool GetAttackType()
		{
			int closeAttackRangeLimit = 1;

			// True means melee; e.g. closeAttackRange 4 gives melee up to a distance of 5.
			return movementController.GetDistanceToAttackTarget(false, false) <= (closeAttackRange + closeAttackRangeLimit);
		}

		protected override void CloseToAttackRangeAction()
		{
			if (closeToAttackRangeActionDone) return;

			// Stops the agent in place; range set to distance plus 1, e.g. 20 gives 21, and
			// nextAttack set to now so the rocket attack starts at once.
			movementController.navMeshAgent.destination = transform.position;
			attackRange = movementController.GetDistanceToAttackTarget(false, false) + 1;
			nextAttack = Time.time;

			base.CloseToAttackRangeAction();
		}

		#region Normal attack

		private void NormalAttack()
		{
			reactsOnHit = true;
			animatorController.SetAnimatorFloat("Attack_type", -1);
			animatorController.SetAnimatorFloat("Attack_special", 0);
			animatorController.SetAnimatorBool("Attack", false, 0.1f);
		}

		#endregion

		#region Special attack

		private void SpawnRocket()
		{
			// Guards against a spawn when no special attack is running.
			if (!useSpecialAttack)
			{
				Debug.LogError("dont SpawnRocket");
				return;
			}

			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(
					EGameEnemyAdditionalSounds.BossHitlerRocketLaunch,
					audioHandle);

			Transform rocket = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.Get<Transform>((int)EInteractiveObject.Rocket);
			rocket.parent = launchPoint;
			rocket.localPosition = Vector3.zero;
			rocket.localRotation = Quaternion.identity;
			rocket.gameObject.SetActive(true);
			// Parented at zero local pose and kinematic, the rocket stays on launchPoint until
			// LaunchRocket.
			rocket.GetComponent<Rigidbody>().isKinematic = true;

			activeRocket = rocket.GetComponentInChildren<CRocket>();
			activeRocket.hittable = false;

			// activityStart and the movement unlock both wait the same ROCKET_LAUNCH_DURATION, 2.5
			// seconds.
			activityStart = Time.time + ROCKET_LAUNCH_DURATION;

			// navmesh se odemkne az po odpalu

			this.Timer(() => { lockPosition = false; }, ROCKET_LAUNCH_DURATION);
		}

		private void LaunchRocket()
		{
			if (!useSpecialAttack)
			{
				Debug.LogError("dont LaunchRocket");
				return;
			}

			if (activeRocket == null)
			{
				Debug.LogError(gameObject.name + " LaunchRocket failed! no activeRocket.");
				return;
			}

			// Moving the rocket under the pool holder detaches it from launchPoint so it no longer
			// follows the boss.
			activeRocket.transform.parent = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.GetPoolHolder(EInteractiveObject.Rocket.ToString());
			activeRocket.gameObject.layer = 10;
			
			// All three curves read the same distance, e.g. at distance 20 each curve is evaluated
			// at 20; the Y offset is added to the hit point.
			float navigateForce = GetNavigateForce();
			Vector3 targetPos = attackTargetHit.position;
			targetPos += Vector3.up * GetTargetYoffset();
			float launchForce = GetLaunchForce();
			// InitRocket sets flight values and Init sets owner and damage, both before
			// ReleaseObject.
			activeRocket.InitRocket(launchForce, navigateForce, targetPos, specialDamage);
			activeRocket.Init(this, specialDamage);
			activeRocket.ReleaseObject();

			reactsOnHit = true;
		}

		private float GetTargetYoffset()
		{
			return targetYOffsetCurve.Evaluate(movementController.GetDistanceToAttackTarget(false, false));
		}

		private float GetLaunchForce()
		{
			return launchForceCurve.Evaluate(movementController.GetDistanceToAttackTarget(false, false));
		}

		private float GetNavigateForce()
		{
			float distance = movementController.GetDistanceToAttackTarget(false, false);
			return navigateForceCurve.Evaluate(distance);
		}

		#endregion

		protected override void OnAfterActivateAction()
		{
			// Resets any range left stretched by an earlier activation.
			attackRange = origAttackRange;
		}

		protected override void InitAction()
		{
			origAttackRange = attackRange;
		}
	}
}
