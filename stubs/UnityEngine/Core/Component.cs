// Stand-in for UnityEngine.Component and Behaviour.
using System;

namespace UnityEngine
{
	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		#region Fields
		[ThreadStatic] internal static GameObject s_PendingOwner;
		internal GameObject m_GameObject;
		#endregion

		/// <summary>
		/// A component built with new joins the GameObject pending on this thread, or none; in
		/// Unity, a component made with new belongs to no GameObject.
		/// </summary>
		public Component() { this.m_GameObject = s_PendingOwner; }

		#region Properties
		public GameObject gameObject { get { return this.m_GameObject; } }
		public Transform transform { get { return this.m_GameObject != null ? this.m_GameObject.transform : null; } }
		public bool CompareTag(string pTag) { return this.m_GameObject.CompareTag(pTag); }
		#endregion

		#region GetComponent
		public T GetComponent<T>() { return this.m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return this.m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return this.m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool pIncludeInactive) { return this.m_GameObject.GetComponentInChildren<T>(pIncludeInactive); }
		public T[] GetComponentsInChildren<T>() { return this.m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool pIncludeInactive) { return this.m_GameObject.GetComponentsInChildren<T>(pIncludeInactive); }
		public T GetComponentInParent<T>() { return this.m_GameObject.GetComponentInParent<T>(); }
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
