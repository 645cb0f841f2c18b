/*
 * Called from an animation keyframe to shake the player camera through the player controller's
 * camera shaker, using fixed values 1.0, 20.0 and 0.3.
 */
using UnityEngine;

using SolvoTix;


namespace ZombieKiller
{
    public class CHeadShaker : MonoBehaviour
    {

        //------------------------------------------------------------------------
        /// <summary>
        /// Keyframovaná animace otřesu kamery.
        /// </summary>
        [Beebyte.Obfuscator.SkipRename()]
        public void animation_ShakeCamera()
        {              
            CGameController.Instance.playerController.cameraShaker.Shake(1.0f, 20.0f, 0.3f);
        }
    }
}
