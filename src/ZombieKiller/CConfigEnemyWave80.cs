/*
 * Hands wave creation to GenerateBonusRoundEnemy with PrisonerPro, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 80
    public class CConfigEnemyWave80 : CConfigEnemyWave
    {
        public CConfigEnemyWave80() { }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.PrisonerPro);

            CalculateRewardsPerZombie();
        }
    }
}
