/*
 * Editor-created asset describing one multiplayer arena: its map, player count, level type, entry
 * requirements, glory won or lost, reward range, sprite paths and a translation key for the
 * locality name.
 */
using System;
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Multiplayer Arena")]
	public class CConfigMultiplayerArena : ScriptableObject
	{
		[Header("General")]
		public EMap multiplayerMapID;
		
		[Header("Players")]
		public int numberOfPlayers;
		
		[Header("Type of multiplayer level")]
		public ELevelType levelType;
		
		[Header("Game requirements")]
		public EWeaponId requiredWeaponToPlay;
		public int minGloryToPlay;
		
		[Header("Game rewards")]
		public int gainGlory;
		public int loseGlory;
		
		/// <summary>
		/// minReward and maxReward form a range. Nothing in this class requires minReward to be at
		/// most maxReward.
		/// </summary>
		[Space(5)]
		public int minReward;
		public int maxReward;

		[Header("Sprites")]
		[CObjectPath(typeof(Sprite))]
		[SerializeField] public string gunSprite;
		[CObjectPath(typeof(Sprite))]
		[SerializeField] public string badgeSprite;
		[Space(5)]
		[CObjectPath(typeof(Sprite))]
		[SerializeField] public string arenaLocationSprite;

		[Header("Translations")]
		public string localityTranslationKey;
	}
}
