/*
 * Builds three identical waves of nine PrisonerPro units each, with CWaveData arguments 0, 10 and
 * 20 from nDelayTime. CalculateRewardsPerZombie is called after all twenty-seven units are in
 * waves.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave65 : CConfigEnemyWave
	{
		public CConfigEnemyWave65() { }

		override protected void InitMapEnemyWaves()
		{
			// This is the base for all three waves: with 0.0f they get 0.0f, 10.0f and 20.0f, and
			// changing it shifts every wave by the same amount.
			float nDelayTime = 0.0f;

			// Wave 1
			CWaveData waveData = new CWaveData(nDelayTime, EWaveType.None);
			// Each wave lists nine PrisonerPro units at floats 0 to 8 in steps of 1, all with
			// integers 0 and 1; a unit's float is its position in the wave minus one, so the fifth
			// gets 4.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1));
			waves.Add(waveData);

			// Wave 2
			waveData = new CWaveData(nDelayTime + 10.0f, EWaveType.None);
			// A new CWaveData replaces waveData here; wave 1 is already in waves and keeps its
			// nine units.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1));
			waves.Add(waveData);

			// Wave 3
			waveData = new CWaveData(nDelayTime + 20.0f, EWaveType.None);
			// Wave 3 repeats the same nine units, with CWaveData argument 0.0f + 20.0f = 20.0f.
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7.0f, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1));
			waves.Add(waveData);

			// Runs once, after the third wave is appended.
			CalculateRewardsPerZombie();
		}
	}
}
