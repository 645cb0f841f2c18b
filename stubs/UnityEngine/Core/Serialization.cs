// Stand-in for the engine's serialization rules (which fields Instantiate and JsonUtility copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>The engine's field rules: public or [SerializeField] fields of serializable types, not [NonSerialized], not static or readonly.</summary>
	internal static class CSerialization
	{
		#region Fields
		private static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Type, CPrimitiveWrapper> s_WrapperCache = new Dictionary<Type, CPrimitiveWrapper>();
		private static readonly Type[] s_WrappedPrimitives = { typeof(int), typeof(float), typeof(string), typeof(bool), typeof(long), typeof(double), typeof(uint), typeof(ulong), typeof(short), typeof(ushort), typeof(byte), typeof(sbyte), typeof(char), typeof(decimal) };
		internal const int C_MAX_DEPTH = 10;

		/// <summary>A type read and written as a primitive through its implicit conversions (e.g. an obscured int).</summary>
		internal sealed class CPrimitiveWrapper
		{
			public Type m_Primitive;
			public MethodInfo m_From;
			public MethodInfo m_To;
			public object Wrap(object pValue) { return this.m_From.Invoke(null, new[] { pValue }); }
			public object Unwrap(object pValue) { return this.m_To != null ? this.m_To.Invoke(null, new[] { pValue }) : null; }
		}
		#endregion

		#region Type rules
		internal static bool IsCoreBase(Type pType)
		{
			return pType == typeof(object) || pType == typeof(Object) || pType == typeof(Component) || pType == typeof(Behaviour) || pType == typeof(MonoBehaviour) || pType == typeof(ScriptableObject) || pType == typeof(Transform) || pType == typeof(ValueType);
		}

		/// <summary>
		/// decimal counts as a primitive here, though Unity's serializer does not store decimal
		/// fields.
		/// </summary>
		internal static bool IsPrimitive(Type pType) { return pType.IsPrimitive || pType == typeof(string) || pType.IsEnum || pType == typeof(decimal); }

		internal static CPrimitiveWrapper GetWrapper(Type pType)
		{
			CPrimitiveWrapper tmpWrapper;
			lock (s_WrapperCache)
			{
				if (s_WrapperCache.TryGetValue(pType, out tmpWrapper)) return tmpWrapper;
			}
			if (!IsPrimitive(pType) && !typeof(Object).IsAssignableFrom(pType) && pType.Assembly != typeof(object).Assembly)
			{
				MethodInfo[] tmpMethods = pType.GetMethods(BindingFlags.Public | BindingFlags.Static);
				foreach (Type tmpPrimitive in s_WrappedPrimitives)
				{
					MethodInfo tmpFrom = null, tmpTo = null;
					foreach (MethodInfo tmpMethod in tmpMethods)
					{
						if (tmpMethod.Name != "op_Implicit" && tmpMethod.Name != "op_Explicit") continue;
						ParameterInfo[] tmpParameters = tmpMethod.GetParameters();
						if (tmpParameters.Length != 1) continue;
						if (tmpMethod.Name == "op_Implicit" && tmpMethod.ReturnType == pType && tmpParameters[0].ParameterType == tmpPrimitive) tmpFrom = tmpMethod;
						if (tmpMethod.ReturnType == tmpPrimitive && tmpParameters[0].ParameterType == pType && (tmpTo == null || tmpMethod.Name == "op_Implicit")) tmpTo = tmpMethod;
					}
					if (tmpFrom != null)
					{
						tmpWrapper = new CPrimitiveWrapper { m_Primitive = tmpPrimitive, m_From = tmpFrom, m_To = tmpTo };
						break;
					}
				}
			}
			lock (s_WrapperCache) s_WrapperCache[pType] = tmpWrapper;
			return tmpWrapper;
		}

		internal static Type GetListElement(Type pType)
		{
			return pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(List<>) ? pType.GetGenericArguments()[0] : null;
		}

		internal static bool IsSerializableType(Type pType)
		{
			if (IsPrimitive(pType) || typeof(Object).IsAssignableFrom(pType)) return true;
			// Unity does not serialize a type just because it converts implicitly to a primitive.
			// Here such a type counts as serializable and is stored as that primitive through its
			// conversion operators.
			if (GetWrapper(pType) != null) return true;
			Type tmpElement = pType.IsArray ? (pType.GetArrayRank() == 1 ? pType.GetElementType() : null) : GetListElement(pType);
			if (tmpElement != null) return !tmpElement.IsArray && GetListElement(tmpElement) == null && IsSerializableType(tmpElement);
			if (pType.IsArray || pType.IsInterface || pType.IsAbstract || pType.IsPointer || pType.ContainsGenericParameters) return false;
			if (typeof(Delegate).IsAssignableFrom(pType) || pType.Assembly == typeof(object).Assembly) return false;
			if (pType.IsValueType && pType.Assembly == typeof(Object).Assembly) return true;
			return pType.IsDefined(typeof(SerializableAttribute), false);
		}

		private static bool HasAttribute(FieldInfo pField, string pFullName)
		{
			foreach (CustomAttributeData tmpAttribute in pField.CustomAttributes)
				if (tmpAttribute.AttributeType.FullName == pFullName) return true;
			return false;
		}

		/// <summary>The serialized fields of a type, base class fields first.</summary>
		internal static FieldInfo[] GetFields(Type pType)
		{
			FieldInfo[] tmpResult;
			lock (s_FieldCache)
			{
				if (s_FieldCache.TryGetValue(pType, out tmpResult)) return tmpResult;
			}
			List<Type> tmpChain = new List<Type>();
			for (Type tmpType = pType; tmpType != null && !IsCoreBase(tmpType); tmpType = tmpType.BaseType) tmpChain.Insert(0, tmpType);
			List<FieldInfo> tmpFields = new List<FieldInfo>();
			HashSet<string> tmpNames = new HashSet<string>();
			foreach (Type tmpType in tmpChain)
			{
				foreach (FieldInfo tmpField in tmpType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (tmpField.IsInitOnly || tmpField.IsLiteral || tmpField.IsNotSerialized) continue;
					// Fields marked [SerializeReference] are not recognised here, where Unity
					// serializes them by reference. A private one is skipped, and one of interface
					// or abstract type fails the type check.
					if (!tmpField.IsPublic && !HasAttribute(tmpField, "UnityEngine.SerializeField")) continue;
					if (!IsSerializableType(tmpField.FieldType) || !tmpNames.Add(tmpField.Name)) continue;
					tmpFields.Add(tmpField);
				}
			}
			tmpResult = tmpFields.ToArray();
			lock (s_FieldCache) s_FieldCache[pType] = tmpResult;
			return tmpResult;
		}

		/// <summary>All instance fields below the core bases (the stand-in's own components keep their whole state).</summary>
		internal static IEnumerable<FieldInfo> GetAllFields(Type pType)
		{
			for (Type tmpType = pType; tmpType != null && !IsCoreBase(tmpType); tmpType = tmpType.BaseType)
				foreach (FieldInfo tmpField in tmpType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!tmpField.IsInitOnly && !tmpField.IsNotSerialized) yield return tmpField;
		}

		/// <summary>As the engine does for a new component or asset: null serialized strings, arrays, lists and [Serializable] classes get an empty value.</summary>
		internal static void FillDefaults(object pTarget, int pDepth = 0)
		{
			if (pDepth >= C_MAX_DEPTH) return;
			foreach (FieldInfo tmpField in GetFields(pTarget.GetType()))
			{
				Type tmpType = tmpField.FieldType;
				if (tmpType.IsValueType || typeof(Object).IsAssignableFrom(tmpType) || GetWrapper(tmpType) != null) continue;
				object tmpValue = tmpField.GetValue(pTarget);
				bool tmpIsClass = !tmpType.IsArray && GetListElement(tmpType) == null && tmpType != typeof(string);
				// A [Serializable] class that a field initializer made still gets its own fields filled.
				if (tmpValue != null)
				{
					if (tmpIsClass) FillDefaults(tmpValue, pDepth + 1);
					continue;
				}
				tmpValue = CreateDefault(tmpType);
				if (tmpIsClass) FillDefaults(tmpValue, pDepth + 1);
				tmpField.SetValue(pTarget, tmpValue);
			}
		}

		internal static object CreateDefault(Type pType)
		{
			if (pType == typeof(string)) return "";
			if (pType.IsValueType) return Activator.CreateInstance(pType);
			if (pType.IsArray) return Array.CreateInstance(pType.GetElementType(), 0);
			ConstructorInfo tmpConstructor = pType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return tmpConstructor != null ? tmpConstructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(pType);
		}
		#endregion
	}
}
