/*
 * Menu base that reports its serialized EGameMenuId as both the numeric menu id and the menu name,
 * and offers a close handler for UI buttons.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CMenuBaseZK : CMenuBase
    {
        [SerializeField] private EGameMenuId id;

        public override int GetMenuId()
        {
            return (int)id;
        }

        public override string GetMenuString()
        {
            return id.ToString();
        }

        /// <summary>
        /// The two controllers are checked separately, so when both singletons exist each one
        /// closes its own current menu.
        /// </summary>
        public void buton_CloseActualMenu()
        {
            if (CSingleton<CGameController>.Instantiated)
            {
                CSingleton<CGameController>.Instance.menuManager.CloseCurrentMenu();
            }

            if (CSingleton<CMainMenuController>.Instantiated)
            {
                CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentMenu();
            }
        }
    }
}
