/*
 * Switches the gun menu to the previous or next gun once at the start of each drag over this
 * element, with the direction set by the previous flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SolvoTix;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CUIGunSwapButton : CExtendedMonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField]
        private CUIGunMenu gunMenu;
        [SerializeField]
        private bool previous;

        private void Awake()
        {
            CAssert.IsAssigned(gunMenu);
        }

        #region Unity EVENTS
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (previous)
                gunMenu.button_SetPrevGun();
            else
                gunMenu.button_SetNextGun();
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        /// <summary>
        /// Left empty, but Unity's event system picks the drag target by IDragHandler, so
        /// OnBeginDrag only fires because this is implemented.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
        }
        #endregion
    }
}
