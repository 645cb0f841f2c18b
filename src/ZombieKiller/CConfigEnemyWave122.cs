/*
 * Builds three waves of three Scorpion units each, created with startTime plus 0, 20 and 35. Every
 * wave uses second arguments 0, 0 and 4. Waves 0 and 2 pass third arguments 2, 3 and 2, while wave
 * 1 passes 1, 4 and 1. The waves are added in order, and CalculateRewardsPerZombie runs after the
 * last.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave122 : CConfigEnemyWave
    {
        public CConfigEnemyWave122() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f; 

            //0. NormalWave -> 3 arañas 
            wavedata = new CWaveData(startTime, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 2, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave -> 3 arañas 
            wavedata = new CWaveData(startTime + 20, EWaveType.None);
            // Only the third arguments differ from wave 0, which swaps 2 and 3 for 1 and 4.
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 4, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 1, 1, 0));
            waves.Add(wavedata);

            //2. NormalWave -> 3 arañas 
            wavedata = new CWaveData(startTime + 35, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 2, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
