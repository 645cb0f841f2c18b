/*
 * Exposes a static jailbreak flag as a read-only property on a class that holds no state.
 */
using UnityEngine;

namespace SolvoTix
{
    public class CJBDetect
    { 
        public CJBDetect() { }

        public static bool hasJailbreak
        {
            get
            {
                bool result = false;
                return result;
            }
        }
    }
}
