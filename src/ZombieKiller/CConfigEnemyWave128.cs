/*
 * Builds three waves of growing size, created with startTime plus 0, 16 and 30: two Scorpion
 * units, then four MoleRat units, then eight FootballPlayer units. Each wave is added to waves as
 * soon as its units are in, and CalculateRewardsPerZombie is called once, after all three.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave128 : CConfigEnemyWave
    {
        public CConfigEnemyWave128() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave -> 2 arañas 
            wavedata = new CWaveData(startTime, EWaveType.None);
            
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave -> 4 crawlers
            wavedata = new CWaveData(startTime + 16, EWaveType.None);
            // The MoleRat pairs sit at second arguments 0 and 4, with third arguments 3 and 4,
            // then 5 and 6.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 4, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));
            waves.Add(wavedata);

            //2. NormalWave -> 8 NormalWalkers 
            wavedata = new CWaveData(startTime + 30, EWaveType.None);
            
            // Four pairs sit at second arguments 0, 4, 10 and 14, and they alternate between third
            // arguments 2, 3 and 1, 4. The pairs at 10 and 14 therefore repeat the pairs at 0 and
            // 4, shifted by 10.
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 4, 1, 0));
          
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 4, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
