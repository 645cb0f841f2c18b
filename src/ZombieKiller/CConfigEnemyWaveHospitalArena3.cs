using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveHospitalArena3 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveHospitalArena3()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Base start time; the second and third waves add 20 and 40 to it.
            float _lfBaseTime = 2f;

            // Nine entries at chance 1, with lead-in stays 0, 2 and 3.
            _loWave = new CWaveData(_lfBaseTime);

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 2, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 1));

            // The Doctor sits first in the stay 8 group, here and in the later waves.
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor, 8, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 1));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));


            // Appended before the reassignment below; skipping it would lose this wave.
            waves.Add(_loWave);

            // Opens at 22 with the first wave's exact layout, with every chance raised to 2.
            _loWave = new CWaveData(_lfBaseTime + 20f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 2, 0, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor, 8, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 2));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 2));


            waves.Add(_loWave);

            // Opens at 42 with chance 0 throughout; the lead-in uses stays 0, 1 and 3 instead of
            // 0, 2 and 3.
            _loWave = new CWaveData(_lfBaseTime + 40f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 1, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor, 8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 0));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 0));

            waves.Add(_loWave);
            // Runs once all 27 entries across the three waves are in waves.
            CalculateRewardsPerZombie();
        }
    }
}
