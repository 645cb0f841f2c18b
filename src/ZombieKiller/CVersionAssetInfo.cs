/*
 * Writes the major version from CVersionAssetZK into the referenced label when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
    public class CVersionAssetInfo : CExtendedMonoBehaviour
    {
        [SerializeField]
        [Tooltip("")]
        Text versionInfo;

        private void Awake()
        {
            versionInfo.text = CScriptableSingleton<CVersionAssetZK>.Instance.GetMajorVersion();
        }
    }
}
