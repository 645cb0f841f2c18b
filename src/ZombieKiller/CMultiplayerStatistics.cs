/*
 * Keeps kill, hit and headshot counts per player name for a multiplayer session. Each Stats call
 * either creates a record for a name not yet seen, with only that counter set, or increments the
 * existing record in place. ResetStats empties the table. ReturnMyStats looks up the local
 * player's PhotonNetwork nickname, and ReturnTeammateStats returns the first record under any
 * other name. When nothing matches, both return a new zeroed record that is not stored, rather
 * than null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    public class CMultiplayerStatistics : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Keyed by player name with the default string comparer, so names must match exactly,
        /// including case.
        /// </summary>
        private Dictionary<string, PlayerStats> playersStatistics = new Dictionary<string, PlayerStats>();

        /// <summary>
        /// Mutable counters. A record returned from the table is the stored instance, so changing
        /// it changes the statistics.
        /// </summary>
        public class PlayerStats
        {
            private int kills;

            private int hits;

            private int headShots;

            public PlayerStats(int pKills, int pHits, int pHeadShots)
            {
                kills = pKills;
                hits = pHits;
                headShots = pHeadShots;
            }

            public int Kills
            {
                get
                {
                    return kills;
                }

                set
                {
                    kills = value;
                }
            }

            public int Hits
            {
                get
                {
                    return hits;
                }

                set
                {
                    hits = value;
                }
            }

            public int HeadShots
            {
                get
                {
                    return headShots;
                }

                set
                {
                    headShots = value;
                }
            }
        }

        /// <summary>
        /// Drops every player's record, so the next Stats call for any name starts a new one.
        /// </summary>
        public void ResetStats()
        {
            playersStatistics.Clear();
        }

        /// <summary>
        /// A new name starts at 1 kill and 0 hits and headshots. A known name has its stored
        /// record's kills incremented.
        /// </summary>
        public void StatsAddKill(string pPlayerName)
        {
            if (!playersStatistics.ContainsKey(pPlayerName))
            { // create
                playersStatistics.Add(pPlayerName, new PlayerStats(1, 0, 0));
            }
            else 
            { // modify
                PlayerStats value = null;
                playersStatistics.TryGetValue(pPlayerName, out value);
                if (value != null)
                {
                    value.Kills++;
                }
                else 
                { 
                    playersStatistics.Add(pPlayerName, new PlayerStats(1, 0, 0));
                }
            }
        }

        public void StatsHeadShot(string pPlayerName)
        {
            if (!playersStatistics.ContainsKey(pPlayerName))
            { // create
                playersStatistics.Add(pPlayerName, new PlayerStats(0, 0, 1));
            }
            else
            { // modify
                PlayerStats value = null;
                playersStatistics.TryGetValue(pPlayerName, out value);
                if (value != null)
                {
                    value.HeadShots++;
                }
                else
                {
                    playersStatistics.Add(pPlayerName, new PlayerStats(0, 0, 1));
                }
            }
        }

        /// <summary>
        /// Adds pNumberOfHits as given. For example, calls with 3 and then 2 for the same name
        /// leave Hits at 5.
        /// </summary>
        public void StatsAddHits(string pPlayerName, int pNumberOfHits)
        {
            if (!playersStatistics.ContainsKey(pPlayerName))
            { // create
                playersStatistics.Add(pPlayerName, new PlayerStats(0, pNumberOfHits, 0));
            } else 
            { // modify
                PlayerStats value = null;
                playersStatistics.TryGetValue(pPlayerName, out value);
                if (value != null)
                {
                    value.Hits += pNumberOfHits;
                }
                else
                {
                    playersStatistics.Add(pPlayerName, new PlayerStats(0, pNumberOfHits, 0));
                }
            }
        }

        /// <summary>
        /// Looks up the local nickname. The zeroed fallback is not added to the table, so later
        /// Stats calls still create the real record.
        /// </summary>
        public PlayerStats ReturnMyStats()
        {
            // If contains my stats
            if (playersStatistics.ContainsKey(PhotonNetwork.player.NickName))
            {
                PlayerStats value = null;
                playersStatistics.TryGetValue(PhotonNetwork.player.NickName, out value);
                if (value != null)
                {
                    return value;
                }
            }

            return new PlayerStats(0, 0, 0);
        }

        /// <summary>
        /// Returns the first record whose name differs from the local nickname. With only the local
        /// player and one other recorded, that is the other player.
        /// </summary>
        public PlayerStats ReturnTeammateStats()
        {
            foreach (var kvp in playersStatistics)
            {
                // if Key not contains my stats
                if (!kvp.Key.Equals(PhotonNetwork.player.NickName))
                {
                    return kvp.Value;
                }
            }

            return new PlayerStats(0, 0, 0);
        }
    }
}
