/*
 * Tutorial setup with one wave at 0 holding nine Burned entries, followed by
 * CalculateRewardsPerZombie. The entries are added in three groups at second argument 0, 8 and 16,
 * and each group has third argument 1, 2 and 3.
 */
using UnityEngine;


namespace ZombieKiller
{
	public class CConfigEnemyWaveTutorial : CConfigEnemyWave
	{
		public CConfigEnemyWaveTutorial()
		{
		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData newWave; // Keep track of the active wave.

			float interval = 0;

			// Wave 1
			newWave = new CWaveData( interval, EWaveType.None );
			// Within each group only the third argument changes; the fourth is 1 and the fifth is
			// 0 for all nine units.
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 0, 1, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 0, 2, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 0, 3, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 8, 1, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 8, 2, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 8, 3, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 16, 1, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 16, 2, 1, 0 ) );
			newWave.AddUnit( new CUnitData( EEnemyType.Burned, 16, 3, 1, 0 ) );
			
			waves.Add( newWave );

			CalculateRewardsPerZombie();
		}
	}
}
