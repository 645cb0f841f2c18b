/*
 * Melee weapon asset that adds damage, separate 2D and 3D attack sound sets, and a repeat-on-hold
 * flag that defaults to true.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Weapon melee")]
	public class CConfigPlayerWeaponMelee : CConfigPlayerWeaponBase
	{
		[Space(10)]
		[Header("<<<MELEE REGION>>>")]
		[Space(10)]
		public int damage;
		
        [Header("--Melee - Audio")]
        [Header("--2D")]
        [Tooltip("Povinne! Attack sound for melee weapon")]
        public EGameMeleeAttackSounds meleeAttackSoundsType;
		
		[Header("--3D")]
		[Tooltip("Povinne! Attack sound for melee weapon")]
		public EGameMeleeAttackSounds meleeAttackSoundsType3D;
		
		public bool repeatOnHold = true;
		
	}
}
