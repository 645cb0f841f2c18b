/*
 * Tool weapon asset that adds damage, one attack sound set, a repeat-on-hold flag and three attack
 * clip length coefficients. The flag defaults to true and the coefficients default to 1.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Weapon tools")]
	public class CConfigPlayerWeaponTools : CConfigPlayerWeaponBase
	{
		[Space(10)]
		[Header("<<<TOOLS REGION>>>")]
		[Space(10)]
		public int damage;
		
		[Header("--Tools - Audio")]
		[Tooltip("Povinne! Attack sound for melee tool weapon")]
		public EGameMeleeAttackSounds toolMeleeAttackSoundsType;
		
		public bool repeatOnHold = true;
		
		[Header("--Tools - Animation clip coeff - length")]
        public float attack1ClipLengthCoefficient = 1;
        public float attack2ClipLengthCoefficient = 1;
        public float attack3ClipLengthCoefficient = 1;
	}
}
