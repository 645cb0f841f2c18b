/*
 * Editor-created asset for the buzzsaw mini-game. It adds to the shared mini-game settings a saw
 * spin speed and an accepted arc angle, each with its own increment value.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Buzzsaw Mini Game")]
	public class CConfigBuzzsawMiniGame : CConfigMiniGameBase
	{
		[Space(10)]
		[Header("<<<CLICK REGION>>>")]
		[Space(10)]
		[Tooltip( "Rychlost otáčení pily v procentech [0-100]. 0 = nejpomalejší, 100 = nejrychlejší." )]
		public float speed;
		[Tooltip("Přírůstek rychlosti otáčení.")]
		public float speedIncrement;
		
		[Tooltip("Úhel výřezu akceptovatelné části kruhu.")]
		public float angle;
		[Tooltip("Přírůstek úhlu.")]
		public float angleIncrement;
	}
}
