/*
 * Adds two identical waves of eight PrisonerPro units to waves, at first arguments 0 and 10, then
 * calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 81
    public class CConfigEnemyWave81 : CConfigEnemyWave
    {
        public CConfigEnemyWave81() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Each float value 0, 2, 4 and 6 appears twice, giving four pairs of units. Every unit
            // uses integer 0.
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0, 1));
            waves.Add(waveData);

            // 0 + 10 = 10. The units repeat the first wave's 0, 0, 2, 2, 4, 4, 6, 6 floats
            // exactly. Editing one wave's units does not change the other, since each is built
            // from its own AddUnit calls. Together the two waves add 16 PrisonerPro units, all
            // with the same integer and last arguments.
            waveData = new CWaveData(startTime + 10f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
