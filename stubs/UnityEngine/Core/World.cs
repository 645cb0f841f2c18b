// Stand-in for the engine's object registry, message dispatch and player loop (internal).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Everything alive in the scene, and the phases of one frame.</summary>
	internal static class CWorld
	{
		#region Fields
		/// <summary>
		/// Tracks every live scene object, script, coroutine and async operation in shared static
		/// lists and advances them one frame per Step call. Script messages are looked up by
		/// reflection, cached per type, name and argument type, and invoked with exceptions logged.
		/// The frame order is fixed: Start for newly enabled scripts, then as many fixed steps as
		/// scaled time allows, then Update, Update-phase coroutines and LateUpdate. At the end of
		/// the frame come end-of-frame coroutines, due delayed and queued destroys, async operation
		/// ticks, and removal of destroyed objects and finished coroutines from the lists. Clear
		/// and DestroyAll reset that shared state between runs.
		/// </summary>
		internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> s_AsyncOperations = new List<AsyncOperation>();
		private static readonly List<Object> s_PendingDestroy = new List<Object>();
		private static readonly List<KeyValuePair<double, Object>> s_TimedDestroy = new List<KeyValuePair<double, Object>>();
		internal static int s_AssetDepth;
		internal static int s_FixedStepCount;
		private static readonly Dictionary<(Type, string, Type), MethodInfo> s_MessageCache = new Dictionary<(Type, string, Type), MethodInfo>();
		private static readonly Dictionary<Type, Type[]> s_RequiredCache = new Dictionary<Type, Type[]>();
		private static readonly object[] s_NoArgs = new object[0];
		#endregion

		#region Reset
		internal static void Clear()
		{
			foreach (GameObject tmpObject in s_GameObjects)
			{
				tmpObject.m_Destroyed = true;
				foreach (Component tmpComponent in tmpObject.m_Components) tmpComponent.m_Destroyed = true;
			}
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_AsyncOperations.Clear();
			s_PendingDestroy.Clear();
			s_TimedDestroy.Clear();
			s_AssetDepth = 0;
			s_FixedStepCount = 0;
		}
		#endregion

		#region Messages
		/// <summary>Finds a message method on a script: private included, the most derived declaration wins.</summary>
		internal static MethodInfo FindMessage(Type pType, string pName, Type pArgument)
		{
			(Type, string, Type) tmpKey = (pType, pName, pArgument);
			MethodInfo tmpMethod;
			lock (s_MessageCache)
			{
				if (s_MessageCache.TryGetValue(tmpKey, out tmpMethod)) return tmpMethod;
			}
			for (Type tmpType = pType; tmpType != null && tmpType != typeof(MonoBehaviour) && tmpType != typeof(ScriptableObject) && tmpType != typeof(Object); tmpType = tmpType.BaseType)
			{
				foreach (MethodInfo tmpCandidate in tmpType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (tmpCandidate.Name != pName || tmpCandidate.IsGenericMethodDefinition) continue;
					ParameterInfo[] tmpParameters = tmpCandidate.GetParameters();
					if (pArgument == null ? tmpParameters.Length == 0 : tmpParameters.Length == 1 && tmpParameters[0].ParameterType == pArgument)
					{
						tmpMethod = tmpCandidate;
						break;
					}
				}
				if (tmpMethod != null) break;
			}
			lock (s_MessageCache) s_MessageCache[tmpKey] = tmpMethod;
			return tmpMethod;
		}

		/// <summary>Calls a message if the script has it; an exception is logged as the engine does.</summary>
		internal static void Send(Object pTarget, string pName, object pArgument = null)
		{
			MethodInfo tmpMethod = FindMessage(pTarget.GetType(), pName, pArgument == null ? null : pArgument.GetType());
			if (tmpMethod == null) return;
			object tmpResult = Call(pTarget, tmpMethod, pArgument == null ? s_NoArgs : new object[] { pArgument });
			MonoBehaviour tmpBehaviour = pTarget as MonoBehaviour;
			IEnumerator tmpRoutine = tmpResult as IEnumerator;
			if (tmpRoutine != null && tmpBehaviour != null && !tmpBehaviour.m_Destroyed && tmpBehaviour.gameObject.activeInHierarchy) tmpBehaviour.StartCoroutine(tmpRoutine);
		}

		internal static object Call(object pTarget, MethodInfo pMethod, object[] pArguments)
		{
			try
			{
				return pMethod.Invoke(pTarget, pArguments);
			}
			catch (TargetInvocationException tmpException)
			{
				Debug.LogException(tmpException.InnerException ?? tmpException);
				return null;
			}
		}
		#endregion

		#region Lifecycle
		internal static void RegisterComponent(Component pComponent)
		{
			MonoBehaviour tmpBehaviour = pComponent as MonoBehaviour;
			if (tmpBehaviour != null && !pComponent.m_GameObject.m_IsAsset) s_Behaviours.Add(tmpBehaviour);
		}

		/// <summary>Brings a script's state in line with its object: Awake once when active, then OnEnable or OnDisable.</summary>
		internal static void Refresh(Component pComponent)
		{
			MonoBehaviour tmpBehaviour = pComponent as MonoBehaviour;
			if (tmpBehaviour == null || tmpBehaviour.m_Destroyed || tmpBehaviour.m_GameObject == null || tmpBehaviour.m_GameObject.m_IsAsset) return;
			GameObject tmpObject = tmpBehaviour.m_GameObject;
			if (!tmpBehaviour.m_Awoken && tmpObject.activeInHierarchy)
			{
				tmpBehaviour.m_Awoken = true;
				Send(tmpBehaviour, "Awake");
				if (tmpBehaviour.m_Destroyed) return;
			}
			bool tmpActive = tmpObject.activeInHierarchy;
			bool tmpWanted = tmpActive && tmpBehaviour.m_Enabled && tmpBehaviour.m_Awoken;
			if (tmpWanted && !tmpBehaviour.m_EnableState)
			{
				tmpBehaviour.m_EnableState = true;
				Send(tmpBehaviour, "OnEnable");
			}
			else if (!tmpWanted && tmpBehaviour.m_EnableState)
			{
				tmpBehaviour.m_EnableState = false;
				Send(tmpBehaviour, "OnDisable");
			}
			if (!tmpActive) StopCoroutines(tmpBehaviour);
		}

		internal static void RefreshHierarchy(GameObject pObject)
		{
			if (pObject.m_IsAsset) return;
			foreach (GameObject tmpObject in Hierarchy(pObject, true))
				foreach (Component tmpComponent in tmpObject.m_Components.ToArray())
					Refresh(tmpComponent);
		}

		/// <summary>The object and its descendants, parents before children.</summary>
		internal static List<GameObject> Hierarchy(GameObject pRoot, bool pIncludeInactive)
		{
			List<GameObject> tmpResult = new List<GameObject>();
			AddHierarchy(pRoot, pIncludeInactive, tmpResult);
			return tmpResult;
		}
		private static void AddHierarchy(GameObject pObject, bool pIncludeInactive, List<GameObject> pResult)
		{
			if (!pIncludeInactive && !pObject.activeInHierarchy) return;
			pResult.Add(pObject);
			foreach (Transform tmpChild in pObject.m_Transform.m_Children.ToArray()) AddHierarchy(tmpChild.m_GameObject, pIncludeInactive, pResult);
		}

		/// <summary>The component types named by [RequireComponent] on a type and its bases.</summary>
		internal static Type[] GetRequiredComponents(Type pType)
		{
			Type[] tmpResult;
			if (s_RequiredCache.TryGetValue(pType, out tmpResult)) return tmpResult;
			List<Type> tmpTypes = new List<Type>();
			foreach (object tmpAttribute in pType.GetCustomAttributes(true))
			{
				if (tmpAttribute.GetType().Name != "RequireComponent") continue;
				foreach (FieldInfo tmpField in tmpAttribute.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (tmpField.FieldType == typeof(Type)) { Type tmpValue = (Type)tmpField.GetValue(tmpAttribute); if (tmpValue != null && !tmpTypes.Contains(tmpValue)) tmpTypes.Add(tmpValue); }
				foreach (PropertyInfo tmpProperty in tmpAttribute.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
					if (tmpProperty.PropertyType == typeof(Type) && tmpProperty.GetIndexParameters().Length == 0) { Type tmpValue = (Type)tmpProperty.GetValue(tmpAttribute); if (tmpValue != null && !tmpTypes.Contains(tmpValue)) tmpTypes.Add(tmpValue); }
			}
			tmpTypes.RemoveAll(pItem => !typeof(Component).IsAssignableFrom(pItem) || pItem.IsAbstract || pItem == pType);
			s_RequiredCache[pType] = tmpResult = tmpTypes.ToArray();
			return tmpResult;
		}
		#endregion

		#region Destroy
		internal static void ScheduleDestroy(Object pObject, float pDelay)
		{
			if (pDelay > 0f) s_TimedDestroy.Add(new KeyValuePair<double, Object>(Time.s_Time + pDelay, pObject));
			else if (!s_PendingDestroy.Contains(pObject)) s_PendingDestroy.Add(pObject);
		}

		internal static void DestroyNow(Object pObject, bool pAllowAssets)
		{
			if (ReferenceEquals(pObject, null) || pObject.m_Destroyed) return;
			GameObject tmpObject = pObject as GameObject;
			Component tmpComponent = pObject as Component;
			bool tmpIsAsset = tmpObject != null ? tmpObject.m_IsAsset : tmpComponent != null && tmpComponent.m_GameObject != null && tmpComponent.m_GameObject.m_IsAsset;
			if (tmpIsAsset && !pAllowAssets)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (tmpObject != null)
			{
				List<GameObject> tmpAll = Hierarchy(tmpObject, true);
				foreach (GameObject tmpItem in tmpAll)
					foreach (Component tmpPart in tmpItem.m_Components.ToArray())
					{
						MonoBehaviour tmpBehaviour = tmpPart as MonoBehaviour;
						if (tmpBehaviour != null && tmpBehaviour.m_EnableState && !tmpBehaviour.m_Destroyed) { tmpBehaviour.m_EnableState = false; Send(tmpBehaviour, "OnDisable"); }
					}
				foreach (GameObject tmpItem in tmpAll)
					foreach (Component tmpPart in tmpItem.m_Components.ToArray())
					{
						MonoBehaviour tmpBehaviour = tmpPart as MonoBehaviour;
						if (tmpBehaviour != null && tmpBehaviour.m_Awoken && !tmpBehaviour.m_Destroyed) Send(tmpBehaviour, "OnDestroy");
					}
				Transform tmpParent = tmpObject.m_Transform.m_Parent;
				if (tmpParent != null) tmpParent.m_Children.Remove(tmpObject.m_Transform);
				foreach (GameObject tmpItem in tmpAll)
				{
					tmpItem.m_Destroyed = true;
					foreach (Component tmpPart in tmpItem.m_Components)
					{
						tmpPart.m_Destroyed = true;
						MonoBehaviour tmpBehaviour = tmpPart as MonoBehaviour;
						if (tmpBehaviour != null) StopCoroutines(tmpBehaviour);
					}
				}
				return;
			}
			if (tmpComponent != null)
			{
				if (tmpComponent is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				MonoBehaviour tmpBehaviour = tmpComponent as MonoBehaviour;
				if (tmpBehaviour != null)
				{
					if (tmpBehaviour.m_EnableState) { tmpBehaviour.m_EnableState = false; Send(tmpBehaviour, "OnDisable"); }
					if (tmpBehaviour.m_Awoken) Send(tmpBehaviour, "OnDestroy");
					StopCoroutines(tmpBehaviour);
				}
				tmpComponent.m_Destroyed = true;
				if (tmpComponent.m_GameObject != null) tmpComponent.m_GameObject.m_Components.Remove(tmpComponent);
				return;
			}
			if (pObject is ScriptableObject)
			{
				Send(pObject, "OnDisable");
				Send(pObject, "OnDestroy");
			}
			pObject.m_Destroyed = true;
		}
		#endregion

		#region Find
		internal static List<Object> FindObjects(Type pType, bool pFirstOnly)
		{
			List<Object> tmpResult = new List<Object>();
			foreach (GameObject tmpObject in s_GameObjects)
			{
				if (tmpObject.m_Destroyed || !tmpObject.activeInHierarchy) continue;
				if (pType.IsInstanceOfType(tmpObject)) tmpResult.Add(tmpObject);
				else foreach (Component tmpComponent in tmpObject.m_Components)
						if (!tmpComponent.m_Destroyed && pType.IsInstanceOfType(tmpComponent)) tmpResult.Add(tmpComponent);
				if (pFirstOnly && tmpResult.Count > 0) break;
			}
			return tmpResult;
		}
		#endregion

		#region Coroutines
		/// <summary>Runs a coroutine until it yields something to wait for, or ends.</summary>
		internal static void StepCoroutine(Coroutine pCoroutine)
		{
			while (!pCoroutine.m_Done)
			{
				IEnumerator tmpTop = pCoroutine.m_Stack.Peek();
				bool tmpMore;
				try
				{
					tmpMore = tmpTop.MoveNext();
				}
				catch (Exception tmpException)
				{
					Debug.LogException(tmpException);
					FinishCoroutine(pCoroutine);
					return;
				}
				if (pCoroutine.m_Done) return;
				if (!tmpMore)
				{
					pCoroutine.m_Stack.Pop();
					if (pCoroutine.m_Stack.Count == 0) { FinishCoroutine(pCoroutine); return; }
					continue;
				}
				object tmpYield = tmpTop.Current;
				IEnumerator tmpNested = tmpYield as IEnumerator;
				if (tmpNested != null)
				{
					pCoroutine.m_Stack.Push(tmpNested);
					continue;
				}
				pCoroutine.m_Wait = tmpYield;
				pCoroutine.m_YieldFrame = Time.frameCount;
				pCoroutine.m_YieldFixedStep = s_FixedStepCount;
				WaitForSeconds tmpSeconds = tmpYield as WaitForSeconds;
				if (tmpSeconds != null) pCoroutine.m_ResumeTime = Time.s_Time + tmpSeconds.m_Seconds;
				return;
			}
		}

		internal static void FinishCoroutine(Coroutine pCoroutine)
		{
			pCoroutine.m_Done = true;
			pCoroutine.m_Wait = null;
		}

		internal static void StopCoroutines(MonoBehaviour pOwner)
		{
			foreach (Coroutine tmpCoroutine in s_Coroutines)
				if (tmpCoroutine.m_Owner == (object)pOwner) FinishCoroutine(tmpCoroutine);
		}

		private enum EPhase { Update, FixedUpdate, EndOfFrame }

		private static bool IsReady(Coroutine pCoroutine, EPhase pPhase)
		{
			object tmpWait = pCoroutine.m_Wait;
			if (tmpWait is WaitForFixedUpdate) return pPhase == EPhase.FixedUpdate && s_FixedStepCount > pCoroutine.m_YieldFixedStep;
			if (tmpWait is WaitForEndOfFrame) return pPhase == EPhase.EndOfFrame;
			if (pPhase != EPhase.Update) return false;
			if (tmpWait is Coroutine) return ((Coroutine)tmpWait).m_Done;
			if (tmpWait is AsyncOperation) return ((AsyncOperation)tmpWait).isDone;
			if (Time.frameCount <= pCoroutine.m_YieldFrame) return false;
			if (tmpWait is WaitForSeconds) return Time.s_Time >= pCoroutine.m_ResumeTime;
			return true;
		}

		private static void RunCoroutines(EPhase pPhase)
		{
			foreach (Coroutine tmpCoroutine in s_Coroutines.ToArray())
			{
				if (tmpCoroutine.m_Done) continue;
				if (tmpCoroutine.m_Owner.m_Destroyed) { FinishCoroutine(tmpCoroutine); continue; }
				if (IsReady(tmpCoroutine, pPhase)) StepCoroutine(tmpCoroutine);
			}
		}
		#endregion

		#region Frame
		private static void RunStarts()
		{
			foreach (MonoBehaviour tmpBehaviour in s_Behaviours.ToArray())
			{
				if (tmpBehaviour.m_Destroyed || tmpBehaviour.m_Started || !tmpBehaviour.m_EnableState) continue;
				tmpBehaviour.m_Started = true;
				Send(tmpBehaviour, "Start");
			}
		}

		private static void RunMessage(string pName)
		{
			foreach (MonoBehaviour tmpBehaviour in s_Behaviours.ToArray())
			{
				if (tmpBehaviour.m_Destroyed || !tmpBehaviour.m_Started || !tmpBehaviour.m_EnableState) continue;
				Send(tmpBehaviour, pName);
			}
		}

		/// <summary>One frame: fixed steps, Update, coroutines, LateUpdate, end of frame.</summary>
		internal static void Step(float pDeltaTime)
		{
			if (pDeltaTime < 0f) pDeltaTime = 0f;
			Time.frameCount++;
			Time.s_UnscaledDeltaTime = pDeltaTime;
			Time.s_UnscaledTime += pDeltaTime;
			Time.s_Realtime += pDeltaTime;
			float tmpScale = Time.timeScale;
			Time.s_DeltaTime = pDeltaTime * tmpScale;
			Time.s_Time += Time.s_DeltaTime;

			RunStarts();
			double tmpFixedStep = Time.fixedDeltaTime;
			// Fixed steps repeat until fixed time catches up with scaled time, with no limit per
			// frame. Unity instead caps how far one frame can catch up through
			// Time.maximumDeltaTime, so a single large pDeltaTime here runs every missed
			// FixedUpdate.
			while (Time.s_FixedTime + tmpFixedStep <= Time.s_Time + 1e-6)
			{
				Time.s_FixedTime += tmpFixedStep;
				Time.s_InFixedStep = true;
				try
				{
					RunStarts();
					RunMessage("FixedUpdate");
					s_FixedStepCount++;
					RunCoroutines(EPhase.FixedUpdate);
				}
				finally { Time.s_InFixedStep = false; }
			}

			RunStarts();
			RunMessage("Update");
			RunCoroutines(EPhase.Update);
			RunMessage("LateUpdate");
			EndOfFrame();
		}

		private static void EndOfFrame()
		{
			RunCoroutines(EPhase.EndOfFrame);
			for (int i = s_TimedDestroy.Count - 1; i >= 0; i--)
			{
				if (Time.s_Time < s_TimedDestroy[i].Key) continue;
				if (!s_PendingDestroy.Contains(s_TimedDestroy[i].Value)) s_PendingDestroy.Add(s_TimedDestroy[i].Value);
				s_TimedDestroy.RemoveAt(i);
			}
			while (s_PendingDestroy.Count > 0)
			{
				Object[] tmpPending = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object tmpObject in tmpPending) DestroyNow(tmpObject, false);
			}
			foreach (AsyncOperation tmpOperation in s_AsyncOperations.ToArray()) tmpOperation.Tick();
			s_AsyncOperations.RemoveAll(pItem => pItem.isDone);
			Compact();
		}

		internal static void Compact()
		{
			s_GameObjects.RemoveAll(pItem => pItem.m_Destroyed);
			s_Behaviours.RemoveAll(pItem => pItem.m_Destroyed);
			s_Coroutines.RemoveAll(pItem => pItem.m_Done);
		}

		/// <summary>Sends an application message to every awake script on an active object.</summary>
		internal static void Broadcast(string pName, object pArgument)
		{
			foreach (MonoBehaviour tmpBehaviour in s_Behaviours.ToArray())
				if (!tmpBehaviour.m_Destroyed && tmpBehaviour.m_Awoken && tmpBehaviour.m_GameObject.activeInHierarchy) Send(tmpBehaviour, pName, pArgument);
		}

		internal static void DestroyAll()
		{
			foreach (GameObject tmpObject in s_GameObjects.ToArray())
				if (!tmpObject.m_Destroyed && tmpObject.m_Transform.m_Parent == null) DestroyNow(tmpObject, false);
			Compact();
		}
		#endregion
	}
}
