/*
 * Builds two waves of different types. The first is a Trigger wave of eight units whose second
 * arguments run from 0 to 20, mostly PrisonerBaby with one Terrorist at 10. The second is a
 * Sleeper wave holding a single BossPriest.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave9 : CConfigEnemyWave
    {
        protected override void InitMapEnemyWaves()
        {

            CWaveData currentWave;
            float time = 0;

            currentWave = new CWaveData(time, EWaveType.Trigger);
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 1));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 0, 3));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 6, 0));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 8, 0));
            currentWave.AddUnit(new CUnitData(EEnemyType.Terrorist, 10, 0));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 16, 0));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 17, 0));
            currentWave.AddUnit(new CUnitData(EEnemyType.PrisonerBaby, 20, 0));
            waves.Add(currentWave);

            // This start is the literal 11, not an offset from time, so changing time does not
            // move this wave.
            currentWave = new CWaveData(11, EWaveType.Sleeper);
            currentWave.AddUnit(new CUnitData(EEnemyType.BossPriest, 0, 4));
            waves.Add(currentWave);

            CalculateRewardsPerZombie();
        }

    }
}
