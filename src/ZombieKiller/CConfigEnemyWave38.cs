/*
 * Builds a single wave of seven Clowns, all with third argument 0, followed by
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave38 : CConfigEnemyWave
    {
        public CConfigEnemyWave38 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			// The entries at 0 and at 16 each appear twice, adding two Clowns with the same
			// values.
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 2, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 8, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 16, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 16, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 24, 0,1,0));
			waves.Add(waveData);

			
            CalculateRewardsPerZombie ();
        }
    }
}
