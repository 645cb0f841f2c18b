/*
 * Builds one wave of five Burned units. Two units share the second argument 0 and two share 8,
 * each pair taking third arguments 1 and 2. A fifth unit uses 11 and 2. Rewards are calculated
 * after the wave is added.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave1 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {
            CWaveData currentWave;
            float time = 0;

            currentWave = new CWaveData(time, EWaveType.None);
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 0, 2));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 8, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 8, 2));
            currentWave.AddUnit(new CUnitData(EEnemyType.Burned, 11, 2));
            waves.Add(currentWave);

            CalculateRewardsPerZombie();
        }
    }
}
