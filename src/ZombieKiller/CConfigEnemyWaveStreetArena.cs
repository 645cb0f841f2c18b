/*
 * Four multiplayer arena setups, each overriding InitMapEnemyWaves to fill the inherited waves
 * list with three CWaveData entries and then calling CalculateRewardsPerZombie. Every wave is
 * built the same way. It is created with a first argument of interval, interval + 20 or interval +
 * 40, receives its CUnitData entries one at a time through AddUnit, and is then appended to waves.
 * Because interval stays 0, the three waves get 0, 20 and 40. Within every wave, units are listed
 * in ascending order of their second constructor argument, clustered around 0 to 3, 8 and 12.
 */
using UnityEngine;


namespace ZombieKiller
{
	/// <summary>
	/// Uses Spider and PrisonerPro only: 8 and 3 in wave 1 (11 units), 6 and 3 in wave 2 (9 units),
	/// and 8 and 1 in wave 3 (9 units). The third, fourth and fifth arguments are always 0, 1 and
	/// 0.
	/// </summary>
	public class CConfigEnemyWaveStreetArena6 : CConfigEnemyWaveMultiplayer
	{
		public CConfigEnemyWaveStreetArena6()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
			// interval is the shared base for all three wave offsets, so raising it shifts every
			// wave by the same amount; for example 5 gives 5, 25 and 45 while keeping the 20-unit
			// spacing.
			float interval = 0;
			
		// Wave 1
			newWave = new CWaveData( interval, EWaveType.None );
			// Units with equal second arguments, such as the three at 8 below, are separate
			// AddUnit entries. Changing one of them leaves the others in its group as they are.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			
			// Append only after the last AddUnit for this wave. Reassigning newWave afterwards
			// creates a new object, so waves already in the list are not changed by the next
			// wave's AddUnit calls.
			waves.Add( newWave );
			
		// Wave 2
			newWave = new CWaveData( interval + 20, EWaveType.None );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			
			waves.Add( newWave );
			
		// Wave 3
			newWave = new CWaveData( interval + 40, EWaveType.None );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			
			waves.Add( newWave );
			
			// Called after the final waves.Add, so the full three-wave list exists when it runs.
			// Keep any new wave above this call.
			CalculateRewardsPerZombie();
		}
	}

	/// <summary>
	/// Adds FootballPlayer to the Spider and PrisonerPro mix. Wave 1 holds 5 Spider, 3 PrisonerPro
	/// and 1 FootballPlayer (9 units), wave 2 holds 5, 1 and 2 (8 units), and wave 3 holds 5, 3 and
	/// 1 (9 units). The other arguments stay at 0, 1 and 0.
	/// </summary>
	public class CConfigEnemyWaveStreetArena7 : CConfigEnemyWaveMultiplayer
	{
		public CConfigEnemyWaveStreetArena7()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
			float interval = 0;
			
		// Wave 1
			newWave = new CWaveData( interval, EWaveType.None );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 3, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			// The only FootballPlayer in wave 1 is in the last group, at 12.
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );

			waves.Add( newWave );
			
		// Wave 2
			newWave = new CWaveData( interval + 20, EWaveType.None );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			// Two FootballPlayer entries share the 8 group, with one Spider between them in list
			// order.
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 8, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			
			waves.Add( newWave );
			
		// Wave 3
			newWave = new CWaveData( interval + 40, EWaveType.None );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			// Wave 3 opens with PrisonerPro at both 1 and 2, so its opening group has two of them
			// instead of the one in wave 2.
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );

			waves.Add( newWave );
			
			// Runs only after all three waves are in waves, in the same order as the other arenas.
			CalculateRewardsPerZombie();
		}
	}

	/// <summary>
	/// Uses Spider and PrisonerPro only, with exactly 10 units per wave and 8 Spider and 2
	/// PrisonerPro in each of the three waves. Only where the PrisonerPro entries fall in the
	/// second-argument order changes.
	/// </summary>
	public class CConfigEnemyWaveStreetArena8 : CConfigEnemyWaveMultiplayer
	{
		public CConfigEnemyWaveStreetArena8()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
			float interval = 0;
			
		// Wave 1
			newWave = new CWaveData( interval, EWaveType.None );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			// Wave 1's opening group skips the value 1 and runs 0, 2, 3.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );

			waves.Add( newWave );
			
		// Wave 2
			newWave = new CWaveData( interval + 20, EWaveType.None );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			// Wave 2 has four Spider entries at 12 and no PrisonerPro after its opening group.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			
			waves.Add( newWave );
			
		// Wave 3
			newWave = new CWaveData( interval + 40, EWaveType.None );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );

			waves.Add( newWave );
			
			// Called last, after wave 3 is appended.
			CalculateRewardsPerZombie();
		}
	}

	/// <summary>
	/// This is the only arena here whose first two waves use nonzero third and fifth arguments.
	/// Wave 1 uses 3 (4 for the 8 group) and 2, wave 2 uses 5 (6 for the 8 group) and 1, and wave 3
	/// returns to 0 and 0 and adds FootballPlayer.
	/// </summary>
	public class CConfigEnemyWaveStreetArena9 : CConfigEnemyWaveMultiplayer
	{
		public CConfigEnemyWaveStreetArena9()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
			float interval = 0;
			
		// Wave 1
			newWave = new CWaveData( interval, EWaveType.None );
			// The third argument is 3 for the 0 to 3 and 12 groups and 4 for the 8 group; the
			// fifth argument is 2 for all 11 units of this wave.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 1, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 2, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 4, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 4, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 4, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 12, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 3, 1, 2 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 3, 1, 2 ) );
			
			waves.Add( newWave );
			
		// Wave 2
			newWave = new CWaveData( interval + 20, EWaveType.None );

			// Same layout as wave 1 minus one Spider at 12 (10 units). The third argument is
			// raised to 5 (6 at 8) and the fifth is lowered to 1.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 1, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 2, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 6, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 8, 6, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 6, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 12, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 5, 1, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 5, 1, 1 ) );
			
			waves.Add( newWave );
			
		// Wave 3
			newWave = new CWaveData( interval + 40, EWaveType.None );
			// Third and fifth arguments are back to 0, as in the other arenas. This wave has two
			// FootballPlayer entries, at 2 and 8.
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 0, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.PrisonerPro, 1, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 2, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 3, 0, 1, 0 ) );

			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.FootballPlayer, 8, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 8, 0, 1, 0 ) );
			
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Spider, 12, 0, 1, 0 ) );

			waves.Add( newWave );
			
			// Runs after all three waves, including the two with nonzero extra arguments, are in
			// waves.
			CalculateRewardsPerZombie();
		}
	}
}
