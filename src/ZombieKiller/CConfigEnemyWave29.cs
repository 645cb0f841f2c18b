/*
 * Schedules one wave holding a single BossBat. Because waveTime starts at 4 here, the wave's start
 * value is 4. CalculateRewardsPerZombie follows.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave29 : CConfigEnemyWave
    {
        public CConfigEnemyWave29 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 4.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.BossBat, 0, 5,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
