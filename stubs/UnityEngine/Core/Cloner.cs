// Stand-in for the engine's Instantiate: a deep copy of objects with references remapped into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Copies a GameObject hierarchy (or a component's, or a ScriptableObject) by the engine's serialization rules.</summary>
	internal static class CCloner
	{
		private static readonly object s_Skip = new object();

		#region Entry
		internal static Object Clone(Object pOriginal, Transform pParent, bool pWorldSpace, Vector3? pPosition, Quaternion? pRotation)
		{
			if (ReferenceEquals(pOriginal, null) || pOriginal.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			ScriptableObject tmpScriptable = pOriginal as ScriptableObject;
			if (tmpScriptable != null) return CloneScriptable(tmpScriptable);
			GameObject tmpSource = pOriginal as GameObject;
			if (tmpSource == null && pOriginal is Component) tmpSource = ((Component)pOriginal).m_GameObject;
			if (tmpSource == null) return ClonePlain(pOriginal);

			Dictionary<Object, Object> tmpMap = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> tmpPairs = new List<KeyValuePair<Component, Component>>();
			GameObject tmpRoot = CloneObject(tmpSource, null, tmpMap, tmpPairs);
			tmpRoot.name = tmpSource.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> tmpPair in tmpPairs) CopyComponent(tmpPair.Key, tmpPair.Value, tmpMap);

			Transform tmpTransform = tmpRoot.m_Transform;
			Transform tmpSourceTransform = tmpSource.m_Transform;
			if (pParent != null)
			{
				tmpTransform.m_Parent = pParent;
				pParent.m_Children.Add(tmpTransform);
				if (!tmpRoot.m_IsAsset) tmpRoot.SetSceneRecursive(pParent.root.m_GameObject.m_Scene);
			}
			if (pPosition.HasValue)
			{
				tmpTransform.position = pPosition.Value;
				tmpTransform.rotation = pRotation.Value;
			}
			else if (pParent == null || pWorldSpace)
			{
				tmpTransform.position = tmpSourceTransform.position;
				tmpTransform.rotation = tmpSourceTransform.rotation;
			}

			foreach (KeyValuePair<Component, Component> tmpPair in tmpPairs) CWorld.RegisterComponent(tmpPair.Value);
			CWorld.RefreshHierarchy(tmpRoot);
			if (pOriginal is GameObject) return tmpRoot;
			Object tmpResult;
			return tmpMap.TryGetValue(pOriginal, out tmpResult) ? tmpResult : null;
		}

		private static ScriptableObject CloneScriptable(ScriptableObject pOriginal)
		{
			ScriptableObject tmpClone = ScriptableObject.CreateInstance(pOriginal.GetType(), false);
			Dictionary<Object, Object> tmpMap = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			tmpMap[pOriginal] = tmpClone;
			CopyFields(pOriginal, tmpClone, CSerialization.GetFields(pOriginal.GetType()), tmpMap, 0);
			tmpClone.name = pOriginal.name + "(Clone)";
			ScriptableObject.SendCreationMessages(tmpClone);
			return tmpClone;
		}

		private static Object ClonePlain(Object pOriginal)
		{
			Object tmpClone = (Object)Activator.CreateInstance(pOriginal.GetType(), true);
			Dictionary<Object, Object> tmpMap = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			tmpMap[pOriginal] = tmpClone;
			foreach (FieldInfo tmpField in CSerialization.GetAllFields(pOriginal.GetType()))
			{
				object tmpValue = CopyValue(tmpField.GetValue(pOriginal), tmpMap, 0, true);
				if (tmpValue != s_Skip) tmpField.SetValue(tmpClone, tmpValue);
			}
			tmpClone.name = pOriginal.name + "(Clone)";
			return tmpClone;
		}
		#endregion

		#region Hierarchy
		private static GameObject CloneObject(GameObject pSource, Transform pParent, Dictionary<Object, Object> pMap, List<KeyValuePair<Component, Component>> pPairs)
		{
			GameObject tmpClone = new GameObject(pSource.name);
			tmpClone.m_ActiveSelf = pSource.m_ActiveSelf;
			tmpClone.layer = pSource.layer;
			tmpClone.tag = pSource.tag;
			tmpClone.isStatic = pSource.isStatic;
			if (pSource.m_Transform.GetType() != typeof(Transform)) tmpClone.AddComponent(pSource.m_Transform.GetType());
			Transform tmpTransform = tmpClone.m_Transform;
			tmpTransform.m_LocalPosition = pSource.m_Transform.m_LocalPosition;
			tmpTransform.m_LocalRotation = pSource.m_Transform.m_LocalRotation;
			tmpTransform.m_LocalScale = pSource.m_Transform.m_LocalScale;
			pMap[pSource] = tmpClone;
			pMap[pSource.m_Transform] = tmpTransform;
			pPairs.Add(new KeyValuePair<Component, Component>(pSource.m_Transform, tmpTransform));
			if (pParent != null)
			{
				tmpTransform.m_Parent = pParent;
				pParent.m_Children.Add(tmpTransform);
				tmpClone.m_Scene = pParent.m_GameObject.m_Scene;
			}
			foreach (Component tmpComponent in pSource.m_Components)
			{
				if (tmpComponent.m_Destroyed || tmpComponent is Transform) continue;
				Component tmpCopy = tmpClone.CreateComponent(tmpComponent.GetType());
				tmpClone.m_Components.Add(tmpCopy);
				pMap[tmpComponent] = tmpCopy;
				pPairs.Add(new KeyValuePair<Component, Component>(tmpComponent, tmpCopy));
			}
			foreach (Transform tmpChild in pSource.m_Transform.m_Children)
				if (!tmpChild.m_GameObject.m_Destroyed) CloneObject(tmpChild.m_GameObject, tmpTransform, pMap, pPairs);
			return tmpClone;
		}

		private static void CopyComponent(Component pSource, Component pTarget, Dictionary<Object, Object> pMap)
		{
			Behaviour tmpBehaviour = pSource as Behaviour;
			if (tmpBehaviour != null) ((Behaviour)pTarget).m_Enabled = tmpBehaviour.m_Enabled;
			Type tmpType = pSource.GetType();
			bool tmpEngineType = tmpType.Assembly == typeof(Object).Assembly;
			if (tmpEngineType)
			{
				foreach (FieldInfo tmpField in CSerialization.GetAllFields(tmpType))
				{
					object tmpValue = CopyValue(tmpField.GetValue(pSource), pMap, 0, true);
					if (tmpValue != s_Skip) tmpField.SetValue(pTarget, tmpValue);
				}
			}
			else CopyFields(pSource, pTarget, CSerialization.GetFields(tmpType), pMap, 0);
		}
		#endregion

		#region Values
		private static void CopyFields(object pSource, object pTarget, FieldInfo[] pFields, Dictionary<Object, Object> pMap, int pDepth)
		{
			foreach (FieldInfo tmpField in pFields)
			{
				object tmpValue = CopyValue(tmpField.GetValue(pSource), pMap, pDepth, false);
				if (tmpValue != s_Skip) tmpField.SetValue(pTarget, tmpValue);
			}
		}

		/// <summary>A copy of a field value; Object references inside the copied hierarchy point into the copy.</summary>
		private static object CopyValue(object pValue, Dictionary<Object, Object> pMap, int pDepth, bool pEngineType)
		{
			if (pValue == null) return null;
			Object tmpObject = pValue as Object;
			if (tmpObject != null)
			{
				Object tmpMapped;
				return pMap.TryGetValue(tmpObject, out tmpMapped) ? tmpMapped : tmpObject;
			}
			Type tmpType = pValue.GetType();
			if (CSerialization.IsPrimitive(tmpType) || tmpType.IsValueType) return pValue;
			CSerialization.CPrimitiveWrapper tmpWrapper = CSerialization.GetWrapper(tmpType);
			if (tmpWrapper != null) return tmpWrapper.m_To != null ? tmpWrapper.Wrap(tmpWrapper.Unwrap(pValue)) : pValue;
			if (pDepth >= CSerialization.C_MAX_DEPTH || !CSerialization.IsSerializableType(tmpType)) return pEngineType ? s_Skip : null;
			if (tmpType.IsArray)
			{
				Array tmpSource = (Array)pValue;
				Array tmpCopy = Array.CreateInstance(tmpType.GetElementType(), tmpSource.Length);
				for (int i = 0; i < tmpSource.Length; i++)
				{
					object tmpItem = CopyValue(tmpSource.GetValue(i), pMap, pDepth + 1, pEngineType);
					tmpCopy.SetValue(tmpItem == s_Skip ? null : tmpItem, i);
				}
				return tmpCopy;
			}
			if (CSerialization.GetListElement(tmpType) != null)
			{
				IList tmpSource = (IList)pValue;
				IList tmpCopy = (IList)Activator.CreateInstance(tmpType);
				foreach (object tmpItem in tmpSource)
				{
					object tmpCopied = CopyValue(tmpItem, pMap, pDepth + 1, pEngineType);
					tmpCopy.Add(tmpCopied == s_Skip ? null : tmpCopied);
				}
				return tmpCopy;
			}
			object tmpInstance = CSerialization.CreateDefault(tmpType);
			CopyFields(pValue, tmpInstance, CSerialization.GetFields(tmpType), pMap, pDepth + 1);
			return tmpInstance;
		}
		#endregion
	}
}
