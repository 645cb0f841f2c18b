/*
 * Builds one wave of three Clowns with start value waveTime + 6.0f, which is 6 because waveTime is
 * 0. CalculateRewardsPerZombie follows.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave31 : CConfigEnemyWave
    {
        public CConfigEnemyWave31 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime + 6.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 2,1,0));
			// The third Clown has second argument 5, while the first two share 0.
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 5, 1,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
