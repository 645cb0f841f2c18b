/*
 * Builds a day-keyed table of cut-scene info from config assets. It then answers three questions
 * about the player's current map day: whether that day has a cut scene, which scene name to load,
 * and which intro text key to show. Every current-day lookup reads the map day from the player
 * data again through GetCutSceneInfoForActualDay.
 */
using System.Collections.Generic;
using System.Linq;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CCutScenes
    {
        private CConfigCutScene[] configCutScenes;
        private Dictionary<int, CutSceneInfo> cutScenes = new Dictionary<int, CutSceneInfo>();
        
        #region Init
        public CCutScenes(CConfigCutScene[] pConfigCutScenes)
        {
            configCutScenes = pConfigCutScenes;
            // A null or empty array leaves the table empty, so IsDayWithCutScene then returns
            // false for every day.
            if (pConfigCutScenes != null && pConfigCutScenes.Any())
            {
                for (int i = 0; i < configCutScenes.Count(); i++)
                {
                    // Dictionary.Add throws if two configs share a day, so each day may have at
                    // most one cut scene.
                    cutScenes.Add(configCutScenes[i].day, new CutSceneInfo(configCutScenes[i].cutSceneMapId, configCutScenes[i].localisationKey));
                }
            }
        }
        #endregion
        
        #region CutScenes & Intro
        public bool IsDayWithCutScene()
        {
            return cutScenes.ContainsKey(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
        }
        
        /// <summary>
        /// Call this only when IsDayWithCutScene is true. For a day with no entry the info is null,
        /// and reading mapId or introLocalizationKey from it throws.
        /// </summary>
        public string GetCurrentDayCutSceneMapName()
        {
            return CSingleton<CZombieKiller>.Instance.mapNames.GetSceneName(GetCutSceneInfoForActualDay().mapId);
        }

        public string GetCurrentDayCutSceneIntroLocalizationKey()
        {
            return GetCutSceneInfoForActualDay().introLocalizationKey;
        }
        
        private CutSceneInfo GetCutSceneInfoForDay(int pDay)
        {
            CutSceneInfo cutSceneInfo = null;
            cutScenes.TryGetValue( pDay , out cutSceneInfo );
            if ( cutSceneInfo == null )
            {
                Debug.LogError( "We have no name for today cutscenes map" );
                return null;
            }

            return cutSceneInfo;
        }   
        #endregion

        #region Utils
        
        private CutSceneInfo GetCutSceneInfoForActualDay()
        {
            return GetCutSceneInfoForDay( CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay() );
        }
        
        #endregion

        #region Classes
        public class CutSceneInfo
        {
            public EMap mapId;
            public string introLocalizationKey;

            public CutSceneInfo(EMap pMapId, string pLocalizationKey)
            {
                mapId = pMapId;
                introLocalizationKey = pLocalizationKey;
            }
        }
        #endregion
    }
}
