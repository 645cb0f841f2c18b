/*
 * Builds four one-Terrorist waves in a loop and then calculates rewards.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave7 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {

            CWaveData currentWave;
            float time = 0;
            float increment = 4.8f;

            for (int i = 0; i < 4; i++)
            {
                currentWave = new CWaveData(time + i, EWaveType.None);
                // With increment 4.8, the second argument runs 0, 4.8, 9.6 and 14.4, while the
                // waves start at time + i: 0, 1, 2 and 3.
                currentWave.AddUnit(new CUnitData(EEnemyType.Terrorist, i * increment, 0));
                waves.Add(currentWave);
            }
            CalculateRewardsPerZombie();
        }
    }
}
