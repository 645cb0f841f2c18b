/*
 * Shop menu that shows localized prices and coin rewards for three coin packs and forwards each
 * buy button to the in-app billing object. Prices are refilled every time the menu opens, while
 * the reward amounts are written once in Start from the game config.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CUIBuyMenu : CMenuBaseZK
    {
        #region unity inspector

        [SerializeField, Tooltip("Povinne. Small pack reward in zombie dollars.")]
        private Text purchaseRewardSmallPack;
        [SerializeField, Tooltip("Povinne. Normal pack reward in zombie dollars.")]
        private Text purchaseRewardNormalPack;
        [SerializeField, Tooltip("Povinne. Monster pack reward in zombie dollars.")]
        private Text purchaseRewardMonsterPack;
        [SerializeField, Tooltip("Povinne. Price of small package.")]
        private Text priceSmall;
        [SerializeField, Tooltip("Povinne. Price of normal package.")]
        private Text priceNormal;
        [SerializeField, Tooltip("Povinne. Price of monster package.")]
        private Text priceMonster;
        [SerializeField, Tooltip("Povinne. Fake normal price.")]
        private Text priceFakeNormal;

        #endregion

        #region methods

        private void Awake()
        {
            // Every text field is required; the asserts run before ReInit writes to them.
            CAssert.IsAssigned(purchaseRewardSmallPack);
            CAssert.IsAssigned(purchaseRewardNormalPack);
            CAssert.IsAssigned(purchaseRewardMonsterPack);
            CAssert.IsAssigned(priceSmall);
            CAssert.IsAssigned(priceNormal);
            CAssert.IsAssigned(priceMonster);
            CAssert.IsAssigned(priceFakeNormal);

            // Refreshes prices on each open; the direct call fills them before the first open.
            OnMenuOpen += ReInit;
            ReInit();
        }

        void Start()
        {
            SetInitialPurchaseRewards();
        }

        private void ReInit()
        {
            priceSmall.text = CSingleton<CZombieKiller>.Instance.inAppBilling.GetSmallPackageLocalizedPrice();
            priceNormal.text = CSingleton<CZombieKiller>.Instance.inAppBilling.GetNormalPackageLocalizedPrice();
            priceMonster.text = CSingleton<CZombieKiller>.Instance.inAppBilling.GetMonsterPackageLocalizedPrice();
            // Filled with the full normal-pack price from the billing object.
            priceFakeNormal.text = CSingleton<CZombieKiller>.Instance.inAppBilling.GetNormalPackageFullLocalizedPrice();
        }

        public void ButtonRemoveAds()
        {
            // Each button handler only starts the purchase on the billing object; nothing here
            // changes coins or prices.
            CSingleton<CZombieKiller>.Instance.inAppBilling.BuyNoAds();
        }

        public void ButtonSmallCoinPackage()
        {
            CSingleton<CZombieKiller>.Instance.inAppBilling.BuySmallPack();
        }

        public void ButtonNormalCoinPackage()
        {
            CSingleton<CZombieKiller>.Instance.inAppBilling.BuyNormalPack();
        }

        public void ButtonMonsterCoinPackage()
        {
            CSingleton<CZombieKiller>.Instance.inAppBilling.BuyMonsterPack();
        }

        /// <summary>
        /// Overwrites the three pack prices with the given strings; the fake normal price is left
        /// as it was, and the next open replaces all of them through ReInit.
        /// </summary>
        public void SetPricesOfPackages(string small, string normal, string monster)
        {
            priceSmall.text = small;
            priceNormal.text = normal;
            priceMonster.text = monster;
        }

        private void SetInitialPurchaseRewards()
        {
            // The "{0:#,0}" pattern asks for thousands grouping with no decimals.
            purchaseRewardSmallPack.text = CMenuEffect.GetNumber(CScriptableSingleton<CConfigGame>.Instance.GetSmallPackRewards(), "{0:#,0}");
            purchaseRewardNormalPack.text = CMenuEffect.GetNumber(CScriptableSingleton<CConfigGame>.Instance.GetNormalPackRewards(), "{0:#,0}");
            purchaseRewardMonsterPack.text = CMenuEffect.GetNumber(CScriptableSingleton<CConfigGame>.Instance.GetMonsterPackRewards(), "{0:#,0}");
        }

        #endregion
    }
}
