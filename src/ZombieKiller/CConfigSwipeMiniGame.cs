/*
 * Swipe mini-game asset that adds the swipe count needed to finish, default 5, and its increment
 * to the shared mini-game settings.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Swipe Mini Game")]
	public class CConfigSwipeMiniGame : CConfigMiniGameBase
	{
		[Tooltip("Počet swipů na dokončení minihry.")]
		[Space(10)]
		[Header("<<<SWIPE REGION>>>")]
		[Space(10)]
		public int swipesNeeded = 5;
		[Tooltip("Přírůstek počtu swipů na dokončení minihry.")]
		public int swipesNeededIncrement;
	}
}
