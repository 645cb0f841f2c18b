/*
 * Builds three waves of ten units each, at floats 0, 16 and 28, mixing Scorpion and PrisonerPro.
 * It then calls CalculateRewardsPerZombie once all three are in waves. The waves share one pattern
 * of floats and integers and differ only in which type fills some slots. That gives six Scorpions
 * and four PrisonerPro in the first wave, five of each in the second, and four Scorpions and six
 * PrisonerPro in the third.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave135 : CConfigEnemyWave
	{
		public CConfigEnemyWave135(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 1));
			// AddUnit calls here are not in float order (1 before 0). Nothing in this method sorts
			// them.
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 1f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 3));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 3f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 4f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 5f, 3));
			// The last two units pass integer 0, while the slots above use 1 to 5.
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
			waves.Add(wave);

			wave = new CWaveData(t + 16f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 1f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 3));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 3f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 4f, 2));
			// This is the only slot that changes from the first wave: the unit with float 5 and
			// integer 3 is PrisonerPro instead of Scorpion.
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 3));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
			waves.Add(wave);

			wave = new CWaveData(t + 28f, EWaveType.None);
			// The first slot becomes PrisonerPro here. Further down, the float 5 slot also becomes
			// PrisonerPro with integer 0 rather than 3.
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 1f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 3));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 3f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 4f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 0));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
			wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
