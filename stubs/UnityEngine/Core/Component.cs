// Stand-in for UnityEngine.Component and Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		#region Fields
		[ThreadStatic] internal static GameObject s_PendingOwner;
		internal GameObject m_GameObject;
		#endregion

		public Component() { this.m_GameObject = s_PendingOwner; }

		#region Properties
		public GameObject gameObject { get { return this.m_GameObject; } }
		public Transform transform { get { return this.m_GameObject != null ? this.m_GameObject.transform : null; } }
		public string tag { get { return this.m_GameObject.tag; } set { this.m_GameObject.tag = value; } }
		public bool CompareTag(string pTag) { return this.m_GameObject.CompareTag(pTag); }
		#endregion

		#region GetComponent
		public Component GetComponent(Type pType) { return this.m_GameObject.GetComponent(pType); }
		public T GetComponent<T>() { return this.m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string pType) { return this.m_GameObject.GetComponent(pType); }
		public bool TryGetComponent<T>(out T pComponent) { return this.m_GameObject.TryGetComponent(out pComponent); }
		public Component[] GetComponents(Type pType) { return this.m_GameObject.GetComponents(pType); }
		public T[] GetComponents<T>() { return this.m_GameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> pResults) { this.m_GameObject.GetComponents(pResults); }
		public Component GetComponentInChildren(Type pType) { return this.m_GameObject.GetComponentInChildren(pType, false); }
		public Component GetComponentInChildren(Type pType, bool pIncludeInactive) { return this.m_GameObject.GetComponentInChildren(pType, pIncludeInactive); }
		public T GetComponentInChildren<T>() { return this.m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool pIncludeInactive) { return this.m_GameObject.GetComponentInChildren<T>(pIncludeInactive); }
		public Component[] GetComponentsInChildren(Type pType) { return this.m_GameObject.GetComponentsInChildren(pType, false); }
		public Component[] GetComponentsInChildren(Type pType, bool pIncludeInactive) { return this.m_GameObject.GetComponentsInChildren(pType, pIncludeInactive); }
		public T[] GetComponentsInChildren<T>() { return this.m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool pIncludeInactive) { return this.m_GameObject.GetComponentsInChildren<T>(pIncludeInactive); }
		public void GetComponentsInChildren<T>(List<T> pResults) { this.m_GameObject.GetComponentsInChildren(false, pResults); }
		public void GetComponentsInChildren<T>(bool pIncludeInactive, List<T> pResults) { this.m_GameObject.GetComponentsInChildren(pIncludeInactive, pResults); }
		public Component GetComponentInParent(Type pType) { return this.m_GameObject.GetComponentInParent(pType); }
		public T GetComponentInParent<T>() { return this.m_GameObject.GetComponentInParent<T>(); }
		public Component[] GetComponentsInParent(Type pType, bool pIncludeInactive = false) { return this.m_GameObject.GetComponentsInParent(pType, pIncludeInactive); }
		public T[] GetComponentsInParent<T>() { return this.m_GameObject.GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool pIncludeInactive) { return this.m_GameObject.GetComponentsInParent<T>(pIncludeInactive); }
		#endregion

		#region Messages
		public void SendMessage(string pMethodName) { this.m_GameObject.SendMessage(pMethodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string pMethodName, object pValue) { this.m_GameObject.SendMessage(pMethodName, pValue, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string pMethodName, object pValue, SendMessageOptions pOptions) { this.m_GameObject.SendMessage(pMethodName, pValue, pOptions); }
		public void SendMessage(string pMethodName, SendMessageOptions pOptions) { this.m_GameObject.SendMessage(pMethodName, null, pOptions); }
		public void SendMessageUpwards(string pMethodName, object pValue = null, SendMessageOptions pOptions = SendMessageOptions.RequireReceiver) { this.m_GameObject.SendMessageUpwards(pMethodName, pValue, pOptions); }
		public void BroadcastMessage(string pMethodName, object pValue = null, SendMessageOptions pOptions = SendMessageOptions.RequireReceiver) { this.m_GameObject.BroadcastMessage(pMethodName, pValue, pOptions); }
		#endregion
	}

	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return this.m_Enabled; }
			set
			{
				if (this.m_Enabled == value) return;
				this.m_Enabled = value;
				CWorld.Refresh(this);
			}
		}
		public bool isActiveAndEnabled { get { return this.m_Enabled && this.m_GameObject != null && !this.m_GameObject.m_IsAsset && this.m_GameObject.activeInHierarchy; } }
	}
}
