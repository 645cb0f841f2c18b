/*
 * Builds the shop's item tiles once in Init, but only after the player reaches the configured day.
 * The gift tile is created first and placed first in the layout, followed by one tile per shop
 * config that has a positive numberToBuy. Tiles are kept in shopItems in creation order, so the
 * gift tile is at index 0. Opening the menu refreshes every tile, registers countdowns for tiles
 * with none running, and may show hint group 7 pointing at the gift button.
 */
using System.Collections.Generic;
using SolvoTix;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CShopMenu : CMenuBaseZK
    {
        // ITEMS
        [SerializeField] private Transform              shopItemsHolder;
        [SerializeField] private HorizontalLayoutGroup  horizontalLayout;
        [SerializeField] private ScrollRect             scrollRect;
        [SerializeField] private GameObject             shopItemPrefab;
        [SerializeField] private RectTransform          contentHolder;
        [SerializeField] private Scrollbar              scrollBar;
        [SerializeField, CanBeNull] private List<CShopItem> shopItems;

        [SerializeField] public  Sprite                 normalBackground;
        [SerializeField] public Sprite giftBackground;

        private const int   ITEM_WIDTH = 350;
        private const int   ITEMS_SPACING = 10;
        private       float origContentXPosition;
        private       int   shopItemIndex;

        [SerializeField] private GameObject hintButtonAndArrow;
        [SerializeField] public CShopMenuButton shopMenuButton;

        private bool isInited;

        private void Awake()
        {
        }

        private void Update()
        {
        }

        protected override void OnOpen( bool pRunCompleteCallback = true )
        {
            base.OnOpen( pRunCompleteCallback );

            RefreshAllItems();

            TryShowHint();
        }

        /// <summary>
        /// isInited is set only once the day check passes, so calls made earlier try again on the
        /// next call.
        /// </summary>
        public void Init()
        {
            if (isInited)
                return;

            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() < CScriptableSingleton<CConfigGame>.Instance.GetDaySinceShopButtonVisible())
                return;

            isInited = true;

            origContentXPosition = contentHolder.anchoredPosition.x;

            // gift item
            AddGiftItem();

            foreach (CConfigShopItemBase itemConfig in CSingleton<CZombieKiller>.Instance.configShopItems)
            {
                AddItem( itemConfig );
            }
        }

        /// <summary>
        /// A saved LastGift of 0 means no gift recorded, so a random gift config is chosen;
        /// otherwise the saved gift id is reused.
        /// </summary>
        private void AddGiftItem()
        {
            // last gift already spawned?
            int lastGiftTypeInt = CSingleton<CZombieKiller>.Instance.settings.LastGift;
            if (lastGiftTypeInt != 0)
            {
                AddItem( CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetShopItemConfig( ( EShopItemID ) lastGiftTypeInt ), true );
            }
            else
            {
                AddItem( CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetRandomGiftConfig( true ), true );
            }
        }

        public CShopItem GetShopItemFromList( int pItemIndex )
        {
            return shopItems[pItemIndex];
        }

        public CShopItem GetShopItemFromList( EShopItemID pItemId, bool pIsGift )
        {
            return shopItems[GetItemIndex( pItemId, pIsGift )];
        }

        /// <summary>
        /// EShopItemID.None matches any id, so (None, true) finds the first gift tile; when nothing
        /// matches, the error is logged and index 0 is returned, which is the first tile.
        /// </summary>
        public int GetItemIndex( EShopItemID pItemId, bool pIsGift )
        {
            for (int i = 0; i < shopItems.Count; i++)
            {
                if (pItemId == EShopItemID.None || shopItems[i].itemId == pItemId)
                {
                    if (shopItems[i].isGift == pIsGift)
                    {
                        return i;
                    }
                }
            }

            Debug.LogError( pItemId + " item is not in shopItems list!" );
            return 0;
        }

        /// <summary>
        /// Layout is forced up to date and any running tween on this object is cancelled before the
        /// scrollbar is tweened to 0 over one second.
        /// </summary>
        public void ScrollToFirstItem()
        {
            // scroll to first item
            Canvas.ForceUpdateCanvases();

            LeanTween.cancel( gameObject );
            LeanTween.value( gameObject, scrollBar.value, 0, 1.0f ).setOnUpdate( ( float val ) => {
                             scrollBar.value = val;
            } );
        }

        public void button_BackToGunSelect()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu( ( int ) EGameMenuId.MainMenu_ShopMenu, true, true );
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu( ( int ) EGameMenuId.MainMenu_GunSelect, false, true, true );
        }

        /// <summary>
        /// Passing false registers a countdown only for tiles whose event is not already running.
        /// </summary>
        public void RefreshAllItems()
        {
            foreach (CShopItem shopItem in shopItems)
            {
                shopItem.RefreshItem();
                shopItem.RefreshPriceCountdown(false);
            }
        }

        /// <summary>
        /// Non-gift configs are cast to the consumable type, which throws InvalidCastException for
        /// other types, and are skipped when numberToBuy is below 1.
        /// </summary>
        public void AddItem( CConfigShopItemBase pItemConfig, bool pIsGift = false )
        {
            if (!pIsGift && ( ( CConfigConsumableShopItem ) pItemConfig ).numberToBuy < 1) 
                return;

            // Because the prefab is inactive, the tile's Awake does not run until SetActive(true),
            // after its values are set.
            GameObject newShopItemGo           = Instantiate( shopItemPrefab, shopItemsHolder );
            if (newShopItemGo.activeSelf)
                Debug.LogError( "ShopItem prefab must be inactive!" );

            newShopItemGo.name = "shopItem_" + shopItemIndex;
            shopItemIndex++;

            if (pIsGift)
            {
                // The gift tile is moved to the first child so it is laid out first.
                newShopItemGo.GetComponent<RectTransform>().SetAsFirstSibling();
            }

            CShopItem                newShopItem = newShopItemGo.GetComponent<CShopItem>();
            // Saved player data supplies the countdown values, so a surcharge carries over when
            // the tiles are rebuilt.
            CPlayerShopItemData      playerData  = CSingleton<CZombieKiller>.Instance.shopItemDataManager.GetPlayerShopItemData( pItemConfig.ShopItemID );

            shopItems.Add(newShopItem);
            newShopItem.SetItemValues( pItemConfig, pIsGift, playerData.initialTimeRemaining, playerData.priceDecreasePerSec );

            newShopItemGo.SetActive(true);
        }

        /// <summary>
        /// Skipped once hint group 7 is done; otherwise a follow component and a button-copy
        /// component are added, both pointing at the gift tile's button, and hint 7 is activated.
        /// </summary>
        private void TryShowHint()
        {
            if (CSingleton<CMainMenuController>.Instance.hintManager.hintGroups[7].IsGroupDone())
                return;

            GameObject buttonGo = shopItems[GetItemIndex( EShopItemID.None, true )].giftButton.gameObject;
            CAttachToObject attachHintButtonComponent = hintButtonAndArrow.AddComponent<CAttachToObject>();
            attachHintButtonComponent.attachToX = true;
            attachHintButtonComponent.attachToGO = buttonGo;

            CHintButtonCopy hintButtonCopyComponent = hintButtonAndArrow.AddComponent<CHintButtonCopy>();
            hintButtonCopyComponent.origButton = buttonGo;

            CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint( 7 );
        }
    }
}
