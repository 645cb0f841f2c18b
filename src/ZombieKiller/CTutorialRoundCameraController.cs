/*
 * Camera controller for the tutorial round; its switch-back hook forwards to the tutorial round
 * controller instead of using the bonus round behaviour.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;

namespace ZombieKiller
{
    public class CTutorialRoundCameraController : CBonusRoundCameraController
    {
        [SkipRename]
        public override void animation_SwitchBackToPlayerCamera()
        {
            Debug.Log("animation_SwitchBackToPlayerCamera");
            CSingleton<CGameController>.Instance.specialRoundsManager.tutorialRound.SwitchBackToPlayerCamera();
        }
    }
}
