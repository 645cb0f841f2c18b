// Stand-in for Unity IAP (UnityEngine.Purchasing): a product's store-specific IDs, keyed by store name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Maps store names (e.g. "GooglePlay") to the ID a product has in that store; filled with a
	/// collection initializer: <c>new IDs() { { "id.google_store", "GooglePlay" } }</c>.
	/// </summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();

		/// <summary>
		/// Gives the product the ID <paramref name="pId"/> in each of the stores named.
		/// </summary>
		public void Add(string pId, params string[] pStores)
		{
			foreach (string tmpStore in pStores)
			{
				this.storeIds[tmpStore] = pId;
			}
		}

		/// <summary>
		/// The ID in the store named, or null.
		/// </summary>
		public string GetStoreSpecificId(string pStore)
		{
			string tmpId;
			return this.storeIds.TryGetValue(pStore, out tmpId) ? tmpId : null;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return this.storeIds.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
