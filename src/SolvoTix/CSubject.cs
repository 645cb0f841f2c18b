/*
 * The subject of an observer pair: observers register themselves (CObserver.LoadSubjectByTag) and
 * RefreshAll asks each of them to refresh.
 */
using System.Collections.Generic;

namespace SolvoTix
{
	public abstract class CSubject : CExtendedMonoBehaviour
	{
		#region Fields
		protected readonly List<CObserver> observers = new List<CObserver>();
		#endregion

		#region Public Methods
		/// <summary>Registers pObserver once.</summary>
		public void AddObserver(CObserver pObserver)
		{
			if (pObserver != null && !this.observers.Contains(pObserver))
			{
				this.observers.Add(pObserver);
			}
		}

		/// <summary>Unregisters pObserver.</summary>
		public void RemoveObserver(CObserver pObserver)
		{
			this.observers.Remove(pObserver);
		}

		/// <summary>Calls Refresh on every registered observer that still exists.</summary>
		public void RefreshAll()
		{
			this.observers.RemoveAll(a => a == null);
			for (int i = 0; i < this.observers.Count; i++)
			{
				this.observers[i].Refresh();
			}
		}
		#endregion
	}
}
