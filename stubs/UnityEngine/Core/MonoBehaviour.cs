// Stand-in for UnityEngine.MonoBehaviour: messages and coroutines.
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

		#region Coroutines
		public Coroutine StartCoroutine(IEnumerator pRoutine) { return this.StartCoroutineInternal(pRoutine); }
		/// <summary>Starts this object's parameterless IEnumerator method of that name; StopCoroutine(pMethodName) stops it.</summary>
		public Coroutine StartCoroutine(string pMethodName)
		{
			MethodInfo tmpMethod = this.GetType().GetMethod(pMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			// A missing method throws MissingMethodException here, whereas Unity logs an error
			// that the coroutine couldn't be started and carries on.
			if (tmpMethod == null) throw new MissingMethodException(this.GetType().Name, pMethodName);
			Coroutine tmpCoroutine = this.StartCoroutineInternal((IEnumerator)tmpMethod.Invoke(this, null));
			if (tmpCoroutine != null) tmpCoroutine.m_MethodName = pMethodName;
			return tmpCoroutine;
		}

		private Coroutine StartCoroutineInternal(IEnumerator pRoutine)
		{
			if (pRoutine == null) throw new NullReferenceException("routine is null");
			if (this.m_GameObject == null || this.m_Destroyed || this.m_GameObject.m_IsAsset || !this.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (this.m_GameObject != null ? this.m_GameObject.name : "") + "' is inactive!");
				return null;
			}
			Coroutine tmpCoroutine = new Coroutine(this, pRoutine);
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
		public void StopCoroutine(string pMethodName)
		{
			foreach (Coroutine tmpCoroutine in CWorld.s_Coroutines)
				if (tmpCoroutine.m_Owner == this && tmpCoroutine.m_MethodName == pMethodName) CWorld.FinishCoroutine(tmpCoroutine);
		}
		public void StopCoroutine(Coroutine pRoutine)
		{
			if (pRoutine != null && pRoutine.m_Owner == this) CWorld.FinishCoroutine(pRoutine);
		}
		public void StopAllCoroutines() { CWorld.StopCoroutines(this); }
		#endregion
	}
}
