/*
 * Builds two waves of Prisoner, Terrorist and Runner units at start values 0 and 18, then calls
 * CalculateRewardsPerZombie. Every entry here passes 0 as third argument.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave24 : CConfigEnemyWave
    {
        public CConfigEnemyWave24 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 0,1,0));
			// Has the same values as the first entry, so the wave holds two Prisoners with second
			// argument 0.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 5, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 5, 0,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 18.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 5, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 5, 0,1,0));
			// The only Runner in this file, placed in the second wave.
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 5, 0,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
