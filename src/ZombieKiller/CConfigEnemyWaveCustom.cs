/*
 * An asset singleton, loaded from the CConfigEnemyWaveCustom path, that holds a list of CUnitData
 * entries editable under an inspector header.
 */
using System.Collections.Generic;

using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    [CAssetPath("CConfigEnemyWaveCustom")]
    public class CConfigEnemyWaveCustom : CScriptableSingleton<CConfigEnemyWaveCustom>
    {
        [Header("Enemy custom wave")]
        public List<CUnitData> units;
    }
}
