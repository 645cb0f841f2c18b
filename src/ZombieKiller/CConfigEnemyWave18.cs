/*
 * Builds one wave, created with startTime 0, that holds nine Surgery units. It adds the wave to
 * waves and calls CalculateRewardsPerZombie.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave18 : CConfigEnemyWave
    {
        public CConfigEnemyWave18() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave
            wavedata = new CWaveData(startTime, EWaveType.None);
            
            // The units form three groups of three. Each group has two units at second argument 0,
            // 4 or 8 with third arguments 3 and 2, then one unit 3 later (at 3, 7 or 11) with
            // third argument 1.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 4, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 4, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 7, 1, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 11, 1, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
