/*
 * Serialized list of walk points that form a path; the component has no behaviour of its own.
 */
using System.Collections.Generic;

namespace ZombieKiller
{

    /// <summary>
    /// Pohybová cesta, kterou bude enemák postupně kráčet, dokud nenajde hráče.
    /// </summary>
    public class CWalkPath : CExtendedMonoBehaviour
    {
        [UnityEngine.SerializeField]
        public List<CWalkPoint> walkPoints = new List<CWalkPoint>();
    }
}
