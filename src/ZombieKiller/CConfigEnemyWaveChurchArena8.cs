/*
 * Produces the three-wave enemy schedule for this church arena using only Burned and Prisoner
 * units, every entry with count 1 and chance 0. Each wave is built in the shared local _loWave,
 * appended to the inherited waves list, and then replaced by the next. The waves open at 2, 17 and
 * 32. Wave sizes shrink and recover: 8, 6 and 7 entries. CalculateRewardsPerZombie closes the
 * method, so it sees all 21 entries.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveChurchArena8 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena8()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // One base time anchors all three waves; the offsets 15 and 30 are added to it below.
            float _lfBaseTime = 2f;

            _loWave = new CWaveData(_lfBaseTime);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 2, 1, 0));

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
                EEnemyType.Prisoner,  8, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 4, 1, 0));

            // Adding here, before the reassignment, keeps the first wave reachable through waves.
            waves.Add(_loWave);

            // The lightest wave in this file at six entries, two per stay group, starting at 17.
            _loWave = new CWaveData(_lfBaseTime + 15f);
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
               EEnemyType.Burned, 4, 3, 1, 0));
       
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));
         

            waves.Add(_loWave);

            // Starts at 32; its stay 0 group covers three lines (1, 3 and 4), the widest opening
            // group in this file.
            _loWave = new CWaveData(_lfBaseTime + 30f);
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
               EEnemyType.Prisoner, 8, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));

            waves.Add(_loWave);
            // Follows the last waves.Add, so no wave is left out of the reward calculation.
            CalculateRewardsPerZombie();
        }
    }
}
