/*
 * Red screen-edge vignette HUD on top of the base pain HUD; its only own logic tells the base to
 * use the inherited camera field's transform as the active camera.
 */
using UnityEngine;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Červená vinětka nad kamerou na obrazovce.
    /// </summary>
    public class CPainHUD : CPainHudBase
    {
        //------------------------------------------------------------------------
        public CPainHUD ()
		{
		}


		//------------------------------------------------------------------------
		private new void Awake()
		{	
			base.Awake ();
		}


        //------------------------------------------------------------------------
        protected override Transform GetActiveCamera()
        {
            return camera.transform;
        }

	}
}
