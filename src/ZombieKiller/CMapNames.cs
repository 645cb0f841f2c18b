/*
 * Maps each EMap value to the name of the scene loaded for it. Init fills the table and must run
 * before GetSceneName. Because entries are added with Dictionary.Add, a second Init throws on the
 * duplicate keys.
 */
using SolvoTix;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Uklada vsechny scene pro mapy.
    /// </summary>
    public class CMapNames : MonoBehaviour
    {
        /// <summary>
        /// Dictionary with map scene names.
        /// </summary>
        private Dictionary<EMap, string> mapsScenes = new Dictionary<EMap, string>();

        /// <summary>
        /// Configures map scene names.
        /// </summary>
        public void Init()
        {
            // Call it only once, since the same keys are added again on every call.
            ConfigMapNames();
        }

        /// <summary>
        /// Returns map scene name.
        /// </summary>
        /// <param name="pMap"></param>
        /// <returns></returns>
        public string GetSceneName(EMap pMap)
        {
            string tmpSceneName = null;

            // Any map not listed below, EMap.None included, gets an error log and a null name.
            if (mapsScenes.TryGetValue(pMap, out tmpSceneName))
            {
                return tmpSceneName;
            }

            CDebug.LogError("Bad map scene name: " + pMap);
            return null;
        }

        #region private methods
        /// <summary>
        /// Adds all scene names.
        /// </summary>
        private void ConfigMapNames()
        {
            //Default.
            mapsScenes.Add(EMap.Church, "1Church");
            // These strings must match the scene names that SceneManager loads by name.
            mapsScenes.Add(EMap.Hospital, "2Hospital");
            mapsScenes.Add(EMap.Forest, "3Forest");
            mapsScenes.Add(EMap.PoliceStation, "4PoliceStation");
            mapsScenes.Add(EMap.Underground, "5Underground");
            mapsScenes.Add(EMap.UndegroundBasecamp, "6UndegroundBasecamp");
            // Two enum values each get their own scene, despite sharing the same numeric prefix.
            mapsScenes.Add(EMap.UndegroundBasecamp2, "6UndegroundBasecamp2");
            mapsScenes.Add(EMap.Street, "7Street");
            mapsScenes.Add(EMap.Ship, "8Ship");
            mapsScenes.Add(EMap.Motel, "9Motel");
            mapsScenes.Add(EMap.NuclearPowerPlant, "10NuclearPowerPlant");
            mapsScenes.Add(EMap.Quarantine, "11Quarantine");
            //Bonus round.
            mapsScenes.Add(EMap.DirtyRound, "DirtyRound");
            // The map loader takes the tutorial scene from CConfigGame rather than from this
            // entry.
            mapsScenes.Add(EMap.Tutorial, "Tutorial");
            mapsScenes.Add(EMap.SniperStreetRound, "SniperStreetRound");
            mapsScenes.Add(EMap.ArenaChurch, "1ArenaChurch");
            mapsScenes.Add(EMap.ArenaHospital, "2ArenaHospital");
            mapsScenes.Add(EMap.ArenaStreet, "3ArenaStreet");
            // A cut scene map, resolved here by its map id.
            mapsScenes.Add(EMap.CutsceneTheLover, "TheLover");
        }
        #endregion
    }
}
