/*
 * Test wave setups on CConfigEnemyWave, each filling the inherited waves list and ending with
 * CalculateRewardsPerZombie, like the arena setups. Most build one wave at 0 with one or two
 * CUnitData entries. One builds 50 single-unit waves in a loop, and one copies its units from the
 * CConfigEnemyWaveCustom scriptable singleton.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	public class CConfigEnemyTest : CConfigEnemyWave
	{
		public CConfigEnemyTest()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
		// Wave 1
			newWave = new CWaveData( 0, EWaveType.None );
			
			int lane = 1;
			int count = 5;

			// The locals pass the third argument as count and the fourth as lane, so this one
			// entry carries count 5 and lane 1.
			newWave.AddUnit( new CUnitData( EEnemyType.Soldier, 0, count, lane, 0 ) );

			waves.Add( newWave );
			
			CalculateRewardsPerZombie();
		}
	}

	public class CConfigEnemyTestAdam : CConfigEnemyWave
	{
		public CConfigEnemyTestAdam()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
		// Wave 1
			newWave = new CWaveData( 0, EWaveType.None );
			int lane = 1;

			// Both entries share type, second argument 0, lane 1 and fifth argument 1; they differ
			// only in the third argument, 1 versus 2.
			newWave.AddUnit( new CUnitData( EEnemyType.Doctor, 0, 1, lane, 1 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Doctor, 0, 2, lane, 1 ) );

			waves.Add( newWave );
			
			CalculateRewardsPerZombie();
		}
	}

	public class CConfigEnemyTestAles : CConfigEnemyWave
	{
		public CConfigEnemyTestAles()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
		// Wave 1
			
			float interval = 3;

			// Builds 50 separate waves, not one wave with 50 units. Wave i starts at interval + i
			// (3 to 52), while its single unit's second argument is i * 4.6; for example i = 10
			// gives a wave at 13 and a unit at 46.0. The unit value exceeds the wave value from i
			// = 1 onward.
			for(int i = 0; i < 50; i++)
			{
				newWave = new CWaveData( interval + i, EWaveType.None );
				
				newWave.AddUnit( new CUnitData( EEnemyType.Burned, i * 4.6f, 6, 1, 0 ) );

				waves.Add( newWave );
			}
			
			CalculateRewardsPerZombie();
		}
	}
	
	public class CConfigEnemyWaveTestCustom: CConfigEnemyWave
	{
		public CConfigEnemyWaveTestCustom()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave = new CWaveData( 0, EWaveType.None );
			// Units are added in the singleton's list order into one wave at 0. An empty list
			// still appends a wave with no units, and if units is null the foreach throws
			// NullReferenceException.
			foreach (CUnitData currentUnit in CScriptableSingleton<CConfigEnemyWaveCustom>.Instance.units)
			{
				newWave.AddUnit( currentUnit );
			}

			waves.Add( newWave );
			
			CalculateRewardsPerZombie();
		}
	}
	
	public class CConfigEnemyTestJan : CConfigEnemyWave
	{
		public CConfigEnemyTestJan()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.
			
		// Wave 1
			newWave = new CWaveData( 0, EWaveType.None );
			
			int lane = 2;
			int count = 5;

			// Same shape as CConfigEnemyTest, but with BossBigRat and lane 2.
			newWave.AddUnit( new CUnitData( EEnemyType.BossBigRat, 0, count, lane, 0 ) );

			waves.Add( newWave );
			
			CalculateRewardsPerZombie();
		}
	}
}
