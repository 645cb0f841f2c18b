/*
 * Builds two waves. The first holds a single Burned unit made with the four-argument CUnitData
 * constructor. The second, at time + 10, holds four Burned units paired at second arguments 4 and
 * 8.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave4 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {
            CWaveData currentWave;
            float time = 0;

            currentWave = new CWaveData(time, EWaveType.None);
            // This is the only unit in these wave files given a fourth constructor argument, here
            // 3.
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 3));
            waves.Add(currentWave);

            currentWave = new CWaveData(time + 10, EWaveType.None);
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 4, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 8, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 8, 2));
            waves.Add(currentWave);

            CalculateRewardsPerZombie();
        }
    }
}
