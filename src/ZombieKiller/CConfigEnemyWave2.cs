/*
 * Builds two waves. The first, at time, holds one Terrorist. The second, at time + 6 (6 here,
 * since time is 0), holds two Burned units with third arguments 1 and 2.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave2 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {

            CWaveData currentWave;
            float time = 0;

            currentWave = new CWaveData(time, EWaveType.None);
            currentWave.AddUnit(new CUnitData(EEnemyType.Terrorist, 0, 2));
            waves.Add(currentWave);

            currentWave = new CWaveData(time + 6, EWaveType.None);
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 2));
            waves.Add(currentWave);

            CalculateRewardsPerZombie();
        }
    }
}
