/*
 * Adds four waves to waves and then calls CalculateRewardsPerZombie. The first two hold four
 * Prisoners each, the last two Spiders. Their first arguments are 0, 5, 15 and 26.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 78
    public class CConfigEnemyWave78 : CConfigEnemyWave
    {
        public CConfigEnemyWave78() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // The first two Prisoners share float 0 and differ by integer, 3 and 2. Then come
            // floats 1 (integer 2) and 2 (integer 1).
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2f, 1, 1));
            waves.Add(waveData);

            // First argument 5. The four units here copy the first wave exactly.
            waveData = new CWaveData(startTime + 5f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2f, 1, 1));
            waves.Add(waveData);

            // First argument 15. Two Spiders have float 0 with integers 3 and 2, and one has float
            // 5 on integer 2.
            waveData = new CWaveData(startTime + 15f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 2, 1));
            waves.Add(waveData);

            // First argument 26. This is the shortest wave, two Spiders at float 0.
            waveData = new CWaveData(startTime + 26f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 2, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
