/*
 * Hands wave creation to GenerateBonusRoundEnemy with Spider instead of listing waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 70
    public class CConfigEnemyWave70 : CConfigEnemyWave
    {
        public CConfigEnemyWave70() { }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.Spider);

            CalculateRewardsPerZombie();
        }
    }
}
