/*
 * Sets up five ChurchArena stages, numbered 0 to 4, as subclasses of CConfigEnemyWaveMultiplayer.
 * Each InitMapEnemyWaves override builds three CWaveData objects whose first arguments are derived
 * from l_timeAcum. Each wave is filled through AddUnit with Burned and Prisoner units, and in
 * stages 3 and 4 also Runner units. Every wave is appended to waves, and the override ends with
 * CalculateRewardsPerZombie. Within each wave, units are grouped by second argument (0, 4, 8, and
 * also 12 in stage 2). No third argument is repeated inside a group, and all third arguments stay
 * between 1 and 4.
 */
namespace ZombieKiller
{
    /// <summary>
    /// Stage 0 spaces its three waves 18 apart. With l_timeAcum at 2, their first arguments are 2,
    /// 2 + 18 = 20 and 2 + (18 * 2) = 38. The waves hold eight, seven and seven units.
    /// </summary>
    public class CConfigEnemyWaveChurchArena0 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena0()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            // l_timeAcum starts at 2 rather than the 0 used in CConfigEnemyWave89 through 99.
            // Every wave of this stage, including the first, is therefore shifted by 2, and all
            // five ChurchArena classes start the same way.
            float l_timeAcum = 2f;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);


            l_waveData = new CWaveData(l_timeAcum + 18f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);

            // (18f * 2) evaluates to 36, giving this wave a first argument of 38. Changing both 18
            // literals together keeps the gaps even.
            l_waveData = new CWaveData(l_timeAcum + (18f * 2), EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);




            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Stage 1 has uneven gaps. Its first arguments are 2, 2 + 15 = 17 and 2 + 34 = 36, so the
    /// second gap is 19 rather than 15. The waves hold ten, eight and eight units.
    /// </summary>
    public class CConfigEnemyWaveChurchArena1 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena1()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 2f;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3, 1));

            // This group at second argument 4 is the only one in stage 1's first wave that uses
            // all four third arguments, 1 through 4.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);


            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);

            // 34 is written as a plain number here, not as a multiple of 15 as in stages 2 and 4,
            // which is why this stage's gaps differ.
            l_waveData = new CWaveData(l_timeAcum + 34f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));
            waves.Add(l_waveData);


            CalculateRewardsPerZombie();
        }
    }


    /// <summary>
    /// Stage 2 uses Burned units only and is the only stage with a fourth group, at second argument
    /// 12. Its waves at 2, 17 and 32 hold thirteen, fourteen and fourteen units.
    /// </summary>
    public class CConfigEnemyWaveChurchArena2 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena2()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 2f;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 1, 1));
            // In every wave of this stage, the group at 4 leaves out third argument 2 and the
            // group at 8 leaves out 3. The group at 12 leaves out 3 only in this first wave, which
            // is why the first wave has one unit fewer.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 4, 1));
            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 4, 1));
            waves.Add(l_waveData);

            // The second and third waves have identical unit lists. Only their first arguments
            // differ: 17 and 2 + (15 * 2) = 32.
            l_waveData = new CWaveData(l_timeAcum + (15f * 2), EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 12, 4, 1));
            waves.Add(l_waveData);



            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Stage 3 adds one Runner per wave from the second wave on, always with second argument 0. Its
    /// waves sit at 2, 22 and 42 and hold six, eight and eight units.
    /// </summary>
    public class CConfigEnemyWaveChurchArena3 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena3()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 2f;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));

            // The first wave is the smallest in this stage because its group at 4 holds a single
            // Burned unit.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 20f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));
            // The Runner takes third argument 4 here and 2 in the third wave.
            l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + (20f * 2), EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Stage 4 puts one Runner in every wave, always with second argument 0 and third arguments 4,
    /// 4, then 2. Its waves at 2, 17 and 32 hold seven, seven and six units.
    /// </summary>
    public class CConfigEnemyWaveChurchArena4 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveChurchArena4()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            CWaveData l_waveData;

            float l_timeAcum = 2f;

            l_waveData = new CWaveData(l_timeAcum, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            l_waveData = new CWaveData(l_timeAcum + 15f, EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 4, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            // The last wave has two units in each group. Like every wave of this stage, it ends
            // with one Burned unit at second argument 8 and third argument 4.
            l_waveData = new CWaveData(l_timeAcum + (15f * 2), EWaveType.None);
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 0, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Runner, 0, 2, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 4, 3, 1));

            l_waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 1, 1));
            l_waveData.AddUnit(new CUnitData(EEnemyType.Burned, 8, 4, 1));

            waves.Add(l_waveData);

            CalculateRewardsPerZombie();
        }
    }
}
