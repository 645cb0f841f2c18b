/*
 * Builds one wave at start value 4, since waveTime is 4. It pairs a BossMutant with a Clown whose
 * second argument is 16, then CalculateRewardsPerZombie runs.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave39 : CConfigEnemyWave
    {
        public CConfigEnemyWave39 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 4.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.BossMutant, 0, 5,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 16, 1,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
