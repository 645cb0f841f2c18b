/*
 * Switches four camera image effects on or off by quality level and platform. On mobile, occlusion
 * is always off, and the other three are on only at level 2. On standalone, the first three are
 * always on and occlusion is on at level 2 or any value outside 0–1. On any other platform, the
 * effects are left unchanged.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Efekty kamery podle nastavené kvality grafiky.
    /// </summary>
    public class CPlayerCameraEffects : CExtendedMonoBehaviour
    {

        [SerializeField]
        [Tooltip("Nastavení kvality grafiky. Color Correction Curves.")]
        private ColorCorrectionCurves colorCorection;
		[SerializeField]
		[Tooltip("Nastavení kvality grafiky. Vignette.")]
        private VignetteAndChromaticAberration vignette;
		[SerializeField]
		[Tooltip("Nastavení kvality grafiky. Bloom Optimized.")]
        private BloomOptimized bloom;
		[SerializeField]
		[Tooltip("Nastavení kvality grafiky. AO.")]
        private AmplifyOcclusionEffect occlusion;
		

        //------------------------------------------------------------------------
        private void Awake()
		{
		}
			

        //------------------------------------------------------------------------
        /// <summary>
        /// Zapíná a vypíná grafické efekty podle úrovně kvality a platformy.
        /// </summary>
        ///<param name="pQuality">Úroveň kvality grafiky</param>
        public void SetQuality(int pQuality)
		{
            // Mobile is checked first, so a platform reporting both goes down this branch.
            if (CSolvoTix.Platform.IsMobile()) 
			{
				// Occlusion is turned off before the switch, so no mobile level can enable it.
				occlusion.enabled = false; 
				switch (pQuality) 
				{
				case 0:  
					colorCorection.enabled = false;
					bloom.enabled = false;
					vignette.enabled = false;  
					break;
				case 1:  
					colorCorection.enabled = false;
					bloom.enabled = false;
					vignette.enabled = false;
					break;
				// Level 2 is the only mobile value that enables any effect; all other values,
				// including negatives, fall to the all-off default.
				case 2:  
					colorCorection.enabled = true;
					bloom.enabled = true;
					vignette.enabled = true;
					break;
				default: 
					colorCorection.enabled = false;
					bloom.enabled = false;
					vignette.enabled = false;  
					occlusion.enabled = false;
					break;
				} 
			}
            else if (CSolvoTix.Platform.IsStandalone())
            {
				// Color correction, bloom and vignette are on in every case, so only occlusion
				// varies here.
				switch (pQuality) 
				{
				case 0:  
					colorCorection.enabled = true;
					bloom.enabled = true;
					vignette.enabled = true;
					occlusion.enabled = false;	
					break;
				case 1:  
					colorCorection.enabled = true;
					bloom.enabled = true;
					vignette.enabled = true;
					occlusion.enabled = false;
					break;
				// Occlusion needs level 2, or any value caught by default, such as 3 or −1.
				case 2:  
					colorCorection.enabled = true;
					bloom.enabled = true;
					vignette.enabled = true;
					occlusion.enabled = true;
					break;
				default: 
					colorCorection.enabled = true;
					bloom.enabled = true;
					vignette.enabled = true;  
					occlusion.enabled = true;
					break;
				}
			}
		}	
    }
}
