/*
 * The observer of an observer pair: Awake calls InitSubject, in which the subclass finds its subject
 * (usually with LoadSubjectByTag) and registers; the subject then calls Refresh.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CObserver : CExtendedMonoBehaviour
	{
		#region Fields
		protected CSubject subject;
		#endregion

		#region Unity Methods
		protected virtual void Awake()
		{
			this.InitSubject();
		}

		protected virtual void OnDestroy()
		{
			if (this.subject != null)
			{
				this.subject.RemoveObserver(this);
			}
		}
		#endregion

		#region Abstract Methods
		/// <summary>Finds the subject and registers this observer.</summary>
		protected abstract void InitSubject();

		/// <summary>Brings this observer up to date with its subject.</summary>
		public abstract void Refresh();
		#endregion

		#region Protected Methods
		/// <summary>
		/// Registers this observer with the TSubject on the object tagged pTag (or in its children).
		/// </summary>
		protected void LoadSubjectByTag<TSubject>(string pTag) where TSubject : CSubject
		{
			GameObject tmpObject = GameObject.FindWithTag(pTag);
			if (tmpObject == null)
			{
				Debug.LogError("No object tagged " + pTag + " for the subject of " + this.gameObject.name);
				return;
			}

			TSubject tmpSubject = tmpObject.GetComponentInChildren<TSubject>(true);
			if (tmpSubject == null)
			{
				Debug.LogError("Object " + tmpObject.name + " has no " + typeof(TSubject).Name);
				return;
			}

			this.subject = tmpSubject;
			tmpSubject.AddObserver(this);
		}
		#endregion
	}
}
