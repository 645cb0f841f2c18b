/*
 * Defines three waves mixing Terrorist and Prisoner units, with CWaveData start values 0, 3 and 10
 * because waveTime is 0, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave23 : CConfigEnemyWave
    {
        public CConfigEnemyWave23 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3,1,0));
			waves.Add(waveData);

			// All three Prisoners share second argument 8 and differ only in the third argument
			// (3, 4, 2).
			waveData = new CWaveData(waveTime + 3.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 4,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 2,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 10.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 4, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 8, 1,1,0));
			// Duplicates the previous entry exactly, so two Terrorists are added with second
			// argument 8.
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 8, 1,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
