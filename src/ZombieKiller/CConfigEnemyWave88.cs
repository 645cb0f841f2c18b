/*
 * Adds one wave of 20 PrisonerPro units, generated by a loop, to waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 88
    public class CConfigEnemyWave88 : CConfigEnemyWave
    {
        public CConfigEnemyWave88() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // The float counter takes the exact values 0 through 19, so the loop adds 20 units.
            // Each unit's float argument is i * 1.4, which gives 0, 1.4, 2.8 and so on up to 26.6.
            for (float i=0;i < 20f; i++)
            { 
                waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, i*1.4f, 0, 1));
            }
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
