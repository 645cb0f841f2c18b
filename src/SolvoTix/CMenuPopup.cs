/*
 * Menu with an inspector priority whose opening and closing go to the manager's popup hooks
 * instead of the menu hooks, regardless of the complete-callback flag and without raising
 * OnMenuOpened.
 */
using UnityEngine;

namespace SolvoTix
{
    public abstract class CMenuPopup : CMenuBase
    {
        [SerializeField] private int priority;

        protected CMenuPopup()
        {
        }

        public int Priority => priority;

        protected override void OnOpen(bool pRunCompleteCallback)
        {
            manager.OnPopupOpen(this);
        }

        protected override void OnClose(bool pCloseInterupted, bool pExecuteImmediately)
        {
            manager.OnPopupClose(this);
        }
    }
}
