/*
 * Butcher boss that picks Attack_type -1 or 1 at random, roughly evenly, for each attack.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CEnemyBossButcher : CEnemyBase
	{
		protected override void UseAttackType()
		{
			float rnd = Random.Range(-1f, 1f);
			animatorController.SetAnimatorFloat("Attack_type", rnd < 0 ? -1 : 1);
		}
	}
}
