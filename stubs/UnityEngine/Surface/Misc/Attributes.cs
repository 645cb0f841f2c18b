// Stand-in for the UnityEngine attributes (serialization, inspector and component metadata).
using System;

namespace UnityEngine
{
	/// <summary>Serializes a private field.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true)]
	public sealed class SerializeField : Attribute { }

	/// <summary>Base of the inspector drawing attributes.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		/// <summary>
		/// This stub drops the argument, while Unity keeps it in a public field: header here, and
		/// height, tooltip, min and max in the attributes below.
		/// </summary>
		public HeaderAttribute(string pHeader) { }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	public class SpaceAttribute : PropertyAttribute
	{
		public SpaceAttribute(float pHeight) { }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string pTooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float pMin, float pMax) { }
	}

	/// <summary>Components that AddComponent adds first when they are missing.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type pRequiredComponent) { this.m_Type0 = pRequiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
	}
}
