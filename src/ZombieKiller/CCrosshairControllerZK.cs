/*
 * Shows or hides the crosshair for this game, and adds setters that overwrite the recoil limit and
 * spread speeds inherited from the base controller. Showing only happens while the player's weapon
 * controller has its crosshair enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
    //--------------------------------------------------------------------
    /// <summary>
    /// Crosshair controller.
    /// </summary>
    public class CCrosshairControllerZK : CCrosshairController
    {
        public Canvas crosshairSubCanvas;

        //--------------------------------------------------------------------
        /// <summary>
        /// Sets the visibility on crosshair.
        /// </summary>
        /// <param name="pVisible">If set to <c>true</c> p visible.</param>
        public void SetVisibility(bool pVisible)
        {
            if (pVisible)
            {
                // If the weapon has its crosshair disabled, a show request changes nothing, so the
                // crosshair keeps its current state.
                if (CSingleton<CGameController>.Instance.playerController.weaponController.enabledCrosshair)
                {
                    SetCrossharActive(true);

					// Switching the sub-canvas off and straight back on leaves it enabled, but
					// Unity handles it as a freshly enabled canvas.
					crosshairSubCanvas.enabled = false;
					crosshairSubCanvas.enabled = true;
                }
            }
            else
            {
                SetCrossharActive(false);
            }
        }

		public void SetMaximalRecoil(float value)
		{
			maxRecoil = value;
		}

		public void SetDecreaseSpeed(float value)
		{
			decreseSpeed = value;
		}


		public void SetIncreaseSpeed(float value)
		{
			increaseSpeed = value;
		}
    }
}
