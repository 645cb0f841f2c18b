/*
 * Plays the multiplayer lock-break sound at full volume in one method and, in the other, closes
 * the assigned hint part and clears the manager's active-hint flag so that other hints and menus
 * can open.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CHintObject : CExtendedMonoBehaviour
    {
        [SerializeField] private CHintPart assignedPart;


        public void animation_StartLockShake()
        {
            Debug.Log("animation_StartLockShake");
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.HintMultiplayerLockBreak, 1f);
        }

        public void animation_EndHint9()
        {
            Debug.Log("animation_EndHint9");
            assignedPart.Deactivate();
            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;
        }
    }
}
