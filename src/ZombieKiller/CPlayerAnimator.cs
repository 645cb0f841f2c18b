/*
 * Thin wrapper over the inherited anim animator. It passes integer and bool parameters by name and
 * switches the animator on or off. The keyframe-called end method disables it, so the animator
 * stays off until EnableAnimator(true) is called again.
 */
using UnityEngine;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Přehrávání animací.
    /// </summary>
    public class CPlayerAnimator : CExtendedMonoBehaviour
    {
        public CPlayerAnimator()
        {
        }


        //------------------------------------------------------------------------
        public void SetInteger(string pId, int pValue)
        {
            anim.SetInteger(pId, pValue);
        }


        //------------------------------------------------------------------------
        public void SetBool(string pId, bool pValue)
        {
            anim.SetBool(pId, pValue);
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// Zapnutí/vypnutí přehrávání animací.
        /// </summary>
        /// <param name="pValue">True = zapnout, false = vypnout</param>
        public void EnableAnimator(bool pValue)
        {
            anim.enabled = pValue;
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// Keyframovaná animace konce HUD animace.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename()]
        public void animation_EndAnimation()
        {
            // After this, parameter calls still reach the animator but nothing plays until it is
            // re-enabled.
            EnableAnimator(false);
        }
    }
}
