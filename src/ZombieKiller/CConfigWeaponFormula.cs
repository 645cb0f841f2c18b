using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Formulas for weapon part values.
    /// </summary>
    public static class CConfigWeaponFormula
    {
        /// <summary>
        /// Gets the value of gun part in actual level.
        /// </summary>
        /// <param name="pActual">BaseValue.</param>
        /// <param name="pActualAdd">AddValue.</param>
        /// <param name="pActualLevel">ActualLevelOfPart.</param>
        /// <returns></returns>
        public static float GetValue(float pActual, float pActualAdd, float pActualLevel)
        {
            return pActual + (pActualAdd * (pActualLevel - 1));
        }

        /// <summary>
        /// Gets the value price of gun part in actual level.
        /// </summary>
        /// <param name="pBasePrice">BasePrice.</param>
        /// <param name="pActualLevel">ActualLevelOfPart.</param>
        /// <param name="pPriceForLevel">ValueIfHitALevel.</param>
        /// <returns></returns>
        public static int GetValuePrice(int pBasePrice, int pActualLevel, int pPriceForLevel)
        {
            return pBasePrice + (pPriceForLevel * (pActualLevel - 1));
        }
    }
}
