/*
 * Builds three timed waves of Burned, Prisoner and Runner units for this church arena. Each
 * CWaveData is collected into the inherited waves list before the next one replaces it in _loWave.
 * Start times are offsets from one base time, so the waves open at 2, 17 and 32. Every entry here
 * carries a nonzero chance, with one value per wave: 1, then 2, then 1. Rewards are computed once,
 * after the last wave is stored.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveChurchArena6 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena6()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Every start time is this value plus a multiple of 15, so changing it shifts the
            // whole schedule without changing the spacing.
            float _lfBaseTime = 2f;

            _loWave = new CWaveData(_lfBaseTime);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 2, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Runner,  0, 4, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  4, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 3, 1, 1));

           
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 2, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 4, 1, 1));

            // Added before _loWave is reused; if this call were dropped, the first wave would
            // never reach waves.
            waves.Add(_loWave);

            // Opens at 17; its layout matches the second wave of ChurchArena5 entry for entry, but
            // every chance is 2 instead of 0.
            _loWave = new CWaveData(_lfBaseTime + 15f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 2, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Runner,  0, 4, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  4, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 3, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 3, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 2));
         

            waves.Add(_loWave);

            _loWave = new CWaveData(_lfBaseTime + 30f);
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 0, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 0, 4, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 3, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 8, 1, 1, 1));

            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 1));

            waves.Add(_loWave);
            // Called last so the reward calculation sees all three waves, 22 entries with count 1
            // each.
            CalculateRewardsPerZombie();
        }
    }
}
