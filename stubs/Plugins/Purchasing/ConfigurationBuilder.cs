// Stand-in for Unity IAP (UnityEngine.Purchasing): the purchasing module and the builder of the product catalogue.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// The store module of the platform; on Android it is Google Play.
	/// </summary>
	public class StandardPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		/// <summary>
		/// The store name that products' store-specific IDs are looked up under.
		/// </summary>
		internal const string C_STORE_NAME = "GooglePlay";

		public static StandardPurchasingModule Instance()
		{
			return instance;
		}

		private StandardPurchasingModule()
		{
		}
	}

	/// <summary>
	/// Collects the products to register with the store.
	/// </summary>
	public class ConfigurationBuilder
	{
		private readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		internal StandardPurchasingModule Module { get; private set; }

		/// <summary>
		/// The products added so far.
		/// </summary>
		public IList<ProductDefinition> products
		{
			get
			{
				return this.definitions.AsReadOnly();
			}
		}

		private ConfigurationBuilder(StandardPurchasingModule pModule)
		{
			this.Module = pModule;
		}

		public static ConfigurationBuilder Instance(StandardPurchasingModule pModule)
		{
			return new ConfigurationBuilder(pModule);
		}

		/// <summary>
		/// Adds a product; its store-specific ID is the one given for the module's store, else its ID.
		/// Adding an ID again replaces the earlier definition.
		/// </summary>
		public ConfigurationBuilder AddProduct(string pId, ProductType pType, IDs pStoreIds)
		{
			string tmpStoreSpecificId = pStoreIds != null ? pStoreIds.GetStoreSpecificId(StandardPurchasingModule.C_STORE_NAME) : null;
			this.definitions.RemoveAll(tmpDefinition => tmpDefinition.id == pId);
			this.definitions.Add(new ProductDefinition(pId, tmpStoreSpecificId ?? pId, pType));
			return this;
		}
	}
}
