/*
 * Boss that attacks by throwing a needle, driven entirely by public entries called in order rather
 * than by UseAttackType. PickupNeedle shows a display needle; ThrowNeedle hides it, takes a pooled
 * needle, parents it to throwBone and stops reacting to hits; ReleaseNeedle arms it with normal
 * damage and lets it go. HitTargetFromNeedle lets the needle land its hit on the target.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyBossDoubleDoctor: CEnemyBase
	{
		[SerializeField]
		private Transform throwBone;

		[SerializeField,Tooltip("Objekt jehly použitý v animaci.")]
		private GameObject needleAnimObject;

		private CDoctorNeedle activeNeedle;

		protected override void UseAttackType()
		{
			//pass
		}

		#region Animation

		[Beebyte.Obfuscator.SkipRename]
		public void animation_PickupNeedle()
		{
			// Display needle for the pickup motion; ThrowNeedle hides it again when the real
			// needle appears.
			needleAnimObject.SetActive(true);
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ThrowNeedle()
		{
			ThrowNeedle();
		}

		private void ThrowNeedle()
		{
			//smazu starej model pro animace
			needleAnimObject.SetActive(false);

			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(
					EGameEnemyAdditionalSounds.DoubleDoctorThrowSyringe,
					audioHandle);

			Transform needle = CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects.Get<Transform>((int)EInteractiveObject.DoctorNeedle);
			needle.parent = throwBone;
			needle.localPosition = Vector3.zero;
			needle.gameObject.SetActive(true);
			// Kinematic and parented, so the needle follows throwBone until it is released.
			needle.GetComponent<Rigidbody>().isKinematic = true;

			activeNeedle = needle.GetComponentInChildren<CDoctorNeedle>();
			activeNeedle.hittable = false;
			// The boss ignores hits from here until ReleaseNeedle sets reactsOnHit back to true.
			reactsOnHit = false;

			float throwAnimEndDuration = 0.1f;

			// zamkne attack na 0.3 sekundy po hodu
			activityStart = Time.time + throwAnimEndDuration + 0.3f;
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_ReleaseNeedle()
		{
			ReleaseNeedle();
		}

		[Beebyte.Obfuscator.SkipRename]
		public void HitTargetFromNeedle()
		{
			// Public entry that applies a normal hit, with false passed, on the current attack
			// target.
			HitAttackTarget(false);
		}

		private void ReleaseNeedle()
		{
			// Uses damage, not specialDamage; Init comes before ReleaseObject so the needle is
			// armed when it flies.
			activeNeedle.Init(this, damage);
			activeNeedle.ReleaseObject();

			reactsOnHit = true;
		}


		#endregion
	}
}
