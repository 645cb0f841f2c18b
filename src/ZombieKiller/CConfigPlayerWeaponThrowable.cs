using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Weapon throwable")]
	public class CConfigPlayerWeaponThrowable : CConfigPlayerWeaponBase
	{
		[Space(10)]
		[Header("<<<THROWABLE REGION>>>")]
		[Space(10)]
		public int damage;
		public Rigidbody throwableItemRigidbody; // Attached Rigidbody -> for gravity and explosion

		[Space(10)]
		[Header("<<<GRENADE REGION>>>")]
		[Space(10)]
		public float groundContactExplosionTime; // Time within grenade will blast ... after it touches the ground
		public bool repeatOnHold = true;
		
	}
}
