/*
 * Projectile weapon asset built on the base weapon config. Damage, ammo, spread and reloading each
 * form an upgrade group, alongside a next-level cost, a whole-gun cost and a level cap. It also
 * sets the shooting mode, multi-bullet and burst counts, 2D and 3D sound sets, particle scaling
 * and animation clip coefficients.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Weapon shooter")]
	public class CConfigPlayerWeaponShooter : CConfigPlayerWeaponBase
	{		
		[Space(10)]
		[Header("<<<SHOOTER REGION>>>")]
		[Space(10)]
		public bool aimEnabled;
        [Space(3)]
		public int costFullGun;
        /// <summary>
        /// Each stat group below repeats one pattern: a base value, an Add amount and a Cost. Ammo
        /// also has a ceiling, ammoMaximal.
        /// </summary>
        [Space(7)]
        public float damage;
        public float damageAdd;
        public int damageCost;
        
        [Space(7)]
        public int ammo;
        public int ammoAdd;
        public int ammoCost;
        public int ammoMaximal;
        
        [Space(7)]
        public float spread;
        public float spreadAdd;
        public int spreadCost;

        [Space(7)]
        public float reloading;
        public float reloadingAdd;
        public int reloadingCost;
        
        [Space(10)]
        public int nextLevelCost;
		public bool useMultipleBullets; // Shotgun, minigun ... used for WeaponType is projectile
		public int numberBullets; // if useMultipleBullets == true, how many bullets for shot
		[Tooltip("Only if projectile type == EProjectileType.SemiAutomaticBursts - implicit is 0 , Used ONLY by semi-automatic guns, how many bullets will gun fire before set state to Idle")]
		public int semiAutomaticNumberOfBullets; // Used ONLY by semi-automatic guns, how many bullets will gun fire before set state to Idle
		
		[Header("--Projectile - Audio")]
		[Header("--2D")]
		[Tooltip("Povinne! Reloading sound for gun")]
		public EGameReloadingSounds reloadingSoundsType;
		[Tooltip("Povinne! Shooting sound for gun")]
		public EGameShootingSounds shootingSoundsType;
		[Tooltip("Povinne! Casings/Shells sound for gun")]
		public EGameCasingsShellsSounds casingsShellsSoundsType;
		[Tooltip("Povinne! Empty shoot click for gun")]
		public EGameEmptyWeaponClickSounds emptyClickSoundsType;
		
		[Header("--3D")]
		[Tooltip("Povinne! Reloading sound for gun")]
		public EGameReloadingSounds reloadingSoundsType3D;
		[Tooltip("Povinne! Shooting sound for gun")]
		public EGameShootingSounds shootingSoundsType3D;
		[Tooltip("Povinne! Casings/Shells sound for gun")]
		public EGameCasingsShellsSounds casingsShellsSoundsType3D;
		[Tooltip("Povinne! Empty shoot click for gun")]
		public EGameEmptyWeaponClickSounds emptyClickSoundsType3D;

		/// <summary>
		/// Both particle fields are marked required, but only the percentage has a range limit: 0
		/// to 4 in the inspector.
		/// </summary>
		[Header("--Particles")]
		[Tooltip("Povinne! reduce/increase number of particles (float percentahe .. 1 == 100%)")]
		public bool adjustNumberOfParticles;
		[Tooltip("Povinne! minimum particles 0% , maximum 400%")]
		[Range(0f, 4f)]
		public float particlePercentage;
		
		/// <summary>
		/// New assets start with maxLevel 5. TypeOfShooting defaults to Automatic, and the three
		/// clip coefficients default to 1.
		/// </summary>
		[Space(7)]
		public int maxLevel = 5; // Maximum gun level, where after asking for next level we buy the whole gun
		
		[Space(10)]
		[Tooltip("Set if WeaponType is projectile")]
		public EProjectileType TypeOfShooting = EProjectileType.Automatic;

		[Header("--Projectile - Animation clip coeff - length")]
		public float reloadClipLengthCoefficient = 1;
		public float fireClipLengthCoefficient = 1;
		public float aimFireClipLengthCoefficient = 1;
	}
}
