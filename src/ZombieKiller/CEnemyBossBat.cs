/*
 * Boss bat that always uses Attack_type 1 and, when it hits its target, asks the mini games
 * manager to try to start a mini game.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CEnemyBossBat : CEnemyBase
	{
		protected override void UseAttackType()
		{
			animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
		}

		protected override void HitAttackTargetAction()
		{
			SolvoTix.CSingleton<CGameController>.Instance.miniGamesManager.TryPlayMiniGame(this);
		}
	}
}
