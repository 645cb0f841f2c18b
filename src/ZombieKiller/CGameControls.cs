/*
 * Menu whose close handler hands the call to the base buton_CloseActualMenu.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CGameControls : CMenuBaseZK
    {

        public void buton_CloseCurrentMenu()
        {
            buton_CloseActualMenu();
        }
    }
}
