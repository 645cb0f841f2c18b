/*
 * Builds one wave, created with startTime 0, that opens with a BossDoubleDoctor unit and follows
 * with six Surgery units. It then adds the wave to waves and calls CalculateRewardsPerZombie.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave19 : CConfigEnemyWave
    {
        public CConfigEnemyWave19() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave -> Boss
            wavedata = new CWaveData(startTime, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.BossDoubleDoctor, 0, 3, 1, 0));

            // The Surgery units sit at second arguments 5, 10, 20, 25, 35 and 40, all after the
            // boss at 0, and alternate third arguments 3 and 2.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 5, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 10, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 20, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 25, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 35, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 40, 2, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
