// Stand-in for UnityEngine.Object: identity, fake null, Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	/// <summary>Base of every engine object: an identity that compares equal to null once destroyed.</summary>
	public class Object
	{
		#region Fields
		private static int s_NextId;
		/// <summary>
		/// IDs here count up from 1 for every object, while Unity gives objects created at run time
		/// negative IDs, so code should rely on neither their sign nor their order.
		/// </summary>
		internal readonly int m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId);
		internal bool m_Destroyed;
		private string m_Name = "";
		#endregion

		#region Properties
		public string name
		{
			get { Component tmpComponent = this as Component; return tmpComponent != null && tmpComponent.m_GameObject != null ? tmpComponent.m_GameObject.name : this.m_Name; }
			set { Component tmpComponent = this as Component; if (tmpComponent != null && tmpComponent.m_GameObject != null) tmpComponent.m_GameObject.name = value; else this.m_Name = value ?? ""; }
		}
		public HideFlags hideFlags { get; set; }
		#endregion

		#region Identity
		public int GetInstanceID() { return this.m_InstanceId; }
		public override string ToString() { return this.name + " (" + this.GetType().FullName + ")"; }
		public override int GetHashCode() { return this.m_InstanceId; }
		public override bool Equals(object pOther)
		{
			Object tmpOther = pOther as Object;
			if (pOther != null && tmpOther == null) return false;
			return CompareBaseObjects(this, tmpOther);
		}

		private static bool IsAlive(Object pObject) { return !ReferenceEquals(pObject, null) && !pObject.m_Destroyed; }
		private static bool CompareBaseObjects(Object pA, Object pB)
		{
			bool tmpANull = !IsAlive(pA), tmpBNull = !IsAlive(pB);
			if (tmpANull && tmpBNull) return true;
			if (tmpANull || tmpBNull) return false;
			return ReferenceEquals(pA, pB);
		}
		public static bool operator ==(Object pA, Object pB) { return CompareBaseObjects(pA, pB); }
		public static bool operator !=(Object pA, Object pB) { return !CompareBaseObjects(pA, pB); }
		public static implicit operator bool(Object pObject) { return IsAlive(pObject); }
		#endregion

		#region Instantiate
		public static T Instantiate<T>(T pOriginal) where T : Object { return (T)CCloner.Clone(pOriginal, null, false, null, null); }
		public static T Instantiate<T>(T pOriginal, Transform pParent) where T : Object { return (T)CCloner.Clone(pOriginal, pParent, false, null, null); }
		public static T Instantiate<T>(T pOriginal, Transform pParent, bool pWorldPositionStays) where T : Object { return (T)CCloner.Clone(pOriginal, pParent, pWorldPositionStays, null, null); }
		public static T Instantiate<T>(T pOriginal, Vector3 pPosition, Quaternion pRotation) where T : Object { return (T)CCloner.Clone(pOriginal, null, true, pPosition, pRotation); }
		public static T Instantiate<T>(T pOriginal, Vector3 pPosition, Quaternion pRotation, Transform pParent) where T : Object { return (T)CCloner.Clone(pOriginal, pParent, true, pPosition, pRotation); }
		#endregion

		#region Destroy
		public static void Destroy(Object pObject) { Destroy(pObject, 0f); }
		public static void Destroy(Object pObject, float pDelay)
		{
			if (!IsAlive(pObject)) return;
			CWorld.ScheduleDestroy(pObject, pDelay);
		}

		public static void DontDestroyOnLoad(Object pTarget)
		{
			GameObject tmpObject = pTarget as GameObject;
			if (tmpObject == null && pTarget is Component) tmpObject = ((Component)pTarget).m_GameObject;
			if (tmpObject == null || tmpObject.m_IsAsset) return;
			if (tmpObject.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			tmpObject.transform.root.gameObject.SetSceneRecursive(SceneManagement.SceneManager.s_DontDestroyScene);
		}
		#endregion

		#region Find
		public static Object[] FindObjectsOfType(Type pType)
		{
			List<Object> tmpFound = CWorld.FindObjects(pType, false);
			Array tmpArray = Array.CreateInstance(pType, tmpFound.Count);
			for (int i = 0; i < tmpFound.Count; i++) tmpArray.SetValue(tmpFound[i], i);
			return (Object[])tmpArray;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return CWorld.FindObjects(typeof(T), false).ConvertAll(pItem => (T)pItem).ToArray(); }
		public static Object FindObjectOfType(Type pType) { List<Object> tmpFound = CWorld.FindObjects(pType, true); return tmpFound.Count > 0 ? tmpFound[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		#endregion
	}
}
