/*
 * Base ScriptableObject with no create-menu entry of its own. It is extended by the melee,
 * shooter, throwable, tools and usable weapon configs. It holds weapon identity, shop linkage,
 * prefab references, range, force and attack rate, and crosshair and recoil tuning.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	public class CConfigPlayerWeaponBase : ScriptableObject
	{
		[Space(10)]
		[Header("<<<GENERAL REGION>>>")]
		[Space(10)]
		[Space(2)]
		public bool dualWeapon; // if we have 2 weapons
		[Space(2)]
		[Tooltip("Sniper/ grenade/ melee")]
		public bool progressiveDamage; // if weapon damage raise by shot
		[Space(2)]
		[Tooltip("Change weapon behaviour ... if weapon is shopItem")]
		public bool isShopItem;
		[Space(2)]
		[Tooltip("ID of shop item")]
		public EShopItemID shopItemID; // if isShopItem == true
		
		[Header("Weapon TYPE - PROJECTILE/MEELE")]
		public EWeaponType WeaponType;

		[Header("Weapon ID")]
		public EWeaponId WeaponID;
		public string nameGun;

		/// <summary>
		/// The weapon prefab is a direct reference, but the ghost weapon below is stored only as a
		/// path string.
		/// </summary>
		public GameObject prefabToWeapon;
		
		[CObjectPath(typeof(UnityEngine.Object))]
		[SerializeField] public string prefabPathGhostWeapon; //Path to ghost weapon - AVAILABLE FOR DUAL WEAPONS USING
	
		[Space(7)]
		public float weaponRange;
		public float hitForce;
        public float hitForceItems;
        public float attackRate;
        

		[Header("--General - Crosshair")]
        public ECrosshairType crosshair;
        public float crosshairPulse;
        [Space(5)]
        public float increasePulseSpeed;
        public float decreasePulseSpeed;
        public float AddDecreasePulseSpeed;

        [Space(3)]
        public float maximalRecoil;
		
		/// <summary>
		/// Range limits the inspector value to between 0.1 and 100, and new assets start at 10.
		/// </summary>
		[Tooltip("Visual ... Range 0.1f - 100f (najvacsi po najmensi crosshair)")]
        [Range(0.1f, 100f)]
        public float visualRecoilCoefficient = 10;


    }
}
