/*
 * Hour-bonus menu button that hands out a shop gift. A click resets the click action and buys the
 * linked shop item. It then refills that item from a random gift config and refreshes the shop
 * menu button. Finishing the countdown also refreshes that button before the base handling.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CHourBonusButtonGift : CHourBonusButtonMenu
    {
        /* PUBLIC */

        /* PROTECTED */

        /* PRIVATE */
        [SerializeField]
        private CShopItem	item = default(CShopItem);

        /* DEBUG */
        
        /* extra class */


        /* SET, GET */


        /* CONSTRUCTOR */


        /* override */


        /* PUBLIC */
        public void button_OnButtonClick ()
        {
            ResetClickAction();

            item.button_BuyItem();
            // Reloads the same slot with a new random gift right after purchase.
            item.SetItemValues(CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetRandomGiftConfig(true), true, 0f, 0f);
			CSingleton<CMainMenuController>.Instance.shopMenuController.shopMenuButton.RefreshButton();
        }

        public override void OnCountdownFinished()
		{
			CSingleton<CMainMenuController>.Instance.shopMenuController.shopMenuButton.RefreshButton();
            base.OnCountdownFinished();
        }
    }
}
