/*
 * Builds three waves: five Prisoners at 0, a Terrorist, Runner and Terrorist trio at 15, and three
 * Runners at 20. CalculateRewardsPerZombie follows.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave26 : CConfigEnemyWave
    {
        public CConfigEnemyWave26 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2, 0,1,0));
			// The last two Prisoners are identical entries, both with second argument 10.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 0,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 15.0f, EWaveType.None);
			// The trio shares second argument 0 and takes third arguments 1, 2 and 3, one per
			// unit.
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 3,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 20.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 2,1,0));
			// The third Runner moves to second argument 2 and reuses third argument 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 2, 1,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
