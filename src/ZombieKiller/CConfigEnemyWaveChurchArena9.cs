/*
 * Schedules three waves of Burned and Prisoner units for this church arena, each with seven
 * entries of count 1 and chance 0. The waves are spaced 18 apart rather than 15, so from the base
 * of 2 they open at 2, 20 and 38. Each CWaveData is built in _loWave, appended to the inherited
 * waves list, and only then replaced. The rewards call comes last so it covers all 21 entries.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveChurchArena9 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena9()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Shared base for the three wave starts; the later ones add 18 and 36.
            float _lfBaseTime = 2f;

            _loWave = new CWaveData(_lfBaseTime);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 3, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  4, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 2, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  8, 1, 1, 0));

            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 4, 1, 0));

            // Stored before _loWave is pointed at the next wave, which would otherwise drop this
            // one.
            waves.Add(_loWave);

            _loWave = new CWaveData(_lfBaseTime + 18f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 3, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  4, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 4, 4, 1, 0));

            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));
         

            waves.Add(_loWave);

            _loWave = new CWaveData(_lfBaseTime + 36f);
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 0, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner, 0, 4, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner, 4, 4, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));

            waves.Add(_loWave);
            // The last statement, after all three waves are stored, so the reward calculation sees
            // the full schedule.
            CalculateRewardsPerZombie();
        }
    }
}
