/*
 * Builds a single wave at the local time 0 holding four Burned units. Their second constructor
 * arguments are 0, 3, 6 and 9, and their third arguments alternate 1, 2, 1, 2.
 * CalculateRewardsPerZombie is called once waves is filled.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave0 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {
            CWaveData currentWave;
            float time = 0;

            currentWave = new CWaveData(time, EWaveType.None);
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 3, 2));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 6, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 9, 2));
            waves.Add(currentWave);

            CalculateRewardsPerZombie();
        }
    }
}
