using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveHospitalArena1 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveHospitalArena1()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // Base start time; the later waves add 20 and 40 to it.
            float _lfBaseTime = 2f;

            // Eight entries: stays 1 and 2, then a Doctor and two Surgery at stay 8, then three
            // Surgery at stay 12. Nothing is at stay 0.
            _loWave = new CWaveData(_lfBaseTime);

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  1, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  2, 0, 1, 0));
            // The Doctor is the one entry in each wave whose type differs; every other row in this
            // file is Surgery.
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor,  8, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            // Stored before _loWave is reassigned; otherwise the first wave would be lost.
            waves.Add(_loWave);

            // Opens at 22 with nine entries: stays 0, 1 and 3 lead in, then the same stay 8 and
            // stay 12 groups as the first wave.
            _loWave = new CWaveData(_lfBaseTime + 20f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  0, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  1, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  3, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor,  8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));


            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            waves.Add(_loWave);

            // Opens at 42 with nine entries; only the lead-in differs from the second wave, using
            // stays 0, 2 and 3.
            _loWave = new CWaveData(_lfBaseTime + 40f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  0, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  2, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  3, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Doctor,  8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            waves.Add(_loWave);
            // The last call, so the reward calculation covers all three waves of 8, 9 and 9
            // entries.
            CalculateRewardsPerZombie();
        }
    }
}
