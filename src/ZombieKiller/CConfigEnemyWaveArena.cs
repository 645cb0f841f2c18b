/*
 * Builds fixed enemy spawn tables for nine multiplayer arenas, three hospital and six street, each
 * as a subclass of CConfigEnemyWaveMultiplayer that overrides InitMapEnemyWaves. Each override
 * fills one CWaveData local with CUnitData entries through AddUnit, appends it to the inherited
 * waves collection, then reassigns the local for the next wave, three times in all. The first
 * CWaveData argument is tWaitBeforeStartTime plus 0, 20 or 40, giving 2, 22 and 42 in hospital
 * tables and 0, 20 and 40 in street tables. Each override calls CalculateRewardsPerZombie only
 * after the third append, so that call runs on all three waves.
 */
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Hospital table that uses only Surgery and Doctor entries. Each of its three waves holds nine
    /// entries, eight Surgery and one Doctor, for 27 in total. The first three Surgery entries
    /// carry 0, 2 and 3 in the first two waves and 0, 1 and 3 in the third, and the remaining
    /// entries of every wave carry 8.0 or 12.0.
    /// </summary>
    public class CConfigEnemyWaveHospitalArena5 : CConfigEnemyWaveMultiplayer
    {
        /// <summary>
        /// The body is empty, so construction is just the implicit call to the parameterless base
        /// constructor that C# makes before this body; this class fills waves only in
        /// InitMapEnemyWaves.
        /// </summary>
        public CConfigEnemyWaveHospitalArena5()
        {
        }

        /// <summary>
        /// Appends three waves in play order and then computes rewards. The method only appends and
        /// never removes, so the result is exactly three waves only when waves starts empty.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            // One local serves all three waves. Each waves.Add has to come before the next new
            // CWaveData reassigns tWave; if the Add were dropped or moved below the reassignment,
            // the earlier wave would never reach the list.
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 2f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // CUnitData takes an enemy type, a float and then three integers. Across this wave the
            // float runs 0, 2, 3, 8, 8, 8, 12, 12, 12. The integers are 0, 1, 1 on every entry,
            // and the last one is the value that changes from wave to wave in this table.
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 1));
            // This is the wave's only Doctor. It shares 8.0 with the two Surgery entries that
            // follow it, so three entries carry 8.0, and three more carry 12.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            // Appending sets list order. This first wave goes in first, the next Add places the
            // second wave after it, and the third follows.
            waves.Add(tWave);
            // Second wave, with first argument 2 + 20 = 22. Its types and floats repeat the first
            // wave exactly, but every entry ends in 2 instead of 1.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            waves.Add(tWave);
            // Third wave, with first argument 2 + 40 = 42. The last integer drops to 0 on every
            // entry, and the second Surgery entry moves from 2.0 to 1.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            // This third Add has to precede the CalculateRewardsPerZombie call below. Calling it
            // earlier would work from fewer than three waves and fewer than 27 entries.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Hospital table whose first two waves match the previous class entry for entry. Its third
    /// wave has ten entries instead of nine, so the total is 9 + 9 + 10 = 28.
    /// </summary>
    public class CConfigEnemyWaveHospitalArena6 : CConfigEnemyWaveMultiplayer
    {
        /// <summary>
        /// Empty body, as in every arena here; only the implicit base constructor call runs.
        /// </summary>
        public CConfigEnemyWaveHospitalArena6()
        {
        }

        /// <summary>
        /// Builds the three waves in order and computes rewards once at the end. Waves one and two
        /// have nine entries each and wave three has ten.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            // The same single-local pattern applies here: every Add below stores the wave before
            // tWave is pointed at a new one.
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 2f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // Three Surgery entries at 0, 2 and 3 open the wave, then three entries at 8.0 and
            // three at 12.0 follow. All nine end in 1.
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            waves.Add(tWave);
            // Second wave at 2 + 20 = 22. It has the same nine types and floats as the first, and
            // every entry ends in 2.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            waves.Add(tWave);
            // Third wave at 2 + 40 = 42, where every entry ends in 0. Surgery entries at 0, 1, 2
            // and 3 give four early entries instead of three, which is why this wave has ten.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 0));
            // The Doctor again shares 8.0 with two Surgery entries, and three Surgery entries at
            // 12.0 close the wave.
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            // After this Add the list holds three waves and 28 entries, and
            // CalculateRewardsPerZombie runs on exactly that state.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Hospital table with the same types, floats and integers as CConfigEnemyWaveHospitalArena6,
    /// entry for entry. It has 9, 9 and 10 entries for 28 in total, and its wave arguments are 2,
    /// 22 and 42.
    /// </summary>
    public class CConfigEnemyWaveHospitalArena7 : CConfigEnemyWaveMultiplayer
    {
        /// <summary>
        /// Empty body; the implicit base constructor call is all that runs.
        /// </summary>
        public CConfigEnemyWaveHospitalArena7()
        {
        }

        /// <summary>
        /// Same order of steps as the other arenas: three CWaveData built and appended one at a
        /// time, then one reward calculation.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 2f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // The first wave's nine entries all end in 1, and their floats are 0, 2, 3, then three
            // at 8.0 and three at 12.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 1));
            waves.Add(tWave);
            // Second wave at 22, with the same entries as the first but ending in 2.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 2));
            waves.Add(tWave);
            // Third wave at 42 with ten entries ending in 0. The four early Surgery entries are at
            // 0, 1, 2 and 3.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Doctor, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Surgery, 12.0f, 0, 1, 0));
            // With this Add all 28 entries are in the list before the reward calculation.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// First street table. tWaitBeforeStartTime is 0, so the waves get 0, 20 and 40. Every
    /// CUnitData in the street tables uses 0, 1, 0 as its three integers. All but one of the 29
    /// entries are Spider; the single FootballPlayer is in the third wave.
    /// </summary>
    public class CConfigEnemyWaveStreetArena0 : CConfigEnemyWaveMultiplayer
    {
        /// <summary>
        /// Empty body; all setup happens in InitMapEnemyWaves.
        /// </summary>
        public CConfigEnemyWaveStreetArena0()
        {
        }

        /// <summary>
        /// Appends waves of 9, 10 and 10 entries in that order, then computes rewards from all
        /// three.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // Nine Spider entries: 0, 1 and 2, then three at 8.0 and three at 12.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            waves.Add(tWave);
            // Second wave at 0 + 20 = 20. It has ten Spider entries, gaining one at 3.0 and a
            // fourth at 12.0 compared with the first wave.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            waves.Add(tWave);
            // Third wave at 0 + 40 = 40. It has ten entries, one of which is the table's only
            // FootballPlayer.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            // The FootballPlayer shares 8.0 with the two Spider entries after it. The 3.0 and 12.0
            // values keep the wave at ten entries.
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            // Last Add before rewards, leaving 9 + 10 + 10 = 29 entries in three waves.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Street table that mixes PrisonerPro into the Spider waves. The waves have 10, 11 and 10
    /// entries, 31 in all, with two, one and two PrisonerPro respectively.
    /// </summary>
    public class CConfigEnemyWaveStreetArena1 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveStreetArena1()
        {
        }

        /// <summary>
        /// Same build sequence: three appends, then one call to CalculateRewardsPerZombie.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // The first wave opens with Spider entries at 0, 1 and 2, then four entries at 8.0 and
            // three Spider entries at 12.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            // Two PrisonerPro entries sit between two Spider entries at 8.0, so four entries share
            // that value in this wave.
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Second wave at 20 with eleven entries. A PrisonerPro is at 1.0, and four Spider
            // entries each sit at 8.0 and at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Third wave at 40 with ten entries. A PrisonerPro is at 1.0 and another sits among
            // the three entries at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            // All 31 entries are in place once this Add returns.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Street table in which FootballPlayer appears in two waves. The waves have 10, 8 and 10
    /// entries, 28 in all, with five PrisonerPro and two FootballPlayer entries.
    /// </summary>
    public class CConfigEnemyWaveStreetArena2 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveStreetArena2()
        {
        }

        /// <summary>
        /// Builds waves at 0, 20 and 40, then computes rewards from them.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // Ten entries: Spider at 0 to 3, three at 8.0 with the PrisonerPro in the middle, and
            // three Spider entries at 12.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Second wave at 20, the shortest here with eight entries. Spider, PrisonerPro and
            // FootballPlayer come at 0, 1 and 3, then two Spider entries at 8.0 and three at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Third wave at 40. PrisonerPro entries are at 1.0 and 2.0, and 12.0 carries a Spider,
            // a PrisonerPro and a FootballPlayer.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 12.0f, 0, 1, 0));

            // Final Add, giving 10 + 8 + 10 = 28 entries for the reward calculation.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Street table with only Spider and PrisonerPro entries. The waves have 11, 9 and 10 entries,
    /// 30 in all, with one, two and two PrisonerPro.
    /// </summary>
    public class CConfigEnemyWaveStreetArena3 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveStreetArena3()
        {
        }

        /// <summary>
        /// Same three-append sequence followed by one reward calculation.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // Four Spider entries at 0 to 3, three entries at 8.0 including the PrisonerPro, and
            // four Spider entries at 12.0 make eleven.
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Second wave at 20 with nine entries. PrisonerPro entries are at 1.0 and 2.0, with
            // Spider entries at 0, 3, two at 8.0 and three at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Third wave at 40 with ten entries. One PrisonerPro is among the three at 8.0 and
            // another among the four at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            // Last Add; 11 + 9 + 10 = 30 entries are now listed.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Street table with waves of 11, 9 and 10 entries, 30 in all. The PrisonerPro count goes
    /// three, one, two, and the single FootballPlayer is in the third wave.
    /// </summary>
    public class CConfigEnemyWaveStreetArena4 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveStreetArena4()
        {
        }

        /// <summary>
        /// Appends the waves at 0, 20 and 40 in order, then computes rewards.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            // A PrisonerPro takes the 3.0 slot here, and further ones sit at 8.0 and 12.0, giving
            // this first wave three.
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Second wave at 20 with nine entries. The only PrisonerPro is at 1.0, followed by two
            // Spider entries at 8.0 and four at 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Third wave at 40 with ten entries, including PrisonerPro entries at 1.0 and 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            // The FootballPlayer is one of four entries at 8.0.
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            // This Add completes 30 entries before CalculateRewardsPerZombie.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }

    /// <summary>
    /// Street table with waves of 11, 9 and 9 entries, 29 in all. It holds six PrisonerPro and
    /// three FootballPlayer entries, the most of either in these street tables.
    /// </summary>
    public class CConfigEnemyWaveStreetArena5 : CConfigEnemyWaveMultiplayer
    {
        public CConfigEnemyWaveStreetArena5()
        {
        }

        /// <summary>
        /// Same order of steps: build and append three waves, then compute rewards once.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            CWaveData tWave;
            // Config
            float tWaitBeforeStartTime = 0f;
            // Create
            tWave = new CWaveData(tWaitBeforeStartTime, EWaveType.None);
            // Spider entries at 0, 1 and 2 lead, followed by a PrisonerPro at 3.0.
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            // A second PrisonerPro also at 8.0, so four entries share 8.0 and this wave has three
            // PrisonerPro in total.
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Second wave at 20 with nine entries. Its PrisonerPro is at 2.0 rather than 1.0, and
            // two FootballPlayer entries sit among the four at 8.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 20, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            waves.Add(tWave);
            // Third wave at 40 with nine entries: a FootballPlayer at 8.0 and PrisonerPro entries
            // at 1.0 and 12.0.
            tWave = new CWaveData(tWaitBeforeStartTime + 40, EWaveType.None);
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 0.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 3.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 12.0f, 0, 1, 0));
            tWave.AddUnit(new CUnitData(EEnemyType.Spider, 12.0f, 0, 1, 0));

            // Last Add; 11 + 9 + 9 = 29 entries are in place before CalculateRewardsPerZombie
            // runs.
            waves.Add(tWave);
            // Calculate rewards per zombie
            CalculateRewardsPerZombie();
        }
    }
}
