/*
 * Fills the inherited waves list with three FootballPlayer-only waves of six, seven and six units,
 * then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave105 : CConfigEnemyWave
    {
		public CConfigEnemyWave105()
        {

        }

		protected override void InitMapEnemyWaves()
		{
			// With a start of 2 and steps of 16 and 12, the waves are built with 2, 18 and 30.
			float delay = 2;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			// Units in this level use the two-argument CUnitData constructor, so each gets one
			// number after the type rather than two.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 16);
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4));
			// This wave repeats the first wave's six entries and adds a seventh with 5.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 5));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 12);
			// The last wave drops the 0 value, and its numbers run from 1 up to 7 with 4 skipped.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 7));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
