/*
 * Base of the framework's ScriptableObject singletons (the game configs). Instance loads the asset
 * once from Resources at the path of the class's CAssetPathAttribute; a class without the
 * attribute or with no asset at that path gets a fresh CreateInstance with its field defaults.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CScriptableSingleton<T> : ScriptableObject where T : CScriptableSingleton<T>
	{
		#region Fields
		private static T instance;
		#endregion

		#region Properties
		/// <summary>The loaded asset; loaded on first use.</summary>
		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = Load();
				}
				return instance;
			}
		}
		#endregion

		#region Private Methods
		private static T Load()
		{
			object[] tmpAttributes = typeof(T).GetCustomAttributes(typeof(CAssetPathAttribute), true);
			if (tmpAttributes.Length == 0)
			{
				Debug.LogWarning(typeof(T).Name + " has no CAssetPath, using the defaults");
				return CreateInstance<T>();
			}

			string tmpPath = ((CAssetPathAttribute)tmpAttributes[0]).Path;
			T tmpAsset = Resources.Load<T>(tmpPath);
			if (tmpAsset == null)
			{
				Debug.LogWarning("Asset " + tmpPath + " of " + typeof(T).Name + " not found in Resources, using the defaults");
				tmpAsset = CreateInstance<T>();
			}
			return tmpAsset;
		}
		#endregion
	}
}
