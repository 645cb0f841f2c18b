/*
 * Holds multiplayer arena configs twice: as the given array, for index access and counts, and in a
 * dictionary keyed by multiplayerMapID, for map lookups. The parameterless overloads take the map
 * from CZombieKiller's cachedMapIdOfMultiplayer. GetLevelType and GetConfig use the dictionary
 * indexer and throw on an unknown map, while the GetMultiplayerArenaConfig overloads log an error
 * and return null instead.
 */
using SolvoTix;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ZombieKiller
{
    public class CMultiplayerArenas
    {
        private readonly CConfigMultiplayerArena[]                      configMultiplayerArenas;
        private readonly Dictionary<EMap, CConfigMultiplayerArena>      configMapMultiplayerArenas    = new Dictionary<EMap, CConfigMultiplayerArena>();

        /// <summary>
        /// A null or empty array leaves the dictionary empty; two configs with the same
        /// multiplayerMapID make Dictionary.Add throw ArgumentException during construction.
        /// </summary>
        public CMultiplayerArenas( CConfigMultiplayerArena[] pMultiplayerArenas )
        {
            configMultiplayerArenas = pMultiplayerArenas;
            if (pMultiplayerArenas != null)
            {
                if (pMultiplayerArenas.Any())
                {
                    for (int x = 0; x < configMultiplayerArenas.Count(); x++)
                    {
                        configMapMultiplayerArenas.Add( configMultiplayerArenas[x].multiplayerMapID, configMultiplayerArenas[x] );
                    }
                }
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a map that has no config.
        /// </summary>
        public ELevelType GetLevelType( EMap pMap )
        {
            return configMapMultiplayerArenas[pMap].levelType;
        }

        public ELevelType GetLevelType()
        {
            return GetLevelType( CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer );
        }

        /// <summary>
        /// Both conditions must hold: glory at least minGloryToPlay and the arena's required weapon
        /// already unlocked.
        /// </summary>
        public bool IsMultiplayerLevelUnlocked( EMap pMap)
        {
            if (( CSingleton<CZombieKiller>.Instance.GetGlory() >= configMapMultiplayerArenas[pMap].minGloryToPlay )
                && CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData( configMapMultiplayerArenas[pMap].requiredWeaponToPlay ).unlocked 
            )
            {
                return true;
            }

            return false;
        }

        public CConfigMultiplayerArena GetConfig( EMap pMap )
        {
            return configMapMultiplayerArenas[pMap];
        }

        public CConfigMultiplayerArena GetConfig()
        {
            return GetConfig( CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer );
        }

        /// <summary>
        /// A null array, an empty array and an index at or past the length each log an error and
        /// return null.
        /// </summary>
        public CConfigMultiplayerArena GetMultiplayerArenaConfig( int pIndex )
        {
            if (configMultiplayerArenas == null)
            {
                Debug.LogError( "ERROR: CZombieKiller ...GetMultiplayerLevelConfig(int pIndex)... this.configMultiplayerLevels == null" );
                return null;
            }

            if (configMultiplayerArenas.Length == 0)
            {
                Debug.LogError( "ERROR: CZombieKiller ...GetMultiplayerLevelConfig(int pIndex)... this.configMultiplayerLevels.Length == 0" );
                return null;
            }

            if (pIndex >= configMultiplayerArenas.Length)
            {
                Debug.LogError( "ERROR: CZombieKiller ...GetMultiplayerLevelConfig(int pIndex)... indexOutOfBounds" );
                return null;
            }

            return configMultiplayerArenas[pIndex];
        }

        public CConfigMultiplayerArena GetMultiplayerArenaConfig( EMap pMapTypeID )
        {
            // TryGetValue is used here, so a missing map gives null plus a log entry rather than
            // an exception.
            if (configMapMultiplayerArenas.TryGetValue( pMapTypeID, out CConfigMultiplayerArena config))
            {
                return config;
            }
            Debug.LogError( "Multiplayer level config with ID: " + pMapTypeID + " do not exists." );
            return null;
        }

        public int GetMultiplayerReward( int pNumOfPlayers )
        {
            // The config is resolved through the CZombieKiller singleton's own multiplayerArenas
            // instance and the cached multiplayer map.
            CConfigMultiplayerArena levelConfig = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig( CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer );
            int minReward = levelConfig.minReward;
            int maxReward = levelConfig.maxReward;

            // Random.Range with ints excludes maxReward, and the halving is integer division done
            // before the multiply: with min 100, max 200 and a roll of 151, 151 / 2 = 75, and 75 *
            // 3 players = 225.
            int reward = ( UnityEngine.Random.Range( minReward, maxReward ) / 2 * pNumOfPlayers );

            return reward;
        }

        /// <summary>
        /// Returns the stored array itself, so changes made by a caller are seen here.
        /// </summary>
        public CConfigMultiplayerArena[] GetMultiplayerArenasArray()
        {
            return configMultiplayerArenas;
        }
        
        /// <summary>
        /// A null array counts as zero arenas and logs an error.
        /// </summary>
        public int GetNumberOfMultiplayerArenas()
        {
            if (configMultiplayerArenas == null)
            {
                Debug.LogError( "ERROR: CZombieKiller ...GetNumberOfMultiplayerLevels() ... this.configMultiplayerLevels == null" );
                return 0;
            }

            return configMultiplayerArenas.Length;
        }
    }
}
