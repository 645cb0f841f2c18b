/*
 * Builds no waves of its own: it passes PrisonerBaby to GenerateBonusRoundEnemy, then calls
 * CalculateRewardsPerZombie.
 */
using Soft.Data; 

namespace ZombieKiller
{
    public class CConfigEnemyWave10 : CConfigEnemyWave
    {
        public CConfigEnemyWave10() { }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.PrisonerBaby);
            CalculateRewardsPerZombie();
        }
    }
}
