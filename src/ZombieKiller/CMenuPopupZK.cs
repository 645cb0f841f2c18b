/*
 * Popup that reports its serialized EGameMenuId as id and name, and closes the current popup
 * through its own manager.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CMenuPopupZK : CMenuPopup
    {
        [SerializeField] private EGameMenuId id;

        public override int GetMenuId()
        {
            return ( int ) id;
        }

        public override string GetMenuString()
        {
            return id.ToString();
        }

        //close button pouzity v item popup mene
        public void buton_CloseActualMenu()
        {
            this.manager.CloseCurrentPopup();
        }
   }
}
