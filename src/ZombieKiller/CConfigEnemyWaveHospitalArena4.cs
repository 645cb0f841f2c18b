using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveHospitalArena4 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveHospitalArena4()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;
            // Offsets of 20 and 40 are added to this for the later waves.
            float _lfBaseTime = 2f;

            // Nine entries at chance 1: lead-in stays 0, 2 and 3, a Doctor with two Surgery at
            // stay 8, and three Surgery at stay 12.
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


            // Stored before _loWave is replaced by the second wave.
            waves.Add(_loWave);

            // Opens at 22 with the same layout as the first wave, with every chance set to 2.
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

            // Opens at 42, all at chance 0; with no stay 0 entry, its earliest units are at stay
            // 1.
            _loWave = new CWaveData(_lfBaseTime + 40f);
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 1, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 2, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery, 3, 0, 1, 0));

            // The same single Doctor at stay 8 as in the earlier waves, so each wave brings
            // exactly one.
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
            // Called after the third append, so all 27 entries reach the reward calculation.
            CalculateRewardsPerZombie();
        }
    }
}
