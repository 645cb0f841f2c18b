/*
 * Builds two waves: two Doctor units created with startTime 0, and four Surgery units created with
 * startTime + 17. Both are appended to waves before CalculateRewardsPerZombie runs.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave15 : CConfigEnemyWave
    {
        public CConfigEnemyWave15() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave
            wavedata = new CWaveData(startTime, EWaveType.None);

            // Both Doctor units share second argument 0 and differ in the third argument, 3 and 2.
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 0, 2, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave
            wavedata = new CWaveData(startTime + 17, EWaveType.None);

            // The second arguments are 0, 4, 15 and 20, leaving a gap of 11 after the second unit.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 4, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 15, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 20, 3, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
