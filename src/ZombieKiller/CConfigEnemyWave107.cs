/*
 * Fills the inherited waves list with eight FootballPlayers in one wave and four MoleRats in a
 * second, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave107 : CConfigEnemyWave
    {
		public CConfigEnemyWave107()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			// Entries come in pairs sharing a second value (0, 4, 10, 14), with third values
			// alternating between 2/3 and 1/4.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 4));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 4));
			waves.Add(waveData);

			// Only one step of 22, so the second wave is built with 22 after the first got 0.
			waveData = new CWaveData(delay += 22);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 8));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
