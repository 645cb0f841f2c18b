/*
 * Melee tool weapon that attacks by raycasting. InitWeaponConfig has to run first, because Update
 * does nothing until it sets weaponInitialized and weaponSwitchedOn. After that, each frame in
 * which the weapon controller is in Attacking and the attackRate cooldown has passed, Attack casts
 * a ray from the screen center along the weapon's forward. It pushes, damages and plays a sound on
 * whatever the ray hits, then plays one of three random attack clips. ActionAfterAttack returns
 * the controller to Idle unless repeatOnHold is set. animator.speed is shared state: it is reset
 * to 1 before each attack, switch or game end, then rescaled per attack clip.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	/// <summary>
	/// Unity adds an Animator when this component is added, since every attack, draw, switch-off
	/// and end state is played on it.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class CFPSWeaponTools : CFPSWeaponBase
	{
		#region Variables
		// Reference to weapon config with all parameters.
		private CConfigPlayerWeaponTools				configWeapon;
		private float 									weaponSpread;
		private float 									weaponSpreadLevel;

		/// <summary>
		/// All three clips are asserted in InitialCheck, and their lengths set animator speed in
		/// EffectsOfAttack, so each must be assigned.
		/// </summary>
		[SerializeField]
		[Tooltip("Povinne! Reference to attack 1 animation clip")]
		private AnimationClip 							attackAnimationClip1;

		[SerializeField]
		[Tooltip("Povinne! Reference to attack 2 animation clip")]
		private AnimationClip 							attackAnimationClip2;

		[SerializeField]
		[Tooltip("Povinne! Reference to attack 3 animation clip")]
		private AnimationClip 							attackAnimationClip3;
		#endregion

		#region Public
		/// <summary>
		/// Both branches return configWeapon.damage, so progressiveDamage does not change a tool's
		/// damage.
		/// </summary>
		private int WeaponDamage
		{
			get
			{
				if (progressiveDamage)
				{
					return configWeapon.damage;
				}
				else
				{
					return configWeapon.damage;
				}
			}
		}
		#endregion

		#region MonoBehaviour
		void Update()
		{
			if (!weaponInitialized ||
				!weaponSwitchedOn) { return; }

			// nextAttack moves one attackRate ahead of now, e.g. attackRate 0.6 at time 10.0
			// blocks the next swing until after 10.6. Speed is reset first so EffectsOfAttack
			// starts from 1.
			if (WeaponController.State == EWeaponState.Attacking &&
				Time.time > nextAttack)
			{
				SetAnimatorToDefault();
				nextAttack = Time.time + configWeapon.attackRate;
				Attack();
				ActionAfterAttack();
			}
		}

		/// <summary>
		/// Deactivating the GameObject also stops Update, so no attack can start while inactive.
		/// </summary>
		public override void ActivateWeapon(bool pActivated)
		{
			if (pActivated)
			{
				gameObject.SetActive(true);
				SetInitialCrosshair();
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		#endregion

		#region CFPSWeaponBase interface
		public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
		{
			// On any other config type only an error is logged; weaponInitialized stays false and
			// Update keeps returning early.
			if (pWeaponConfig is CConfigPlayerWeaponTools)
			{
				this.configWeapon = (CConfigPlayerWeaponTools) pWeaponConfig;

				// base weapon init
				this.InitialCheck();

				this.progressiveDamage = this.configWeapon.progressiveDamage;
				this.weaponIsShopItem = this.configWeapon.isShopItem;

				this.weaponSwitchedOn = true; //defalt weapon is switched on
				this.weaponInitialized = true; //flag-> weapon has finished initialization
			}
			else
			{
				CDebug.LogError("CFPSWeaponTools -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponTools");
			}
		}

		public override void OnIdleActions()
		{

		}

		public override bool CanReload()
		{
			return false;
		}

		public override void StartReload()
		{

		}

		public override void CheckHudForWeaponType()
		{
			CSingleton<CGameController>.Instance.hud.AdjustHudForWeaponType(configWeapon.WeaponType, weaponIsShopItem, ELevelType.None);
		}

		public override void DoSwitchOn()
		{
			weaponSwitchedOn = true;

			SetAnimatorToDefault();
			// Layer -1 plays the state on the first layer that has it, and time 0 restarts it even
			// if it is already playing.
			animator.Play("Draw", -1, 0f);

			CheckHudForWeaponType();
		}

		public override void DoSwitchOff()
		{
			weaponSwitchedOn = false;
			SetAnimatorToDefault();

			animator.Play("SwitchOff", -1, 0f);
		}

		public override void OnGameEnd(bool pPlayerSurvived)
		{
			if (pPlayerSurvived)
			{
				SetAnimatorToDefault();
				animator.Play("Idle", -1, 0f);
			}
			else
			{
				weaponSwitchedOn = false;
				SetAnimatorToDefault();
				animator.Play("Death", -1, 0f);
			}
		}

		/// <summary>
		/// Not applicatble for this weapon, return false everytime
		/// </summary>
		/// <param name="pState"></param>
		/// <returns></returns>
		public override bool SetAiming(bool pState)
		{
			return false;
		}

		protected override void SetInitialCrosshair()
		{
            if (configWeapon.crosshair == ECrosshairType.None)
			{
				WeaponController.enabledCrosshair = false;
				CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(false);
			}
			else
			{
				WeaponController.enabledCrosshair = true;
				CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(true);
				// The ECrosshairType value, cast to int, selects which crosshair the HUD shows.
				CSingleton<CGameController>.Instance.hud.crosshair.EnableCrosshair((int)configWeapon.crosshair);
				CSingleton<CGameController>.Instance.hud.crosshair.SetMinimumSpread(weaponSpread / (configWeapon.visualRecoilCoefficient + configWeapon.visualRecoilCoefficient / crosshairSpread));
				actualCrosshairSpread = weaponSpread + CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(0);
				CSingleton<CGameController>.Instance.hud.crosshair.SetDecreaseSpeed(configWeapon.decreasePulseSpeed + (weaponSpreadLevel * configWeapon.AddDecreasePulseSpeed));
				CSingleton<CGameController>.Instance.hud.crosshair.SetIncreaseSpeed(configWeapon.increasePulseSpeed);
				CSingleton<CGameController>.Instance.hud.crosshair.SetMaximalRecoil(configWeapon.maximalRecoil);
			}
		}
		#endregion

		#region Region: Class implementation ============================================================================
		private void InitialCheck()
		{
			CAssert.IsAssigned(attackAnimationClip1);
			CAssert.IsAssigned(attackAnimationClip2);
			CAssert.IsAssigned(attackAnimationClip3);
		}

		private void SetAnimatorToDefault()
		{
			animator.speed = 1;
		}

		private void Attack()
		{
			AttackWithRaycast();
			EffectsOfAttack();
		}

		private void AttackWithRaycast()
		{
			// A viewport point at zero depth lies at the camera itself, so the ray starts from the
			// camera center.
			Vector3	shootVector		= CSingleton<CGameController>.Instance.fpsCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
			Vector3	fwd				= transform.forward;
			Quaternion quaternionRot = Quaternion.LookRotation(fwd);
			// Rotating Vector3.forward by LookRotation(fwd) gives fwd as a unit vector.
			Vector3	rayDirection	= quaternionRot * Vector3.forward;

			RaycastHit hit;

			// A miss within weaponRange does nothing: no damage, force or sound.
			if (Physics.Raycast(shootVector, rayDirection, out hit, configWeapon.weaponRange))
			{
				CPartialDamageHandler	partialDamageHandler	= hit.collider.GetComponent<CPartialDamageHandler>();
				Rigidbody				rigidbody				= hit.collider.GetComponent<Rigidbody>();
				CHittableObject			hittableObject			= hit.collider.GetComponent<CHittableObject>();
				CHitMaterialSound		hitMaterialSound		= hit.collider.GetComponent<CHitMaterialSound>();

				// Free rigidbodies are pushed into the surface, opposite the hit normal. Those on
				// layer 10 are skipped, as are objects that have a partial damage handler, since
				// that handler applies its own hitForce.
				if (rigidbody != null && rigidbody.gameObject.layer != 10 && partialDamageHandler == null)
				{
					rigidbody.AddForce(-hit.normal * configWeapon.hitForceItems);
				}

				// Shoot Partial Damage Handler
				if (partialDamageHandler != null)
				{
					partialDamageHandler.HitPosition(hit.point, false, 0);
					partialDamageHandler.RecievePartialDamage(WeaponDamage, -rayDirection.normalized, configWeapon.hitForce, true, true, 1, true, true);
				}

				// Shot Hittable Object
				if (hittableObject != null)
				{
					// In this context we do not need the value of velocityVector
					hittableObject.RecieveHit(WeaponDamage, Vector3.zero, 0f);
				}

				// Try Play Material Sound
				if (hitMaterialSound != null)
				{
					hitMaterialSound.PlayHitSound();
				}
			}
		}

		private void ActionAfterAttack()
		{
			// With repeatOnHold false, one swing drops the controller back to Idle, so the button
			// must be pressed again.
			if (!configWeapon.repeatOnHold)
			{
				SetIdle();
			}
		}

		/// <summary>
		/// Set Idle state from animator,  to prevent ping-pong effect
		/// </summary>
		private void SetIdle()
		{
			CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Idle, false);
		}

		/// <summary>
		/// Plays attack animation and sound
		/// </summary>
		private void EffectsOfAttack()
		{
			if (configWeapon.crosshair != ECrosshairType.None)
			{
				actualCrosshairSpread = WeaponDamage + CSingleton<CGameController>.Instance.hud.crosshair.AddImpulse(configWeapon.crosshairPulse);
			}

			// The integer overload excludes the upper bound, so rnd is 0, 1 or 2, one per attack
			// clip.
			int rnd = Random.Range(0, 3);
			float animationLength = 0;

			switch (rnd)
			{
				case 0:
					animator.Play("Attack 1", -1, 0f);
					// Speed is the inverse of the scaled length, e.g. clip 0.5 s with coefficient
					// 2 gives animationLength 1 and speed 1; coefficient 1 gives speed 2.
					animationLength = attackAnimationClip1.length * configWeapon.attack1ClipLengthCoefficient;
					animator.speed = 1.0f / animationLength;
					break;
				case 1:
					animator.Play("Attack 2", -1, 0f);
					animationLength = attackAnimationClip2.length * configWeapon.attack2ClipLengthCoefficient;
					animator.speed = 1.0f / animationLength;
					break;
				case 2:
					animator.Play("Attack 3", -1, 0f);
					animationLength = attackAnimationClip3.length * configWeapon.attack3ClipLengthCoefficient; 
					animator.speed = 1.0f / animationLength;
					break;
			}

			// The sound receives the same scaled length so it can match the chosen swing.
			CSingleton<CZombieKiller>.Instance.soundManager.PlayMeleeWeaponAttackSound2D(configWeapon.toolMeleeAttackSoundsType, animationLength);
		}

		void OnDestroy()
		{

		}
		#endregion
	}
}
