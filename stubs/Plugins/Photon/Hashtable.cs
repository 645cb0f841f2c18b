// Stand-in for Photon PUN (classic): ExitGames.Client.Photon.Hashtable, the property table of rooms, players and events.
using System.Collections.Generic;
using System.Text;

namespace ExitGames.Client.Photon
{
	/// <summary>
	/// A dictionary of object keys and values whose indexer answers null for a missing key.
	/// </summary>
	public class Hashtable : Dictionary<object, object>
	{
		public Hashtable()
		{
		}

		public Hashtable(int pCapacity) : base(pCapacity)
		{
		}

		/// <summary>
		/// The value of the key, or null when there is none.
		/// </summary>
		public new object this[object pKey]
		{
			get
			{
				object tmpValue;
				return pKey != null && this.TryGetValue(pKey, out tmpValue) ? tmpValue : null;
			}
			set
			{
				base[pKey] = value;
			}
		}

		/// <summary>
		/// A new table with the same keys and values.
		/// </summary>
		public object Clone()
		{
			Hashtable tmpClone = new Hashtable(this.Count);
			foreach (KeyValuePair<object, object> tmpEntry in this)
			{
				tmpClone.Add(tmpEntry.Key, tmpEntry.Value);
			}

			return tmpClone;
		}

		public override string ToString()
		{
			StringBuilder tmpText = new StringBuilder("{");
			foreach (KeyValuePair<object, object> tmpEntry in this)
			{
				if (tmpText.Length > 1)
				{
					tmpText.Append(", ");
				}

				tmpText.Append('(').Append(tmpEntry.Key).Append(")=(").Append(tmpEntry.Value).Append(')');
			}

			return tmpText.Append('}').ToString();
		}
	}
}
