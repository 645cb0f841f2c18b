/*
 * Builds three waves, created with startTime plus 0, 8 and 18. The first two are identical groups
 * of three Surgery units, and the third holds one Doctor unit. Each wave goes into waves in order
 * before CalculateRewardsPerZombie is called.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave16 : CConfigEnemyWave
    {
        public CConfigEnemyWave16() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave -> 3 cirujanos
            wavedata = new CWaveData(startTime, EWaveType.None);
            // Two units sit at second argument 0 with third arguments 3 and 2, then one at 3 with
            // third argument 1, and wave 1 repeats this.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave -> 3 cirujanos
            wavedata = new CWaveData(startTime + 8, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));
            waves.Add(wavedata);

            //2. NormalWave -> doctores 
            wavedata = new CWaveData(startTime + 18, EWaveType.None);

            // This unit passes 2 as its fourth argument, where every other unit in the file passes
            // 1.
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 0, 2, 2, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
