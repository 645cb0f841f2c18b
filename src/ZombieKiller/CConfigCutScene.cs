/*
 * Asset holding a day number, a map id and a localisation key for one cut scene.
 */
using UnityEngine;

namespace ZombieKiller
{

    /// <summary>
    /// Config of cut scene.
    /// </summary>
    [CreateAssetMenu(menuName = "Configs/CutScene")]
    public class CConfigCutScene : ScriptableObject
    {
        [Header("General")]
        public int day;
        public EMap cutSceneMapId;
        public string localisationKey;
    }
}
