/*
 * Builds two waves, three Clowns at 0 and then six Prisoners at 12, followed by one call to
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave32 : CConfigEnemyWave
    {
        public CConfigEnemyWave32 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 3,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 12.0f, EWaveType.None);
			// The Prisoners form three pairs by second argument (0, 2, 10). Each pair uses third
			// arguments 1 and 2.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 2,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
