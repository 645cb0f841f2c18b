/*
 * Exposes the crosshair type chosen in the inspector to the base crosshair class as a plain int,
 * and gives the enum type that int must be read back as.
 */
using System;
using UnityEngine;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Indikátor cíle střelby.
    /// </summary>
    public class CCrosshair : CCrosshairBase
    {
        [SerializeField] private ECrosshairType type;


        //------------------------------------------------------------------------
        public override int GetCrosshairType()
        {
            return (int) type;
        }


        //------------------------------------------------------------------------
        public override Type GetCrosshairEnumType()
        {
            return typeof(ECrosshairType);
        }
    }
}
