/*
 * Fills the inherited waves list with three Scorpion-only waves of four, four and three units,
 * then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave117 : CConfigEnemyWave
	{
		public CConfigEnemyWave117()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 3));
			waves.Add(waveData);

			// delay becomes 15 here and 35 for the last wave.
			waveData = new CWaveData(delay += 15);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 4));
			// Second values 8 and 12 break the pairing seen earlier, one Scorpion each.
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 8, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 12, 4));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 20);
			// Second values 0, 4 and 8, with third values alternating 2, 3, 2.
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 8, 2));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
