using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveHospitalArena2 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveHospitalArena2()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Start times are this value plus 0, 20 and 40.
            float _lfBaseTime = 2f;

            // Eight entries: stays 0, 1 and 3 at chance 1, the stay 8 Doctor and two Surgery at
            // chance 2, and two stay 12 Surgery back at chance 1.
            _loWave = new CWaveData(_lfBaseTime);

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 1, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 1));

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
                EEnemyType.Surgery, 12, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));


            // Must run before _loWave is reassigned, so the first wave stays in the list.
            waves.Add(_loWave);

            // Opens at 22 with nine entries and the opposite chances: stays 0 to 3 at chance 2,
            // the stay 8 pair at 1, and three stay 12 entries at 2.
            _loWave = new CWaveData(_lfBaseTime + 20f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 1, 0, 1, 2));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 2, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 2));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor, 8, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 1));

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

            // Opens at 42 with eight entries and returns to the first wave's chances; its stay 8
            // group has a Doctor and one Surgery, and stay 12 has three.
            _loWave = new CWaveData(_lfBaseTime + 40f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 0, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 1, 0, 1, 1));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor, 8, 0, 1, 2));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 8, 0, 1, 2));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 12, 0, 1, 1));

            waves.Add(_loWave);
            // Called after all three waves, of 8, 9 and 8 entries, are stored.
            CalculateRewardsPerZombie();
        }
    }
}
