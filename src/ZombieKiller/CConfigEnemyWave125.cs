/*
 * Builds no waves directly: it passes Scorpion to GenerateBonusRoundEnemy, then calls
 * CalculateRewardsPerZombie.
 */
using Soft.Data; 

namespace ZombieKiller
{
    public class CConfigEnemyWave125 : CConfigEnemyWave
    {
        public CConfigEnemyWave125() { }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.Scorpion);
            CalculateRewardsPerZombie();
        }
    }
}
