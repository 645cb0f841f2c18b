/*
 * Fills the inherited waves list with three timed waves for this church arena, then asks for kill
 * rewards to be worked out from them. InitMapEnemyWaves builds one CWaveData at a time in the
 * local _loWave. It gives that wave one new CUnitData per AddUnit call and appends it to waves
 * before the local is pointed at the next wave. All start times derive from one base value, giving
 * 2, 17 and 32. CalculateRewardsPerZombie runs last, after every wave is in the list.
 */
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Holds no state of its own; everything it produces goes into the waves list it inherits from
    /// CConfigEnemyWaveMultiplayer.
    /// </summary>
    public class CConfigEnemyWaveChurchArena5 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena5()
        {
		}

		/// <summary>
		/// Overrides the base class hook; nothing in this file calls it, so when the waves get
		/// built is decided outside this class.
		/// </summary>
		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Shifting this one value moves all three wave starts together while keeping their
            // gaps of 15; at 2 the starts are 2, 17 and 32.
            float _lfBaseTime = 2f;

            _loWave = new CWaveData(_lfBaseTime);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  4, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  8, 4, 1, 0));

            // The wave must be added before _loWave is reassigned below; otherwise the only
            // reference to it is lost and it never reaches waves.
            waves.Add(_loWave);

            _loWave = new CWaveData(_lfBaseTime + 15f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned,  0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  0, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Runner,  0, 4, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner,  4, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 4, 3, 1, 0));

            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));

            waves.Add(_loWave);

            // Starts at 2 + 30 = 32 with seven entries; unlike the second wave it has no Runner,
            // and its stay 4 group has only two entries.
            _loWave = new CWaveData(_lfBaseTime + 30f);
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 0, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner, 0, 4, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner, 4, 1, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Burned, 4, 3, 1, 0));



            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Prisoner, 8, 2, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Prisoner, 8, 3, 1, 0));
            _loWave.AddUnit(new CUnitData(
               //type                  stay   line  count  chance
               EEnemyType.Burned, 8, 4, 1, 0));
         

            waves.Add(_loWave);
            // Runs after the third wave is added, so all 22 entries of the three waves (7, 8 and
            // 7) are in waves when rewards are worked out.
            CalculateRewardsPerZombie();
        }
    }
}
