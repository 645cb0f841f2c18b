/*
 * Base of the framework's MonoBehaviour singletons. Instance creates the object on first use, led
 * by the class's CSingletonAttribute: an instance already in the scene is taken, else the prefab
 * at the attribute's Name is instantiated from Resources, else a new GameObject gets the component.
 * An instance created here is kept across scenes (DontDestroyOnLoad) when the attribute says
 * persistant; an instance that belongs to a scene stays with its scene. Awake registers the
 * instance (a second instance destroys its object) and calls Init once. While the application is
 * quitting Instance creates nothing. OnDestroy clears the instance, so the next Instance after a
 * scene change or a destroy makes a new one.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CSingleton<T> : CExtendedMonoBehaviour where T : CSingleton<T>
	{
		#region Fields
		private static T instance;
		/// <summary>Set while Instance itself creates the object, so Awake knows the object is ours.</summary>
		private static bool creatingInstance;

		private bool initialized;
		#endregion

		#region Properties
		/// <summary>
		/// The single instance; created on first use (null only while the application quits).
		/// </summary>
		public static T Instance
		{
			get
			{
				if (instance != null)
				{
					return instance;
				}
				if (IsQuiting)
				{
					return null;
				}
				CreateInstance();
				return instance;
			}
		}

		/// <summary>True when no live instance exists. Never creates one.</summary>
		public static bool IsNull
		{
			get { return instance == null; }
		}

		/// <summary>True when a live instance exists. Never creates one.</summary>
		public static bool Instantiated
		{
			get { return instance != null; }
		}
		#endregion

		#region Unity Methods
		protected virtual void Awake()
		{
			if (instance != null && instance != this)
			{
				Debug.LogWarning("Singleton " + typeof(T).Name + " already exists, destroying the duplicate on " + this.gameObject.name);
				Destroy(this.gameObject);
				return;
			}

			instance = (T)this;

			if (creatingInstance)
			{
				CSingletonAttribute tmpAttribute = GetAttribute();
				if (tmpAttribute != null && tmpAttribute.Persistant)
				{
					DontDestroyOnLoad(this.transform.root.gameObject);
				}
			}

			if (!this.initialized)
			{
				this.initialized = true;
				this.Init();
			}
		}

		protected virtual void OnDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Called once, right after Awake has registered the instance.
		/// </summary>
		protected virtual void Init()
		{
		}
		#endregion

		#region Private Methods
		private static CSingletonAttribute GetAttribute()
		{
			object[] tmpAttributes = typeof(T).GetCustomAttributes(typeof(CSingletonAttribute), true);
			return tmpAttributes.Length > 0 ? (CSingletonAttribute)tmpAttributes[0] : null;
		}

		private static void CreateInstance()
		{
			// An instance that lives in the scene is used as it is.
			T tmpFound = FindObjectOfType<T>();
			if (tmpFound != null)
			{
				instance = tmpFound;
				if (!tmpFound.initialized)
				{
					tmpFound.initialized = true;
					tmpFound.Init();
				}
				return;
			}

			CSingletonAttribute tmpAttribute = GetAttribute();
			creatingInstance = true;
			try
			{
				if (tmpAttribute != null && !string.IsNullOrEmpty(tmpAttribute.Name))
				{
					GameObject tmpPrefab = Resources.Load<GameObject>(tmpAttribute.Name);
					if (tmpPrefab != null)
					{
						GameObject tmpObject = Instantiate(tmpPrefab);
						T tmpComponent = tmpObject.GetComponentInChildren<T>(true);
						if (tmpComponent == null)
						{
							Debug.LogError("Prefab " + tmpAttribute.Name + " has no " + typeof(T).Name + " component");
							tmpComponent = tmpObject.AddComponent<T>();
						}
						// Awake has run on an active prefab; an inactive one is registered here.
						if (instance == null)
						{
							instance = tmpComponent;
						}
						return;
					}
					Debug.LogWarning("Singleton prefab " + tmpAttribute.Name + " not found in Resources, creating an empty " + typeof(T).Name);
				}

				GameObject tmpNewObject = new GameObject(typeof(T).Name);
				T tmpNewComponent = tmpNewObject.AddComponent<T>();
				if (instance == null)
				{
					instance = tmpNewComponent;
				}
			}
			finally
			{
				creatingInstance = false;
			}
		}
		#endregion
	}
}
