/*
 * Same four-wave plan as the thinned lane pattern, starting at 0, 4, 28 and 38. The blocks are
 * shifted onto lane 4. In the wave at 4 the groups use lanes 4 and 3. In the wave at 38 they use
 * lanes 1 and 4. Rewards are computed after all four waves.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave197 : CConfigEnemyWave
    {
        public CConfigEnemyWave197() : base() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData Wave;
            float LevelDelay = 0f;

            Wave = new CWaveData(LevelDelay);
            Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 6));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 4);
            // The first block of this wave is on lane 4: a Hazard at 0, PrisonerPro at 4, 11, 15
            // and 18, and a General at 8 on lane 6.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 8f, 6));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 4));

            // The second block stays on lane 3 and stops at 8 with no General.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 3));
            waves.Add(Wave);


            Wave = new CWaveData(LevelDelay + 28);
            // Hazard on lane 5 at 0 and one General on lane 7 at 3.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 38);
            // Lane 1 block: a Hazard at 0, PrisonerPro at 2 and 4, a General at 4 on lane 6, then
            // 14, 17 and 18.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 6));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

            // The matching block is on lane 4 rather than lane 3, with its General at 4 on lane 7.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 4));
            waves.Add(Wave);

            CalculateRewardsPerZombie();
        }
    }
}
