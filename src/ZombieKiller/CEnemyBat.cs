/*
 * Bat enemy that always sets Attack_type to 1 when it picks an attack.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CEnemyBat : CEnemyBase
	{
		[SerializeField]
		float NAVMESH_WALK_RADIUS;

		protected override void UseAttackType()
		{
			animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
		}
	}
}
