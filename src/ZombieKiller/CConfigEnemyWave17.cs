/*
 * Builds four waves, created with startTime plus 0, 12, 20 and 33. The first three hold Surgery
 * units and the last holds three Doctor units. Wave 0 has two Surgery units and waves 1 and 2 have
 * three each, and every wave is added to waves before CalculateRewardsPerZombie is called.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave17 : CConfigEnemyWave
    {
        public CConfigEnemyWave17() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave
            wavedata = new CWaveData(startTime, EWaveType.None);
            
            // Wave 0 lacks the unit with third argument 2 that waves 1 and 2 place at second
            // argument 0.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave
            wavedata = new CWaveData(startTime + 12, EWaveType.None);
            
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));
            waves.Add(wavedata);

            //2. NormalWave
            wavedata = new CWaveData(startTime + 20, EWaveType.None);
            
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 3, 1, 1, 0));
            waves.Add(wavedata);

            //3. NormalWave -> 3 doctores
            wavedata = new CWaveData(startTime + 33, EWaveType.None);
            
            // The Doctor units come one at a time, at second arguments 0, 3 and 6, with third
            // arguments 1, 2 and 3.
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 3, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Doctor, 6, 3, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
