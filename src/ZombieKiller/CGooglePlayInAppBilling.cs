/*
 * Sells a no-ads unlock and coin packs through Unity IAP, with this component acting as the store
 * listener. On mobile, Start registers six products with their Google Play IDs. OnInitialized
 * keeps the controller and replaces the default price strings with store-localized ones. The Buy
 * methods start a purchase only after initialization and only for an available product.
 * ProcessPurchase then grants the reward by product ID, logs the offer and the transaction to
 * analytics, and confirms the purchase as complete.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using SolvoTix;

namespace ZombieKiller
{
public class CGooglePlayInAppBilling : MonoBehaviour, IStoreListener
{
    private const string NO_ADS_NAME = "no_ads";
    /// <summary>
    /// Registered with the store, and its price string is served by
    /// GetNormalPackageFullLocalizedPrice.
    /// </summary>
    private const string NORMAL_PACK_FAKE_NAME = "normal_pack_full";

    private const string SMALL_PACK_NAME = "small_pack";
    private const string NORMAL_PACK_NAME = "normal_pack";
    private const string MONSTER_PACK_NAME = "monster_pack";
    private const string TOP_OFFER_PACK_NAME = "top_offer_pack";

    private IStoreController controller;
    private IExtensionProvider extensions;

    /// <summary>
    /// Shown until OnInitialized overwrites them with store strings; they stay if purchasing is
    /// never initialized or initialization fails.
    /// </summary>
    private string localizedPriceNoAds = "5.99 $";
    private string localizedPriceNormalFakeFullPack = "15.99 $";

    private string localizedPriceSmallPack = "1.99 $";
    private string localizedPriceNormalPack = "9.99 $";
    private string localizedPriceMonsterPack = "19.99 $";
    private string localizedPriceTopOfferPack = "5.99 $";

    void Start()
    {
        // Only mobile platforms set up purchasing. The null check skips setup once a controller
        // has been received.
        if (controller == null && CSolvoTix.Platform.IsMobile() == true)
        {
            InitializePurchasing();
        }
    }
        
    public void InitializePurchasing() 
	{
        // Prevents a second UnityPurchasing.Initialize once the store has reported back.
        if (IsInitialized()) 
		{
            return;
        }

		// Each AddProduct maps an internal ID to its Google Play ID. No-ads is non-consumable, so
		// the store keeps ownership; the packs are consumables that can be bought again.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct (NO_ADS_NAME, UnityEngine.Purchasing.ProductType.NonConsumable, new IDs() {
			{ "no_ads.google_store", "GooglePlay" }
		});

        builder.AddProduct(SMALL_PACK_NAME, UnityEngine.Purchasing.ProductType.Consumable, new IDs() {
            { "small_pack.google_store", "GooglePlay" }
        });

        builder.AddProduct(NORMAL_PACK_NAME, UnityEngine.Purchasing.ProductType.Consumable, new IDs() {
            { "normal_pack.google_store", "GooglePlay" }
        });

        builder.AddProduct(MONSTER_PACK_NAME, UnityEngine.Purchasing.ProductType.Consumable, new IDs() {
            { "monster_pack.google_store", "GooglePlay" }
        });

        builder.AddProduct(TOP_OFFER_PACK_NAME, UnityEngine.Purchasing.ProductType.Consumable, new IDs() {
            { "top_offer_pack.google_store", "GooglePlay" }
        });

        builder.AddProduct(NORMAL_PACK_FAKE_NAME, UnityEngine.Purchasing.ProductType.Consumable, new IDs() {
            { "normal_pack_full.google_store", "GooglePlay" }
        });

        // Returns at once; the result arrives later through OnInitialized or OnInitializeFailed on
        // this object.
        UnityPurchasing.Initialize (this, builder);
    }
        
	public void OnInitialized (IStoreController storeController, IExtensionProvider extensionProvider)
	{
        controller = storeController;
        extensions = extensionProvider;

		// Reads each price as the store formats it for the user's locale, so the getters return it
		// instead of the defaults.
		localizedPriceNoAds = controller.products.WithID (NO_ADS_NAME).metadata.localizedPriceString;
        localizedPriceTopOfferPack = controller.products.WithID(TOP_OFFER_PACK_NAME).metadata.localizedPriceString;

        localizedPriceSmallPack = controller.products.WithID(SMALL_PACK_NAME).metadata.localizedPriceString;
        localizedPriceNormalPack = controller.products.WithID(NORMAL_PACK_NAME).metadata.localizedPriceString;
        localizedPriceMonsterPack = controller.products.WithID(MONSTER_PACK_NAME).metadata.localizedPriceString;

        localizedPriceNormalFakeFullPack = controller.products.WithID(NORMAL_PACK_FAKE_NAME).metadata.localizedPriceString;
    }

    public void OnInitializeFailed (InitializationFailureReason error)
	{
		// Only logs the reason. controller stays null, so IsInitialized stays false and the Buy
		// methods do nothing.
		CDebug.Log("In-app component initialization failed: "+error);
    }
        
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		// Products are matched by exact, case-sensitive internal ID. No-ads is recorded as a
		// persistent player-prefs flag before the analytics calls.
		if (string.Equals (e.purchasedProduct.definition.id, NO_ADS_NAME, StringComparison.Ordinal)) {
			CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_ADS_DISABLED, true);
			CSingleton<CGoogleAnalyticsZK>.Instance.LogBuyOffer (NO_ADS_NAME, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
			CSingleton<CGoogleAnalyticsZK>.Instance.LogTransaction (e.purchasedProduct);
        }
        else if(string.Equals(e.purchasedProduct.definition.id, TOP_OFFER_PACK_NAME, StringComparison.Ordinal))
        {
            // The top deal plays its effect, adds coins and three kinds of shop items in amounts
            // from CConfigGame, logs the offer and transaction, and then closes the top-deal
            // popup.
            CSingleton<CMainMenuController>.Instance.effectsManager.BuyTopDealEffect();
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(CScriptableSingleton<CConfigGame>.Instance.GetTopDealRewards(), ETypeOfAddCoins.TopDeal);
            CSingleton<CZombieKiller>.Instance.ShopItemDataManager.PurchaseShopItemsTopDeal(EShopItemID.FirstAidKid, CScriptableSingleton<CConfigGame>.Instance.GetTopDealFirstAidKits());
            CSingleton<CZombieKiller>.Instance.ShopItemDataManager.PurchaseShopItemsTopDeal(EShopItemID.Grenade, CScriptableSingleton<CConfigGame>.Instance.GetTopDealGrenades());
            CSingleton<CZombieKiller>.Instance.ShopItemDataManager.PurchaseShopItemsTopDeal(EShopItemID.SniperAmmo, CScriptableSingleton<CConfigGame>.Instance.GetTopDealSniperAmmo());
            CSingleton<CGoogleAnalyticsZK>.Instance.LogBuyOffer(TOP_OFFER_PACK_NAME, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            CSingleton<CGoogleAnalyticsZK>.Instance.LogTransaction(e.purchasedProduct);
            CUITopDealMenu.OnTopDealPopUpClose();
        }
        else if (string.Equals(e.purchasedProduct.definition.id, SMALL_PACK_NAME, StringComparison.Ordinal))
        {
            // The three coin packs differ only in the reward amount read from CConfigGame and the
            // effect played.
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(CScriptableSingleton<CConfigGame>.Instance.GetSmallPackRewards(), ETypeOfAddCoins.BuyFromShop);
            CSingleton<CMainMenuController>.Instance.effectsManager.BuySmallPackEffect();
            CSingleton<CGoogleAnalyticsZK>.Instance.LogBuyOffer(SMALL_PACK_NAME, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            CSingleton<CGoogleAnalyticsZK>.Instance.LogTransaction(e.purchasedProduct);
        }
        else if (string.Equals(e.purchasedProduct.definition.id, NORMAL_PACK_NAME, StringComparison.Ordinal))
        {
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(CScriptableSingleton<CConfigGame>.Instance.GetNormalPackRewards(), ETypeOfAddCoins.BuyFromShop);
            CSingleton<CMainMenuController>.Instance.effectsManager.BuyNormalPackEffect();
            CSingleton<CGoogleAnalyticsZK>.Instance.LogBuyOffer(NORMAL_PACK_NAME, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            CSingleton<CGoogleAnalyticsZK>.Instance.LogTransaction(e.purchasedProduct);
        }
        else if (string.Equals(e.purchasedProduct.definition.id, MONSTER_PACK_NAME, StringComparison.Ordinal))
        {
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins(CScriptableSingleton<CConfigGame>.Instance.GetMonsterPackRewards(), ETypeOfAddCoins.BuyFromShop);
            CSingleton<CMainMenuController>.Instance.effectsManager.BuyMonsterPackEffect();
            CSingleton<CGoogleAnalyticsZK>.Instance.LogBuyOffer(MONSTER_PACK_NAME, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            CSingleton<CGoogleAnalyticsZK>.Instance.LogTransaction(e.purchasedProduct);
        }
        else { }

        // Returned for every product, including IDs matched by no branch. This tells Unity IAP the
        // purchase is finished, so a consumable is consumed and not delivered again.
        return PurchaseProcessingResult.Complete;
    }

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{

    }

    public void BuyNoAds() {
        BuyProductID(NO_ADS_NAME);
    }

    public void BuyTopOffer()
    {
        BuyProductID(TOP_OFFER_PACK_NAME);
    }

    public void BuySmallPack()
    {
        BuyProductID(SMALL_PACK_NAME);
    }

    public void BuyNormalPack()
    {
        BuyProductID(NORMAL_PACK_NAME);
    }

    public void BuyMonsterPack()
    {
        BuyProductID(MONSTER_PACK_NAME);
    }

    public bool IsInitialized()
	{
        // Both fields are set together in OnInitialized, so this is true only after a successful
        // initialization.
        return controller != null && extensions != null;
    }

    /// <summary>
    /// Returns the default string until the store has supplied a localized price.
    /// </summary>
    public string GetSmallPackageLocalizedPrice()
    {
        return localizedPriceSmallPack;
    }

    public string GetNormalPackageLocalizedPrice()
    {
        return localizedPriceNormalPack;
    }

    public string GetMonsterPackageLocalizedPrice()
    {
        return localizedPriceMonsterPack;
    }

    public string GetNormalPackageFullLocalizedPrice()
    {
        return localizedPriceNormalFakeFullPack;
    }

    public string GetTopDealFullLocalizedPrice()
    {
        return localizedPriceTopOfferPack;
    }

    /// <summary>
    /// Does nothing before initialization or when the product is unknown or not available.
    /// Otherwise the outcome arrives later through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    private void BuyProductID(string pProductId)
    {
        if (IsInitialized())
        {
            Product product = controller.products.WithID(pProductId);

            if (product != null && product.availableToPurchase)
            {
                controller.InitiatePurchase(pProductId);
            }
            else
            {
            }
        }
    }
}
}
