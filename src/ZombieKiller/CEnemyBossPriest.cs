/*
 * Priest boss with a scripted entrance and an attack choice that forces its special move on a
 * countdown. Activation starts the survivors' shooting effect, delays activity and schedules the
 * roof action and a first attack on timers. The RoofActionEnd and IntroActionEnd entries go on
 * with the intro, including a victim whose head is bitten off with a burst of pooled blood.
 * UseAttackType forces type 2 on the first attack and then uses GetAttackType, whose countdown
 * guarantees type 2 at least once every attackChoiceNumber attacks. On death it stops the effect
 * and music, plays the death state and slides away from the player.
 */
using UnityEngine;
using SolvoTix;
using System;

namespace ZombieKiller
{
	public class CEnemyBossPriest: CEnemyBase
	{
		[SerializeField,Tooltip("Povinne! - Survivors group shooting at boss .")]
		private CGroupShootingEffect battleGroupShooting;

		[SerializeField,Tooltip("Jednou za x útoků musí zvolit útok na hráče.")]
		private int attackChoiceNumber = 4;
		/// <summary>
		/// Countdown reset to attackChoiceNumber on activation and after each type 2, and
		/// decremented after every other choice.
		/// </summary>
		private int attackChoiceProbabilty;

		[SerializeField,Tooltip("Oběť, které priest ukousne hlavu.")]
		private GameObject man;
		[SerializeField]
		private GameObject manHead;

		#region UseAttackType

		protected override void UseAttackType()
		{
			int type;
			// The first attack after creation is always the special one, type 2.
			if (firstAttack)
			{
				type = 2;
				firstAttack = false;
			}
			else
			{
				type = GetAttackType();
			}

			// 0 gives Attack_type -1, 1 gives Attack_type 1, and 2 gives Attack_special 1.
			switch (type)
			{
				case 0:
					animatorController.SetAnimatorFloat("Attack_type", -1, 0.5f);
					animatorController.SetAnimatorFloat("Attack_special", 0, 0.5f);
					break;
				case 1:
					animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
					animatorController.SetAnimatorFloat("Attack_special", 0, 0.5f);
					break;
				case 2:
					animatorController.SetAnimatorFloat("Attack_type", 0, 0.5f);
					animatorController.SetAnimatorFloat("Attack_special", 1, 0.5f);
					break;
			}
		}

		private int GetAttackType()
		{
			// Range(0, n) for ints gives 0 with chance 1 in n; with attackChoiceNumber 4 the
			// chances run 1/4, 1/3, 1/2 and then certain, since Range(0, 1) is always 0.
			if (UnityEngine.Random.Range(0, attackChoiceProbabilty) == 0)
			{
				attackChoiceProbabilty = attackChoiceNumber;
				return 2;
			}
			else
			{
				attackChoiceProbabilty--;
				// Returns 0 or 1 at random, since the upper bound of the int overload is excluded.
				return UnityEngine.Random.Range(0, 2);
			}
		}

		#endregion

		private bool firstAttack = true;

		protected override void OnAfterActivateAction()
		{
			movementController.TurnToAttacktarget(1);
			// The countdown starts full, and activity is pushed 15 seconds ahead for the intro.
			attackChoiceProbabilty = attackChoiceNumber;
			activityStart =  Time.time + 15;
			
		   
			// battleGroupShooting must be assigned in the inspector; the assert checks it before
			// it is used.
			CAssert.IsAssigned(battleGroupShooting);
			battleGroupShooting.PlayShootingEffect();

			//Šery odejdou dozadu
			this.Timer(() => movementController.ChangeState(false,0.5f), 1f);


			//Hraj dere/hrbi se 
			animatorController.SetAnimatorLayer(3, 1);

			// Intro timeline from activation: state change at 1 second, roof at 2.5, Attack true
			// at 3.7 and false at 4.5.
			float roofActionStart = 2.5f;

			//Střecha spadne
			this.Timer(() => CSingleton<CGameController>.Instance.mapController.interactableObject.SetBool("RoofAction", true), roofActionStart);

			//Priest utoci
			this.Timer(() => animatorController.SetAnimatorBool("Attack", true), roofActionStart+1.2f);
			this.Timer(() => animatorController.SetAnimatorBool("Attack", false), roofActionStart+2);
			
		}

		#region Animation events

		[Beebyte.Obfuscator.SkipRename]
		public void animation_RoofActionEnd()
		{
			// Each timer below counts from this call: state, attack pose and a 12 second activity
			// delay at 2 seconds, victim shown at 3, bite at 6.
			float strt = 2;

			//Hraj a hrbi se
			this.Timer(() => movementController.ChangeState(true, 0.5f), strt);
			this.Timer(() => animatorController.SetAnimatorBool("Attack", true), strt);
			this.Timer(() => animatorController.SetAnimatorFloat("Attack_special", -1, 0.5f), strt);
			this.Timer(() => animatorController.SetAnimatorFloat("Attack_type", 0, 0.5f), strt);
			this.Timer(() => man.SetActive(true), strt+1);
            this.Timer(() => manHead.SetActive(true), strt+1);
			this.Timer(BiteHeadOff, strt + 4);
			this.Timer(() => activityStart = Time.time + 12, strt);
		}

		private void BiteHeadOff()
		{
			//dam pauzu abych to zpomalil
			this.Timer(() => man.SetActive(false), 1.0f);
			// The head hides at once while the body stays another second.
			manHead.SetActive(false);
			//fx

			int max = 10;
			// Ten bursts at i / 20 seconds, spreading blood over 0 to 0.45 seconds.
			for (int i = 0; i < max; i++)
			{
				this.Timer(PlayBloodEffect, (float)i / (max * 2));
			}
		}

		void PlayBloodEffect()
		{
			GameObject blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>(7).gameObject;
			float randomAngle = UnityEngine.Random.Range(0, 360f); 
			// Euler angles come out as (a, a + 1, a) for random a, so each burst faces a random
			// way.
			blood.transform.rotation = Quaternion.Euler(Vector3.up + new Vector3(randomAngle, randomAngle, randomAngle));
			blood.transform.position =  man.transform.position;
			
			// Each blood object goes back to its pool after 2 seconds.
			CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, 2);

			blood.SetActive(true);
		}

		[Beebyte.Obfuscator.SkipRename]
		public void animation_IntroActionEnd()
		{
			animatorController.SetAnimatorBool("Attack", false);
			// Activity waits 4 seconds, and Attack(true) is called after 3.
			activityStart = Time.time+4;
			this.Timer(() => Attack(true), 3);
		}

		#endregion

		protected override void AfterDeathAction()
		{
			battleGroupShooting.StopShootingEffect();
			CSingleton<CZombieKiller>.Instance.soundManager.StopFightMusicWithTween();

			// The nav agent is disabled first so it does not fight the tween in MoveFromPlayer.
			movementController.navMeshAgent.enabled = false;
			animatorController.SetAnimatorBool("Dead", true);
			animatorController.SetAnimatorLayer(3, 0, 0.5f);
			MoveFromPlayer();


			CheckIfIsDeadAndStill(5, 0, 0);
		}

		private void MoveFromPlayer()
		{
			// posune se do na z vektory protilehle vektoru od playera
			Vector3 toMove = this.transform.position - movementController.attackTargetTransform.position;
			// Tweens 6 units along the direction from the attack target to the boss, over 2
			// seconds.
			LeanTween.move(gameObject, gameObject.transform.position+ toMove.normalized * 6, 2);
		}
	}
}
