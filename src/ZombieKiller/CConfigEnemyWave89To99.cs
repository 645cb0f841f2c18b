/*
 * Sets up levels 89 through 99 as eleven subclasses of CConfigEnemyWave, each overriding
 * InitMapEnemyWaves to fill the inherited waves list. Most overrides build CWaveData objects,
 * attach CUnitData entries with AddUnit, and append each finished wave with waves.Add. Each
 * override calls CalculateRewardsPerZombie as its last step. Level 90 differs: it builds no
 * CWaveData itself and calls GenerateBonusRoundEnemy instead. The classes share no fields with one
 * another, and each fills only the waves list of its own instance.
 */
namespace ZombieKiller
{
    /// <summary>
    /// Level 89 puts every unit into one CWaveData, so only one wave is added. Its fourteen Spider
    /// entries use second arguments 0, 4, 8, 12, 14, 16 and 18, and third arguments from 1 to 4.
    /// </summary>
    public class CConfigEnemyWave89 : CConfigEnemyWave
    {
        public CConfigEnemyWave89()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            // l_timeAcum is set to 0 and never changed, so the wave is built with 0 as its first
            // argument.
            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 4, 1));

            // From here the groups thin out as the second argument grows: four units at 0, then
            // two each at 4, 8, 12 and 14, then single units at 16 and 18.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 12, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 12, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 14, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 14, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 16, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 18, 4, 1));

            waves.Add(l_waveData);


            // Each override ends with this call. It comes after the last waves.Add, so every unit
            // and wave has been added before it runs.
            CalculateRewardsPerZombie();
        }

    }

    /// <summary>
    /// Level 90 is the only class in this file that adds no CWaveData itself. It passes
    /// FootballPlayer to the inherited GenerateBonusRoundEnemy and then calls
    /// CalculateRewardsPerZombie, in that order.
    /// </summary>
    public class CConfigEnemyWave90 : CConfigEnemyWave
    {
        public CConfigEnemyWave90()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy(EEnemyType.FootballPlayer);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 91 has two waves: a Bellhop pair with first argument 0, then four PrisonerPro units
    /// whose wave has first argument 4.
    /// </summary>
    public class CConfigEnemyWave91 : CConfigEnemyWave
    {
        public CConfigEnemyWave91()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 2, 1));
            waves.Add(l_waveData);

            // With l_timeAcum at 0, l_timeAcum + 4 evaluates to 4. The other levels write their
            // wave offsets the same way, so changing l_timeAcum would shift every wave built from
            // it by the same amount.
            l_waveData = new CWaveData(l_timeAcum + 4, EWaveType.None);

            // The four PrisonerPro units form two pairs, with third arguments 3 and 5. Each pair
            // uses second arguments 0 and 1.
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1, 5, 1));

            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 92 builds three waves with first arguments 0, 12 and 24. The first mixes PrisonerPro
    /// with Bellhop, the second mixes PrisonerPro with Spider, and the third holds only two
    /// PrisonerPro units.
    /// </summary>
    public class CConfigEnemyWave92 : CConfigEnemyWave
    {
        public CConfigEnemyWave92()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);

            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 2, 1));
            // The Bellhop pair uses second argument 5 with third arguments 3 and 4, while the
            // PrisonerPro pair above uses second argument 0 with third arguments 1 and 2.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 5, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 5, 4, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 12f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 4, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 24f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 2, 1));
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 93 alternates a Bellhop pair and a Spider trio across four waves at 0, 14, 24 and 38.
    /// The third and fourth waves repeat the unit lists of the first and second exactly.
    /// </summary>
    public class CConfigEnemyWave93 : CConfigEnemyWave
    {
        public CConfigEnemyWave93()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 2, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 14f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 24f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 2, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 38f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 1, 1));
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 94 opens with a Bellhop pair plus one FootballPlayer (second argument 6, third
    /// argument 4). It then adds two identical four-Spider waves, with first arguments 18 and 24.
    /// </summary>
    public class CConfigEnemyWave94 : CConfigEnemyWave
    {
        public CConfigEnemyWave94()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6, 4, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 18f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 2, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 24f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 2, 1));
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 95 fills its single wave from a loop instead of listing each unit.
    /// </summary>
    public class CConfigEnemyWave95 : CConfigEnemyWave
    {
        public CConfigEnemyWave95()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            // The loop runs i from 0 through 24 and adds 25 Runner units. The second argument
            // equals i (0, 1, 2 … 24) and the third argument is 0 for all of them. Changing the
            // bound 25 changes both the unit count and the largest second argument, which is the
            // bound minus 1.
            for(int i = 0; i < 25; ++i)
            {
                l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, i, 0, 1));
            }
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 96 uses only Bellhop units: four in the wave at 0 and three in the wave at 15. Within
    /// each wave the second arguments run 0, 8, then 12 or 10.
    /// </summary>
    public class CConfigEnemyWave96 : CConfigEnemyWave
    {
        public CConfigEnemyWave96()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 12, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Bellhop, 10, 1, 1));
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 97 starts with three FootballPlayer units, then adds two Spider waves at 10 and 15
    /// holding three and five units.
    /// </summary>
    public class CConfigEnemyWave97 : CConfigEnemyWave
    {
        public CConfigEnemyWave97()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6, 5, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 10f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4, 2, 1));
            // The last two Spiders share second argument 6 and use third arguments 5 and 6. No
            // other unit in this file uses 6 as its third argument.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6, 6, 1));
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 98 alternates PrisonerPro and Spider waves at 0, 5, 10 and 15. The PrisonerPro waves
    /// at 0 and 10 have the same four units.
    /// </summary>
    public class CConfigEnemyWave98 : CConfigEnemyWave
    {
        public CConfigEnemyWave98()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 5f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2, 2, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 10f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0, 2, 1));
            // These three Spiders use third argument 0, which elsewhere in this file appears only
            // in the level 95 Runner loop. Their second arguments step 1, 3, 5.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1, 0, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 3, 0, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5, 0, 1));
            
            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Level 99 builds five waves. The first holds one BossBigFoot whose third argument, 7, is the
    /// largest in this file. The next four add Spider, PrisonerPro and FootballPlayer units.
    /// </summary>
    public class CConfigEnemyWave99 : CConfigEnemyWave
    {
        public CConfigEnemyWave99()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 0;

            // This wave passes a literal 0 and the other four pass l_timeAcum, which is also 0, so
            // all five waves get the same first argument.
            l_waveData = new CWaveData(0, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.BossBigFoot, 0, 7, 1));
            waves.Add(l_waveData);

            // Because the waves share that first argument, the spacing here comes from the units'
            // second arguments, which keep rising from wave to wave: 8 to 15, then 22 to 34, 40 to
            // 65, and 70 to 95.
            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 13, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 15, 3, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 22, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 24, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 28, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 34, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 40, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 45, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 50, 4, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 53, 3, 1));
            // FootballPlayer units appear only from second argument 60 on, and they make up three
            // of the six units in the last wave.
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 60, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 65, 1, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 70, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 75, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 80, 4, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 85, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 90, 5, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Spider, 95, 1, 1));
            waves.Add(l_waveData);


            CalculateRewardsPerZombie();
        }
    }
}
