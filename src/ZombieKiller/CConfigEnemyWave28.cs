/*
 * Builds three waves: seven PrisonerBaby units at 0, three Prisoners at 7 and two Runners at 16.
 * CalculateRewardsPerZombie is called last.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave28 : CConfigEnemyWave
    {
        public CConfigEnemyWave28 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 0,1,0));
			// Three identical entries with second argument 1 add three separate units.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 1, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 1, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 1, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 3,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 7.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 16.0f, EWaveType.None);
			// These Runners pass 2 as fourth argument, where every other entry in this file passes
			// 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 1,2,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 2,2,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
