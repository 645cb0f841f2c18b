// Stand-in for UnityEngine.Events: UnityAction and UnityEvent (a listener on a destroyed object is skipped).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 pArg0);
	public delegate void UnityAction<T0, T1>(T0 pArg0, T1 pArg1);

	/// <summary>Keeps the runtime listeners of an event.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] internal readonly List<Delegate> m_Listeners = new List<Delegate>();
		protected void AddDelegate(Delegate pListener) { if (pListener != null) this.m_Listeners.Add(pListener); }
		public void RemoveAllListeners() { this.m_Listeners.Clear(); }
		/// <summary>The listeners as they were when the event was raised; one whose target is a destroyed UnityEngine.Object is skipped, as the engine does.</summary>
		protected IEnumerable<Delegate> Snapshot()
		{
			foreach (Delegate tmpCall in this.m_Listeners.ToArray())
			{
				Object tmpTarget = tmpCall.Target as Object;
				if (ReferenceEquals(tmpTarget, null) || tmpTarget != null) yield return tmpCall;
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction pCall) { this.AddDelegate(pCall); }
		public void Invoke() { foreach (Delegate tmpCall in this.Snapshot()) ((UnityAction)tmpCall)(); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> pCall) { this.AddDelegate(pCall); }
		public void Invoke(T0 pArg0) { foreach (Delegate tmpCall in this.Snapshot()) ((UnityAction<T0>)tmpCall)(pArg0); }
	}
}
