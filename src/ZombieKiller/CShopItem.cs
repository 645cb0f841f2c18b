/*
 * One shop tile for a consumable item, filled by SetItemValues and refreshed by the shop menu. Its
 * price is a base from config plus a temporary surcharge: a purchase raises the surcharge,
 * registers a countdown event in the main-menu event controller, and a coroutine refreshes the
 * price and remaining-time text every second while the surcharge falls at priceDecreasePerSec.
 * When the event ends, OnCountdownFinished clears the surcharge fields. Gift tiles skip coins and
 * countdowns, and instead grant free items and schedule a notification.
 */
using System;
using System.Collections;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CShopItem : MonoBehaviour
    {
        private bool            isInited;
        public  bool            isGift;
        public  EShopItemID     itemId;
        public  int             countToBuy;
        public  int             price;
        /// <summary>
        /// Surcharge in coins at the start of the current countdown.
        /// </summary>
        public  float           priceIncrease;
        /// <summary>
        /// Coins taken off the surcharge per second of countdown.
        /// </summary>
        public  float           priceDecreasePerSec;
        /// <summary>
        /// Countdown length in seconds.
        /// </summary>
        public  float           initialTimeRemaining;
        private int             availableFromDay;
        private string          headerTextTranslationId;

        // grafika
        [SerializeField] public Image          background;
        [SerializeField] public Image          icon;
        [SerializeField] public GameObject     giftLabel;
        [SerializeField] public Text           header;
        [SerializeField] public GameObject     unlockIcon;
        [SerializeField] public Text           unlockText;
        [SerializeField] public Text           currentCount;

        // button
        [SerializeField] public Button         buyButton;
        [SerializeField] public Image          buttonCointIcon;
        [SerializeField] public Text           buttonTextLeft;
        [SerializeField] public Text           buttonTextRight;
        [SerializeField] public Text           textTimeToNormalPrice;

        [Space(5)]
        [SerializeField, Tooltip("Coin particles, které vyletí po nákupu.")]
        private ParticleSystem coinsParticleSystem;

        [SerializeField] public CHourBonusButtonGift giftButton;

        /// <summary>
        /// Full surcharge at countdown start is seconds times rate, e.g. 120 s at 1.5 per second
        /// gives 180.
        /// </summary>
        public float GetPriceIncrease()
        {
            return initialTimeRemaining * priceDecreasePerSec;
        }

        /// <summary>
        /// Both singletons must exist when the tile wakes; coin changes then rerun RefreshButton
        /// and language changes rerun RefreshTexts.
        /// </summary>
        private void Awake()
        {
            // listeners
            CSingleton<CTranslation>.Instance.OnLanguageChanged += RefreshTexts;
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.OnChangeCoins +=
                RefreshButton;
        }

        private void OnDestroy()
        {
            // listener
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= RefreshTexts;
            }
        }

        /// <summary>
        /// The countdown fields are stored first, and itemId is set before the price text because
        /// GetActualPrice looks up the countdown event by an id derived from itemId.
        /// </summary>
        public void SetItemValues( CConfigShopItemBase pItemConfig, bool pIsGift = false, float pInitialTimeRemaining = 0.0f, float pPriceDecreasePerSec = 0.0f )
        {
            this.initialTimeRemaining   = pInitialTimeRemaining;
            this.priceDecreasePerSec    = pPriceDecreasePerSec;
            this.priceIncrease          = GetPriceIncrease();

            // itemId
            this.itemId             = pItemConfig.ShopItemID;
            // icon
            this.icon.sprite        = pItemConfig.shopIconSprite;
            // price
            this.price              = CScriptableSingleton<CConfigGame>.Instance.GetShopItemPrice( pItemConfig.price );
            // price text
            this.buttonTextRight.text      = GetActualPrice().ToString();
            // availableFromDay
            this.availableFromDay = pItemConfig.availableFromDay;
            // title
            this.headerTextTranslationId = pItemConfig.headerTextTranslationId;
            // is gift
            this.isGift             = pIsGift;

            // Only consumable configs set countToBuy (gift pack size or normal pack size); any
            // other config type logs an error and leaves countToBuy unchanged.
            CConfigConsumableShopItem consumableConfig = pItemConfig as CConfigConsumableShopItem;
            if (consumableConfig != null)
            {
                this.countToBuy = pIsGift
                    ? consumableConfig.numberInGiftPack
                    : consumableConfig.numberToBuy;
            }
            else
            {
                CDebug.LogError( "pItemConfig má špatný typ configu, je potřeba CConfigConsumableShopItem" );
            }

            int playerDay = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay();
            // The lock icon shows while the player's day is before availableFromDay, e.g. day 3
            // with availableFromDay 5.
            unlockIcon.SetActive( availableFromDay > playerDay );

            // background image
            if (pIsGift)
            {
                this.background.sprite = CSingleton<CMainMenuController>.Instance.shopMenuController.giftBackground;
                this.giftLabel.SetActive( true );
                this.giftButton.gameObject.SetActive( true );
                this.buyButton.gameObject.SetActive( false );
                // Saving the gift id lets the shop menu's AddGiftItem show the same gift the next
                // time it builds.
                CSingleton<CZombieKiller>.Instance.settings.LastGift = ( int ) this.itemId;
            }
            else
            {
                this.background.sprite = CSingleton<CMainMenuController>.Instance.shopMenuController.normalBackground;
                this.giftLabel.SetActive( false );
                this.giftButton.gameObject.SetActive( false );
                this.buyButton.gameObject.SetActive( true );

                this.buttonCointIcon.gameObject.SetActive( true );
                this.buttonTextLeft.gameObject.SetActive( true );
                this.buttonTextRight.gameObject.SetActive( true );
            }

            // isInited must be set before RefreshItem, because RefreshTexts returns early until it
            // is true.
            isInited = true;
            RefreshItem();
        }

        public void button_BuyItem()
        {
            BuyItem();
        }

        /// <summary>
        /// Base price plus remaining seconds times the rate, truncated to int: price 100 with 40 s
        /// left at 1.5 per second gives 160; with no time left it is the base price.
        /// </summary>
        public int GetActualPrice()
        {
            float timeRemaining = GetRemainingPriceCountdownTime();
            if (timeRemaining > 0)
                return ( int ) ( price + timeRemaining * priceDecreasePerSec );
            else
                return price;
        }

        /// <summary>
        /// Gifts never count down. A new event of length initialTimeRemaining is registered when
        /// forced or when none is running for this item, and the price coroutine is restarted; with
        /// false and an event still running, nothing changes.
        /// </summary>
        public void RefreshPriceCountdown( bool pNewCountdown )
        {
            if (isGift)
                return;

            if (pNewCountdown || !CSingleton<CMainMenuController>.Instance.eventController.IsEventRunning( GetEventId() ))
            {
                CSingleton<CMainMenuController>.Instance.eventController.Add(
                    new SEvent( GetEventId(), CSolvoTix.UnixTimeNow64, ( long ) initialTimeRemaining, 1, OnCountdownFinished, true, false, true ) );
                StopAllCoroutines();
                StartCoroutine( StartDecreasingPrice() );
            }
        }

        /// <summary>
        /// Passing null calls the same handler used for language changes.
        /// </summary>
        public void RefreshItem()
        {
            RefreshTexts( null );
            RefreshButton();
        }

        public override string ToString()
        {
            string log = String.Empty;
            log += itemId          + ": ";
            log += price           + ",";
            log += GetPriceIncrease() + ",";
            log += priceDecreasePerSec + ",";
            log += initialTimeRemaining + ",";
            return log;
        }

        /// <summary>
        /// The new surcharge is the current surcharge plus 10% of the current price: base 100 and
        /// actual 160 give 60 + 16 = 76. That surcharge is then turned into a duration and rate,
        /// and a forced countdown replaces the running one.
        /// </summary>
        private void IncreasePrice()
        {
            priceIncrease = ( GetActualPrice() - price ) + GetActualPrice() * 0.1f;
            CalculatePriceDecreaseAndTime( priceIncrease );
            RefreshPrice();
            RefreshPriceCountdown( true );
        }

        private void RefreshPrice()
        {
            RefreshPriceText();
            RefreshButton();
        }

        private void RefreshPriceText()
        {
            this.buttonTextRight.text = GetActualPrice().ToString();
        }

        /// <summary>
        /// Clearing all three fields returns the tile to the base price until the next purchase.
        /// </summary>
        private void OnCountdownFinished()
        {
            priceIncrease        = 0.0f;
            priceDecreasePerSec  = 0.0f;
            initialTimeRemaining = 0.0f;
            textTimeToNormalPrice.text = String.Empty;
            RefreshPrice();
        }

        private float GetRemainingPriceCountdownTime()
        {
            return CSingleton<CMainMenuController>.Instance.eventController.GetRemainingTime( GetEventId() );
        }

        /// <summary>
        /// Only minutes and seconds are shown, so whole hours are dropped; at zero remaining time
        /// the text is emptied.
        /// </summary>
        private void RefreshTimeToNormalPriceText()
        {
            int         timeInSAR     = ( int ) GetRemainingPriceCountdownTime();
            TimeSpan    timeSpoan     = TimeSpan.FromSeconds( timeInSAR );
            string      timeFormatted = $"{timeSpoan.Minutes:D2}:{timeSpoan.Seconds:D2}";
            textTimeToNormalPrice.text = ( timeInSAR > 0 ? timeFormatted : String.Empty );
        }

        /// <summary>
        /// A surcharge of up to 600 falls by 1 per second over that many seconds; above 600 the
        /// time is capped at 600 and the rate grows, e.g. 900 gives a factor of 1.5, which means
        /// 600 s at 1.5 per second.
        /// </summary>
        private void CalculatePriceDecreaseAndTime( float pInitialPriceIncrease )
        {
            const int MAX_COUNTDOWN = 600;
            if (pInitialPriceIncrease > MAX_COUNTDOWN)
            {
                float multiplyFactor = pInitialPriceIncrease / ( MAX_COUNTDOWN );
                initialTimeRemaining = pInitialPriceIncrease / ( multiplyFactor );
                priceDecreasePerSec  = multiplyFactor;
            }
            else
            {
                initialTimeRemaining = pInitialPriceIncrease;
                priceDecreasePerSec  = 1.0f;
            }
        }

        private void RefreshIncreasedPrice()
        {
            RefreshPrice();
            RefreshTimeToNormalPriceText();
        }

        /// <summary>
        /// Four items map to fixed event ids in the event controller; any other item logs an error
        /// and gets -1.
        /// </summary>
        private int GetEventId()
        {
            switch (itemId)
            {
                case EShopItemID.Grenade: return 6;
                case EShopItemID.SniperAmmo: return 7;
                case EShopItemID.FirstAidKid: return 8;
                case EShopItemID.Knife: return 9;
                default:
                    Debug.LogError( "Event id for " + itemId + " not defined!" );
                    return -1;
            }
        }

        /// <summary>
        /// Ticks once a second until the countdown event has no time left, then ends.
        /// </summary>
        private IEnumerator StartDecreasingPrice()
        {
            while (GetRemainingPriceCountdownTime() > 0.0f)
            {
                RefreshIncreasedPrice();
                yield return new WaitForSeconds( 1f );
            }
        }

        /// <summary>
        /// A gift skips coin spending, grants countToBuy free items and schedules a notification
        /// using the gift time divided by 60 as minutes. A normal item must first succeed in
        /// SpendCoins at the current price. After either path the currency effect plays and every
        /// tile in the shop is refreshed.
        /// </summary>
        private void BuyItem()
        {
            if (isGift || CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.SpendCoins( GetActualPrice() ))
            {
                if (isGift)
                {
                    CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetFreeShopItems( this.itemId, countToBuy );
                    CNotificationsUT.SetNotificationInMinutes( CScriptableSingleton<CConfigGame>.Instance.GetGiftTime() / 60,
                                                               888,
                                                               CSingleton<CTranslation>.Instance.GetText( "Notifications.ShopGiftHeader" ),
                                                               CSingleton<CTranslation>.Instance.GetText( "Notifications.ShopGiftDesc" ),
                                                               "custom_notification3",
                                                               null );
                }
                else
                {
                    // The price is raised before the purchase is recorded, so this tile already
                    // holds the new surcharge fields when it is passed along.
                    IncreasePrice();
                    CSingleton<CZombieKiller>.Instance.ShopItemDataManager.PurchaseShopItems( this );
                }

                CSingleton<CMainMenuController>.Instance.effectsManager.GeneralCurrencyEffect( coinsParticleSystem );
                CSingleton<CMainMenuController>.Instance.shopMenuController.RefreshAllItems();
            }
            else
            {
                Debug.LogError( "this button should not be available!" );
            }
        }

        /// <summary>
        /// Buying is allowed only when the player can afford the current price and has reached the
        /// unlock day.
        /// </summary>
        private void RefreshButton()
        {
            CPlayerData playerData = CSingleton<CZombieKiller>.Instance.GetPlayerData();
            bool        haveCoins  = CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins( GetActualPrice() );
            bool        buyAvail   = haveCoins && playerData.GetDay() >= availableFromDay;
            this.buyButton.interactable = buyAvail;
        }
            
        /// <summary>
        /// The header gets a count prefix only for packs larger than one, e.g. "3x " before the
        /// translated title.
        /// </summary>
        private void RefreshTexts( CTranslation pTranslationText = null )
        {
            if (!isInited)
            {
                Debug.LogError( "not inited yet! Do you have test item in scrollview active?" );
                return;
            }

            header.text       = ( countToBuy > 1 ? ( countToBuy + "x " ) : String.Empty );
            header.text      += CSingleton<CTranslation>.Instance.GetText( headerTextTranslationId );

            unlockText.text   = CSingleton<CTranslation>.Instance.GetText( "Shop.UnlockMessage" ) + availableFromDay;

            currentCount.text = CSingleton<CZombieKiller>.Instance.shopItemDataManager.GetPlayerShopItemData( itemId ).count + "x";
        }
    }
}
