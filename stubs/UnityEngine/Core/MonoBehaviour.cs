// Stand-in for UnityEngine.MonoBehaviour: messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>A scripted component: its messages (Awake, Start, Update...) are called by the frame loop.</summary>
	public class MonoBehaviour : Behaviour
	{
		#region Fields
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableState;
		#endregion

		public bool useGUILayout { get; set; } = true;

		public static void print(object pMessage) { Debug.Log(pMessage); }

		#region Coroutines
		public Coroutine StartCoroutine(IEnumerator pRoutine) { return this.StartCoroutineInternal(pRoutine, null); }
		public Coroutine StartCoroutine(string pMethodName) { return this.StartCoroutine(pMethodName, null); }
		public Coroutine StartCoroutine(string pMethodName, object pValue)
		{
			MethodInfo tmpMethod = CWorld.FindMethod(this.GetType(), pMethodName, pValue);
			if (tmpMethod == null || !typeof(IEnumerator).IsAssignableFrom(tmpMethod.ReturnType))
			{
				Debug.LogError("Coroutine '" + pMethodName + "' couldn't be started!");
				return null;
			}
			object[] tmpArgs = tmpMethod.GetParameters().Length == 0 ? null : new object[] { pValue };
			return this.StartCoroutineInternal((IEnumerator)tmpMethod.Invoke(this, tmpArgs), pMethodName);
		}
		[Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator pRoutine) { return this.StartCoroutine(pRoutine); }

		private Coroutine StartCoroutineInternal(IEnumerator pRoutine, string pMethodName)
		{
			if (pRoutine == null) throw new NullReferenceException("routine is null");
			if (this.m_GameObject == null || this.m_Destroyed || this.m_GameObject.m_IsAsset || !this.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (this.m_GameObject != null ? this.m_GameObject.name : "") + "' is inactive!");
				return null;
			}
			Coroutine tmpCoroutine = new Coroutine(this, pRoutine, pMethodName);
			CWorld.s_Coroutines.Add(tmpCoroutine);
			CWorld.StepCoroutine(tmpCoroutine);
			return tmpCoroutine;
		}

		public void StopCoroutine(IEnumerator pRoutine)
		{
			if (pRoutine == null) return;
			foreach (Coroutine tmpCoroutine in CWorld.s_Coroutines)
				if (tmpCoroutine.m_Owner == this && tmpCoroutine.m_Root == pRoutine) CWorld.FinishCoroutine(tmpCoroutine);
		}
		public void StopCoroutine(Coroutine pRoutine)
		{
			if (pRoutine != null && pRoutine.m_Owner == this) CWorld.FinishCoroutine(pRoutine);
		}
		public void StopCoroutine(string pMethodName)
		{
			foreach (Coroutine tmpCoroutine in CWorld.s_Coroutines)
				if (tmpCoroutine.m_Owner == this && tmpCoroutine.m_MethodName == pMethodName) CWorld.FinishCoroutine(tmpCoroutine);
		}
		public void StopAllCoroutines() { CWorld.StopCoroutines(this); }
		#endregion

		#region Invoke
		public void Invoke(string pMethodName, float pTime) { CWorld.AddInvoke(this, pMethodName, pTime, -1f); }
		public void InvokeRepeating(string pMethodName, float pTime, float pRepeatRate) { CWorld.AddInvoke(this, pMethodName, pTime, pRepeatRate); }
		public void CancelInvoke() { CWorld.CancelInvoke(this, null); }
		public void CancelInvoke(string pMethodName) { CWorld.CancelInvoke(this, pMethodName); }
		public bool IsInvoking() { return CWorld.IsInvoking(this, null); }
		public bool IsInvoking(string pMethodName) { return CWorld.IsInvoking(this, pMethodName); }
		#endregion
	}
}
