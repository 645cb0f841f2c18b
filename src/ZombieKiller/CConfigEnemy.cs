/*
 * Editor-created asset describing one enemy kind: its type, a prefab path, attack and resistance
 * stats, movement speeds, nav-mesh sizing, life totals, per-body-part health and the sound sets it
 * uses. It holds only serialized data and has no logic of its own.
 */
using System;
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Enemy")]
	public class CConfigEnemy : ScriptableObject
	{
		public EEnemyType enemyType;
		
		[CObjectPath(typeof(UnityEngine.Object))]
		[SerializeField] public string prefabPath; //Path to enemy prefab

		// ENEMY STATS
		[Header("ENEMY STATS")]
		public int damage;
		public int specialDamage;
		public float attackRange; //Melee attack distance
		public float attackRate; //Time between melee attacks
		
		[Tooltip( "Resistance against hit force power from player weapon (can be GUN,TOOL,MELEE)." )]
		[Space(5)]
		public int hitForceResistance; //Resistance against hit force
		[Tooltip( "Resistance against Barrel explosion force" )]
		public int barrelForceResistance; //Resistance against explosion force

		[Tooltip( "Síla, která enemáka vyhodí do vzduchu po lasthitu." )]
		[Space(10)]
		public float lastHitForce;
		
		//Enemy walk behaviour
		[Space(10)]
		public float walkSpeed;
		public float crawlSpeed;

		[Tooltip("Pouze pokud má útok na dálku i na blízko.")]
		[Space(10)]
		public float closeAttackRange; /*if we have special weapon attack*/
		
		[Space(10)]
		public float navmeshRadius;
		public float baseOffset;

		[Tooltip("S jakým spožděním se začne jednotka generovat v bonus roundu.")]
		[Space(10)]
		public float bonusRoundStartDelay;
	
		// ENEMY HEALTH
		[Header("ENEMY HEALTH")]
		public int lives;
		[Space(10)]
		public int multiplayerLives;
		
		/// <summary>
		/// The header marks these as percentages. This class does not enforce any range on them or
		/// require that they add up to 100.
		/// </summary>
		[Header("Body parts - health [%]")]
		public int health_Head;
		[Tooltip("Např. BossDoubleDoctor.")]
		public int health_Head2;
		public int health_Body;
		[Tooltip("Když je tělo na 2 části. Např. Butcher.")]
		public int health_Body2;
		public int health_L_Arm;
		public int health_L_Hand;
		public int health_L_Thight;
		public int health_L_Leg;
		public int health_R_Arm;
		public int health_R_Hand;
		public int health_R_Thight;
		public int health_R_Leg;

		// AUDIO
		[Header("AUDIO")]
		[Tooltip( "Enemy sounds - attack" )]
		public EGameEnemyAttackSounds attackSound;
		[Tooltip( "Enemy sounds - idle" )]
		public EGameEnemyIdleSounds idleSound;
		[Tooltip( "Enemy sounds - death" )]
		public EGameEnemyDeathSounds deathSound;
		
		[Header("audio settings")]
		[MinMaxRange( 0f , 10f )]
		public RangedFloat idleSoundsTimeInterval;
		[Space(5)]
		[Tooltip("Enemy is gigant - sound is 2D")]
		public bool enemySound2D;
		[Tooltip("attack sound is shooter type")]
		public bool shooterTypeSound;
		/// <summary>
		/// This is the only audio flag that defaults to true. The other two start false on a new
		/// asset.
		/// </summary>
		[Tooltip("Idle sound is played on way to player")]
		public bool idleSoundOnWayToPlayer = true;
	}
}
