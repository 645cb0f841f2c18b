// Stand-in for Unity IAP (UnityEngine.Purchasing): products, their definitions and store metadata.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// What the game registered: its own product ID, the ID in the current store and the type.
	/// </summary>
	public class ProductDefinition
	{
		public string id { get; private set; }

		public string storeSpecificId { get; private set; }

		public ProductType type { get; private set; }

		public ProductDefinition(string pId, string pStoreSpecificId, ProductType pType)
		{
			this.id = pId;
			this.storeSpecificId = pStoreSpecificId;
			this.type = pType;
		}
	}

	/// <summary>
	/// What the store tells about a product.
	/// </summary>
	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }

		public string localizedTitle { get; private set; }

		public string localizedDescription { get; private set; }

		public string isoCurrencyCode { get; private set; }

		public decimal localizedPrice { get; private set; }

		public ProductMetadata(string pPriceString, string pTitle, string pDescription, string pCurrencyCode, decimal pLocalizedPrice)
		{
			this.localizedPriceString = pPriceString;
			this.localizedTitle = pTitle;
			this.localizedDescription = pDescription;
			this.isoCurrencyCode = pCurrencyCode;
			this.localizedPrice = pLocalizedPrice;
		}
	}

	/// <summary>
	/// A product of the store, with the receipt of its last paid purchase if there is one.
	/// </summary>
	public class Product
	{
		public ProductDefinition definition { get; private set; }

		public ProductMetadata metadata { get; internal set; }

		public bool availableToPurchase { get; internal set; }

		public string transactionID { get; internal set; }

		public string receipt { get; internal set; }

		public bool hasReceipt
		{
			get
			{
				return string.IsNullOrEmpty(this.receipt) == false;
			}
		}

		internal Product(ProductDefinition pDefinition, ProductMetadata pMetadata)
		{
			this.definition = pDefinition;
			this.metadata = pMetadata;
		}
	}

	/// <summary>
	/// The store's products, found by the game's product ID.
	/// </summary>
	public class ProductCollection
	{
		private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

		internal ProductCollection(Product[] pProducts)
		{
			foreach (Product tmpProduct in pProducts)
			{
				this.byId[tmpProduct.definition.id] = tmpProduct;
			}
		}

		/// <summary>
		/// The product with that ID, or null.
		/// </summary>
		public Product WithID(string pId)
		{
			Product tmpProduct;
			return pId != null && this.byId.TryGetValue(pId, out tmpProduct) ? tmpProduct : null;
		}
	}

	/// <summary>
	/// Argument of <see cref="IStoreListener.ProcessPurchase"/>.
	/// </summary>
	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product pPurchasedProduct)
		{
			this.purchasedProduct = pPurchasedProduct;
		}
	}
}
