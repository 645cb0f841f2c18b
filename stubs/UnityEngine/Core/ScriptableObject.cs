// Stand-in for UnityEngine.ScriptableObject.
using System;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>A data object that lives outside scenes (configs loaded from Resources).</summary>
	public class ScriptableObject : Object
	{
		public ScriptableObject() { }

		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T), true); }

		internal static ScriptableObject CreateInstance(Type pType, bool pSendMessages)
		{
			if (pType == null || pType.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(pType))
			{
				Debug.LogError("Instance of " + pType + " couldn't be created because it is not a non-abstract ScriptableObject type.");
				return null;
			}
			ScriptableObject tmpInstance;
			try { tmpInstance = (ScriptableObject)Activator.CreateInstance(pType, true); }
			catch (TargetInvocationException tmpException) { throw tmpException.InnerException ?? tmpException; }
			CSerialization.FillDefaults(tmpInstance);
			if (pSendMessages) SendCreationMessages(tmpInstance);
			return tmpInstance;
		}

		/// <summary>Awake then OnEnable, as the engine calls them on a new or loaded ScriptableObject.</summary>
		internal static void SendCreationMessages(ScriptableObject pInstance)
		{
			CWorld.Send(pInstance, "Awake");
			CWorld.Send(pInstance, "OnEnable");
		}
	}
}
