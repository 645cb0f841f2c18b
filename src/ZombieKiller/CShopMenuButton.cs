/*
 * Shop entry button that is shown only from the configured day onward. When it is visible, it
 * finds the gift tile through the shop menu and shows the gift alert once the gift button's
 * remaining time has run out, unless alertVisible is false.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CShopMenuButton : CExtendedMonoBehaviour
    {
        [SerializeField, Tooltip( "Upozornění na free gift." )]
        private GameObject     giftAlert;
        public  bool alertVisible = true;

        public void RefreshButton()
        {
            button.gameObject.SetActive( CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= CScriptableSingleton<CConfigGame>.Instance.GetDaySinceShopButtonVisible()  );
            // The early return keeps the shop's item list from being queried while the button is
            // hidden.
            if (!button.gameObject.activeSelf )
                return;

            CShopMenu shopMenu = CSingleton<CMainMenuController>.Instance.shopMenuController;
            CShopItem giftItem = shopMenu.GetShopItemFromList( shopMenu.GetItemIndex( EShopItemID.None,true ) );
            CHourBonusButtonGift giftButton = giftItem.giftButton;

            giftAlert.SetActive( giftButton.GetRemainingTime() <= 0 );

            if (!alertVisible)
                giftAlert.SetActive( false );
        }
    }
}
