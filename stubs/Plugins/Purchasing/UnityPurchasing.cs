// Stand-in for Unity IAP (UnityEngine.Purchasing): the store. It registers the products and answers every purchase as not paid.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Starts the store. Initialising registers the builder's products (each with a price from the
	/// store's catalogue) and hands a store controller to the listener. No payment can be made on
	/// this machine: every purchase ends in <see cref="IStoreListener.OnPurchaseFailed"/> with
	/// <see cref="PurchaseFailureReason.PaymentDeclined"/>, never in ProcessPurchase.
	/// </summary>
	public static class UnityPurchasing
	{
		#region Test switches

		/// <summary>
		/// For the tests only: when set, a purchase is answered as paid (ProcessPurchase is called).
		/// </summary>
		internal static bool TestPurchasesPaid;

		/// <summary>
		/// For the tests only: the store catalogue's price of a product, by product ID.
		/// </summary>
		internal static readonly Dictionary<string, decimal> TestPrices = new Dictionary<string, decimal>();

		#endregion

		/// <summary>
		/// Price of a product that the catalogue does not list otherwise.
		/// </summary>
		private const decimal C_DEFAULT_PRICE = 0.99m;
		private const string C_CURRENCY_CODE = "USD";

		public static void Initialize(IStoreListener pListener, ConfigurationBuilder pBuilder)
		{
			if (pListener == null || pBuilder == null)
			{
				throw new ArgumentNullException(pListener == null ? "pListener" : "pBuilder");
			}

			List<Product> tmpProducts = new List<Product>();
			foreach (ProductDefinition tmpDefinition in pBuilder.products)
			{
				Product tmpProduct = new Product(tmpDefinition, CreateMetadata(tmpDefinition));
				tmpProduct.availableToPurchase = true;
				tmpProducts.Add(tmpProduct);
			}

			if (tmpProducts.Count == 0)
			{
				pListener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}

			pListener.OnInitialized(new StoreController(pListener, new ProductCollection(tmpProducts.ToArray())), new ExtensionProvider());
		}

		private static ProductMetadata CreateMetadata(ProductDefinition pDefinition)
		{
			decimal tmpPrice;
			if (TestPrices.TryGetValue(pDefinition.id, out tmpPrice) == false)
			{
				tmpPrice = C_DEFAULT_PRICE;
			}
			string tmpPriceString = "$" + tmpPrice.ToString("0.00", CultureInfo.InvariantCulture);
			return new ProductMetadata(tmpPriceString, pDefinition.id, string.Empty, C_CURRENCY_CODE, tmpPrice);
		}

		#region Store controller

		private class ExtensionProvider : IExtensionProvider
		{
		}

		private class StoreController : IStoreController
		{
			private readonly IStoreListener listener;
			private readonly HashSet<Product> pending = new HashSet<Product>();

			public ProductCollection products { get; private set; }

			public StoreController(IStoreListener pListener, ProductCollection pProducts)
			{
				this.listener = pListener;
				this.products = pProducts;
			}

			public void InitiatePurchase(string pProductId)
			{
				Product tmpProduct = this.products.WithID(pProductId);
				if (tmpProduct == null)
				{
					Debug.LogWarning("Unable to purchase unknown product with id: " + pProductId);
				}
				this.InitiatePurchase(tmpProduct);
			}

			public void InitiatePurchase(Product pProduct)
			{
				if (pProduct == null || pProduct.availableToPurchase == false || this.products.WithID(pProduct.definition.id) != pProduct)
				{
					this.listener.OnPurchaseFailed(pProduct, PurchaseFailureReason.ProductUnavailable);
					return;
				}
				if (this.pending.Contains(pProduct))
				{
					this.listener.OnPurchaseFailed(pProduct, PurchaseFailureReason.ExistingPurchasePending);
					return;
				}
				if (pProduct.definition.type != ProductType.Consumable && pProduct.hasReceipt)
				{
					this.listener.OnPurchaseFailed(pProduct, PurchaseFailureReason.DuplicateTransaction);
					return;
				}

				if (TestPurchasesPaid == false)
				{
					Debug.Log("Purchase of " + pProduct.definition.id + " failed: the payment was declined.");
					this.listener.OnPurchaseFailed(pProduct, PurchaseFailureReason.PaymentDeclined);
					return;
				}

				pProduct.transactionID = "GPA." + Guid.NewGuid().ToString("N");
				pProduct.receipt = "{\"Store\":\"" + StandardPurchasingModule.C_STORE_NAME + "\",\"TransactionID\":\"" + pProduct.transactionID + "\",\"Payload\":\"" + pProduct.definition.storeSpecificId + "\"}";
				if (this.listener.ProcessPurchase(new PurchaseEventArgs(pProduct)) == PurchaseProcessingResult.Pending)
				{
					this.pending.Add(pProduct);
				}
			}
		}

		#endregion
	}
}
