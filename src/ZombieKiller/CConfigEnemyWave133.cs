/*
 * Builds two identical waves of five Dog units each, created with startTime 0 and startTime + 20.
 * A loop generates the units instead of listing them, and CalculateRewardsPerZombie is called
 * after both waves are added.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave133 : CConfigEnemyWave
    {
        public CConfigEnemyWave133() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;
            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);

            // The float counter runs from i = 0 to 4, which gives second arguments 0, 2.6, 5.2,
            // 7.8 and 10.4. Every unit passes 0 as its third argument.
            for (float i = 0; i < 5; i++)
            {
                wavedata.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0, 1, 0));
            }

            waves.Add(wavedata);

            wavedata = new CWaveData(startTime + 20, EWaveType.None);

            for (float i = 0; i < 5; i++)
            {
                wavedata.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0, 1, 0));
            }

            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
