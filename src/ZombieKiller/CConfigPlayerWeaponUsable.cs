/*
 * Usable weapon asset that adds an effect number and a repeat-on-hold flag, which defaults to
 * true.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Weapon usable")]
	public class CConfigPlayerWeaponUsable : CConfigPlayerWeaponBase
	{
		[Space(10)]
		[Header("<<<USABLE REGION>>>")]
		[Space(10)]
		public int effectNumber;
		
		public bool repeatOnHold = true;
	}
}
