/*
 * Linearly maps a value from one range onto another.
 */
using UnityEngine;


namespace ZombieKiller
{
    public static class CUtilsZK
    {
        public static float ScaleValueToNewRange(float OldMin, float OldMax, float NewMin, float NewMax, float OldValue)
        {
            float OldRange = (OldMax - OldMin);
            float NewRange = (NewMax - NewMin);
            // For example, 5 in 0..10 maps to 150 in 100..200. Equal old bounds divide by zero.
            float NewValue = (((OldValue - OldMin) * NewRange) / OldRange) + NewMin;
            return (NewValue);
        }
    }
}
