/*
 * Sets up the enemy schedule of this church arena as three waves opening at 2, 17 and 32. Each
 * wave is a CWaveData filled through repeated AddUnit calls and then stored in the inherited waves
 * list. The chance column is constant inside each wave but alternates between waves: 2, then 1,
 * then 2. The first and last waves lean on Burned units spread across all four lines, while the
 * middle wave brings in Prisoners. The reward calculation follows once all waves are stored.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveChurchArena7 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena7()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Base offset for every wave start; the later waves add 15 and 30 to it.
            float _lfBaseTime = 2f;

            _loWave = new CWaveData(_lfBaseTime);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 2, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Runner,  0, 4, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  4, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 2, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 3, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 4, 1, 2));

            // Must come before _loWave is reassigned on the next statement, which would otherwise
            // orphan this wave.
            waves.Add(_loWave);

            _loWave = new CWaveData(_lfBaseTime + 15f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 2, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Runner,  0, 4, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  4, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 3, 1, 1));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 1, 1, 1));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 1));
         

            waves.Add(_loWave);

            // Opens at 32 with eight Burned-only entries at chance 2, tied with the first wave for
            // the most entries: two at stay 0, then three each at stays 4 and 8.
            _loWave = new CWaveData(_lfBaseTime + 30f);
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 0, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 0, 4, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 2, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 3, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 1, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 3, 1, 2));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 2));

            waves.Add(_loWave);
            // Runs once the third wave is in place, so the 23 entries of all three waves feed the
            // reward calculation.
            CalculateRewardsPerZombie();
        }
    }
}
