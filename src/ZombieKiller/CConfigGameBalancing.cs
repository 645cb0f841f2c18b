/*
 * Scriptable singleton asset holding balancing values: a test integer and the name of the wave
 * config in use.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Contains necessary configuration data for game gun balancing.
    /// </summary>
    [CAssetPath("CConfigGameBalancing")]
    public class CConfigGameBalancing : CScriptableSingleton<CConfigGameBalancing>
    {
        [HelpBox("Pro plnou funkčnost je potřeba mít spuštěnou hru v editoru.", HelpBoxAttribute.EMessageType.Info)]
        public float helpBox;

        [Header("Game Balancing")]
        public int test = -1;

        public string actualConfigWave = string.Empty;
    }
}
