/*
 * Fills waves through the inherited GenerateBonusRoundEnemy with PrisonerPro rather than listing
 * units by hand.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave100 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.PrisonerPro);
            CalculateRewardsPerZombie();
        }
    }
}
