/*
 * Map-level component that exposes a public GoToNextGame entry point.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CMapSpawnerManager : CExtendedMonoBehaviour
    {
        public void GoToNextGame()
        {

        }
    }
}
