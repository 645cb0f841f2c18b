/*
 * Declares an enemy type that adds nothing to the CEnemyBase it derives from.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class CEnemy : CEnemyBase
	{
	}
}
