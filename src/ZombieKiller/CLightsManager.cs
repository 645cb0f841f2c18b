/*
 * Subject that tells every registered light item to refresh once, in Start.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CLightsManager : CSubject
    {
        private void Start()
        {
            RefreshAll();
        }
    }
}
