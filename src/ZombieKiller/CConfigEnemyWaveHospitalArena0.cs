using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveHospitalArena0 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveHospitalArena0()
        {
		}

		protected override void InitMapEnemyWaves()
		{
            CWaveData _loWave;

            // All start times derive from this; the offsets below are 20 and 40, wider than the
            // church arenas' 15.
            float _lfBaseTime = 2f;

            // Ten entries: single units at stays 0, 1 and 2, then four at stay 8 and three at stay
            // 12.
            _loWave = new CWaveData(_lfBaseTime);

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  0, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  1, 0, 1, 0));
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  2, 0, 1, 0));

            // These identical rows are separate AddUnit calls, each passing its own new CUnitData,
            // so the stay 8 group holds four distinct objects. Folding them into one entry with
            // count 4 would change what is passed in.
            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  8, 0, 1, 0));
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

            // Added here because _loWave is reassigned just below.
            waves.Add(_loWave);

            // Opens at 22 with nine entries. Stay 1 is skipped and stay 3 is used instead, with
            // two entries at stay 8 and four at stay 12.
            _loWave = new CWaveData(_lfBaseTime + 20f);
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

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

            waves.Add(_loWave);


            // Opens at 42 with ten entries: stays 0, 1 and 3, three at stay 8, and four at stay 12
            // like the second wave.
            _loWave = new CWaveData(_lfBaseTime + 40f);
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
                EEnemyType.Surgery,  8, 0, 1, 0));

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

            _loWave.AddUnit(new CUnitData(
                //type                  stay   line  count  chance
                EEnemyType.Surgery,  12, 0, 1, 0));

           

            waves.Add(_loWave);
            // Runs after the third wave is stored, so all 29 entries (10, 9 and 10 per wave) count
            // toward rewards.
            CalculateRewardsPerZombie();
        }
    }
}
