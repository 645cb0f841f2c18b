/*
 * Schedules three waves into the inherited waves list, four FootballPlayers, six Spiders and two
 * Scorpions, and calls CalculateRewardsPerZombie once all are added.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave106 : CConfigEnemyWave
    {
		public CConfigEnemyWave106()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			// Second arguments step 0, 3, 6, 9 while third arguments step 1 to 4, so each
			// FootballPlayer gets a distinct pair.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 9, 4));
			waves.Add(waveData);

			// delay accumulates to 10 here and 22 for the Scorpion wave.
			waveData = new CWaveData(delay += 10);
			// Spiders come in pairs with third values 2 and 3, sharing second values 0, 8 and 12.
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 12, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Spider, 12, 3));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 12);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
