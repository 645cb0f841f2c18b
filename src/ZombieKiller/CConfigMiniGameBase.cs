/*
 * Shared base asset for mini-game configs, such as the buzzsaw and swipe configs. It holds the
 * type, the day the game becomes available, time limits and a push-back force.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigMiniGameBase : ScriptableObject
	{
		[Space(10)]
		[Header("<<<GENERAL REGION>>>")]
		[Space(10)]
		[Tooltip( "MiniGame enum type." )]
		public EMiniGameType miniGameType;
		[Tooltip( "Mini Game bude dostupna tento den na zavolanie." )]
		public int dayOfMinigame;
		[Tooltip( "Přírůstek času na dokončení minihry." )]
		public int timeToCompleteIncrement;
		
		[Space(10)]
		[Tooltip("Swipe Game 1/ Touch game lvl 60... skor na poznacenie pre nas.")]
		public string optionalMiniGameName = string.Empty;
		/// <summary>
		/// The defaults of 5 and 500 apply only to newly created assets. Saved assets keep their
		/// serialized values.
		/// </summary>
		[Tooltip("Čas na dokončení minihry.")]
		public int timeToComplete = 5;
		[Tooltip("Síla, kterou bude enemák odhozen při výhře minihry.")]
		public int pushBackForce = 500;
	}
}
