// Stand-in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Plane and Quad are missing from this enum, while Unity's PrimitiveType also has Plane = 4
	/// and Quad = 5.
	/// </summary>
	public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3 }

	/// <summary>An object in a scene (or a prefab asset): a Transform and a list of components.</summary>
	public sealed class GameObject : Object
	{
		#region Fields
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		internal SceneData m_Scene;
		private string m_Tag = "Untagged";
		#endregion

		#region Constructors
		public GameObject() : this("New Game Object") { }
		public GameObject(string pName) : this(pName, null) { }
		public GameObject(string pName, params Type[] pComponents)
		{
			this.name = pName;
			this.m_IsAsset = CWorld.s_AssetDepth > 0;
			this.m_Transform = (Transform)this.CreateComponent(typeof(Transform));
			this.m_Components.Add(this.m_Transform);
			if (!this.m_IsAsset)
			{
				this.m_Scene = SceneManager.CreationScene;
				CWorld.s_GameObjects.Add(this);
			}
			if (pComponents != null) foreach (Type tmpType in pComponents) this.AddComponent(tmpType);
		}

		public static GameObject CreatePrimitive(PrimitiveType pType)
		{
			GameObject tmpObject = new GameObject(pType.ToString());
			foreach (string tmpName in new[] { "MeshFilter", "MeshRenderer", pType == PrimitiveType.Sphere ? "SphereCollider" : pType == PrimitiveType.Capsule || pType == PrimitiveType.Cylinder ? "CapsuleCollider" : pType == PrimitiveType.Cube ? "BoxCollider" : "MeshCollider" })
			{
				// Each collider or renderer type is looked up by name in this assembly and skipped
				// if it is absent. No mesh or material is assigned, unlike Unity, whose primitive
				// gets its built-in mesh and the default material.
				Type tmpType = typeof(GameObject).Assembly.GetType("UnityEngine." + tmpName);
				if (tmpType != null) tmpObject.AddComponent(tmpType);
			}
			return tmpObject;
		}
		#endregion

		#region Properties
		public Transform transform { get { return this.m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return this.m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform tmpTransform = this.m_Transform; tmpTransform != null; tmpTransform = tmpTransform.m_Parent)
					if (!tmpTransform.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		/// <summary>
		/// Any integer is stored here, unlike Unity, which rejects a layer outside 0 to 31 with an
		/// error.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }
		/// <summary>
		/// Any non-empty string is accepted as a tag here, unlike Unity, where assigning a tag not
		/// defined in the Tag Manager raises an error.
		/// </summary>
		public string tag { get { return this.m_Tag; } set { this.m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; } }
		public bool CompareTag(string pTag) { return this.m_Tag == pTag; }
		#endregion

		#region Activation
		/// <summary>The parameter keeps the engine's name, "value", for callers that name it.</summary>
		public void SetActive(bool value)
		{
			if (this.m_ActiveSelf == value) return;
			this.m_ActiveSelf = value;
			CWorld.RefreshHierarchy(this);
		}

		internal void SetSceneRecursive(SceneData pScene)
		{
			this.m_Scene = pScene;
			foreach (Transform tmpChild in this.m_Transform.m_Children) tmpChild.m_GameObject.SetSceneRecursive(pScene);
		}
		#endregion

		#region AddComponent
		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

		public Component AddComponent(Type pType)
		{
			if (pType == null || pType.IsAbstract || pType.IsInterface || !typeof(Component).IsAssignableFrom(pType))
			{
				Debug.LogError("AddComponent asking for invalid type " + pType);
				return null;
			}
			if (this.m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (typeof(Transform).IsAssignableFrom(pType))
			{
				if (pType.IsInstanceOfType(this.m_Transform)) return null;
				return this.ReplaceTransform(pType);
			}
			foreach (Type tmpRequired in CWorld.GetRequiredComponents(pType))
				if (this.GetComponent(tmpRequired) == null) this.AddComponent(tmpRequired);
			Component tmpComponent = this.CreateComponent(pType);
			this.m_Components.Add(tmpComponent);
			CWorld.RegisterComponent(tmpComponent);
			CWorld.Refresh(tmpComponent);
			return tmpComponent;
		}

		internal Component CreateComponent(Type pType)
		{
			GameObject tmpPrevious = Component.s_PendingOwner;
			Component.s_PendingOwner = this;
			try
			{
				Component tmpComponent = (Component)Activator.CreateInstance(pType, true);
				tmpComponent.m_GameObject = this;
				CSerialization.FillDefaults(tmpComponent);
				return tmpComponent;
			}
			catch (TargetInvocationException tmpException) { throw tmpException.InnerException ?? tmpException; }
			finally { Component.s_PendingOwner = tmpPrevious; }
		}

		/// <summary>Swaps the Transform for a derived kind (RectTransform), keeping its place, values and children.</summary>
		private Component ReplaceTransform(Type pType)
		{
			Transform tmpOld = this.m_Transform;
			Transform tmpNew = (Transform)this.CreateComponent(pType);
			tmpNew.CopyFrom(tmpOld);
			this.m_Components[this.m_Components.IndexOf(tmpOld)] = tmpNew;
			this.m_Transform = tmpNew;
			tmpOld.m_Destroyed = true;
			return tmpNew;
		}
		#endregion

		#region GetComponent
		public Component GetComponent(Type pType)
		{
			foreach (Component tmpComponent in this.m_Components)
				if (!tmpComponent.m_Destroyed && pType.IsInstanceOfType(tmpComponent)) return tmpComponent;
			return null;
		}
		public T GetComponent<T>()
		{
			foreach (Component tmpComponent in this.m_Components)
				if (!tmpComponent.m_Destroyed && tmpComponent is T) return (T)(object)tmpComponent;
			return default(T);
		}
		public T[] GetComponents<T>() { return this.Collect<T>(typeof(T), false, false); }

		public T GetComponentInChildren<T>() { return this.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool pIncludeInactive) { T[] tmpAll = this.Collect<T>(typeof(T), true, pIncludeInactive); return tmpAll.Length > 0 ? tmpAll[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool pIncludeInactive) { return this.Collect<T>(typeof(T), true, pIncludeInactive); }

		public T GetComponentInParent<T>() { T[] tmpAll = this.GetComponentsInParent<T>(false); return tmpAll.Length > 0 ? tmpAll[0] : default(T); }
		public T[] GetComponentsInParent<T>(bool pIncludeInactive) { return this.CollectParents<T>(typeof(T), pIncludeInactive); }

		private T[] Collect<T>(Type pType, bool pChildren, bool pIncludeInactive)
		{
			List<T> tmpResult = new List<T>();
			this.CollectInto(tmpResult, pType, pChildren, pIncludeInactive);
			return tmpResult.ToArray();
		}
		private void CollectInto<T>(List<T> pResult, Type pType, bool pChildren, bool pIncludeInactive)
		{
			if (pChildren && !pIncludeInactive && !this.activeInHierarchy) return;
			foreach (Component tmpComponent in this.m_Components)
				if (!tmpComponent.m_Destroyed && pType.IsInstanceOfType(tmpComponent)) pResult.Add((T)(object)tmpComponent);
			if (!pChildren) return;
			foreach (Transform tmpChild in this.m_Transform.m_Children) tmpChild.m_GameObject.CollectInto(pResult, pType, true, pIncludeInactive);
		}
		private T[] CollectParents<T>(Type pType, bool pIncludeInactive)
		{
			List<T> tmpResult = new List<T>();
			for (Transform tmpTransform = this.m_Transform; tmpTransform != null; tmpTransform = tmpTransform.m_Parent)
			{
				GameObject tmpObject = tmpTransform.m_GameObject;
				if (!pIncludeInactive && !tmpObject.activeInHierarchy) continue;
				foreach (Component tmpComponent in tmpObject.m_Components)
					if (!tmpComponent.m_Destroyed && pType.IsInstanceOfType(tmpComponent)) tmpResult.Add((T)(object)tmpComponent);
			}
			return tmpResult.ToArray();
		}
		#endregion

		#region Find
		public static GameObject FindWithTag(string pTag) { return FindGameObjectWithTag(pTag); }
		public static GameObject FindGameObjectWithTag(string pTag) { GameObject[] tmpAll = FindGameObjectsWithTag(pTag); return tmpAll.Length > 0 ? tmpAll[0] : null; }
		public static GameObject[] FindGameObjectsWithTag(string pTag)
		{
			List<GameObject> tmpResult = new List<GameObject>();
			// A tag that was never defined just gives an empty array here, whereas Unity throws
			// UnityException for a tag not defined in the Tag Manager.
			foreach (GameObject tmpObject in CWorld.s_GameObjects)
				if (!tmpObject.m_Destroyed && tmpObject.m_Tag == pTag && tmpObject.activeInHierarchy) tmpResult.Add(tmpObject);
			return tmpResult.ToArray();
		}
		#endregion
	}

	public class UnityException : Exception
	{
		public UnityException(string pMessage) : base(pMessage) { }
	}
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string pMessage) : base(pMessage) { }
	}
}
