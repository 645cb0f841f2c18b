/*
 * Adds three waves to waves, offset from a startTime of 4f, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 72
    public class CConfigEnemyWave72 : CConfigEnemyWave
    {
        public CConfigEnemyWave72() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            // Because startTime is 4 rather than 0, every wave's first argument shifts by 4. The
            // three waves get 4, 19 and 32.
            float startTime = 4f;

            waveData = new CWaveData(startTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 3, 1));
            waves.Add(waveData);

            // 4 + 15 = 19. This wave repeats the first wave's unit types with floats 2, 2 and 6.
            waveData = new CWaveData(startTime + 15f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6f, 3, 1));
            waves.Add(waveData);

            // 4 + 28 = 32. This last wave has only the two PrisonerPro units and no Spider.
            waveData = new CWaveData(startTime + 28f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 2, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
