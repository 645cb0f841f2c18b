// Stand-in for the UnityEngine attributes (serialization, inspector and component metadata).
using System;

namespace UnityEngine
{
	/// <summary>Serializes a private field.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field, Inherited = true)]
	public sealed class HideInInspector : Attribute { }

	/// <summary>Base of the inspector drawing attributes.</summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string pHeader) { this.header = pHeader; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	public class SpaceAttribute : PropertyAttribute
	{
		public readonly float height;
		public SpaceAttribute() { this.height = 8f; }
		public SpaceAttribute(float pHeight) { this.height = pHeight; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class TooltipAttribute : PropertyAttribute
	{
		public readonly string tooltip;
		public TooltipAttribute(string pTooltip) { this.tooltip = pTooltip; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min;
		public readonly float max;
		public RangeAttribute(float pMin, float pMax) { this.min = pMin; this.max = pMax; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class MinAttribute : PropertyAttribute
	{
		public readonly float min;
		public MinAttribute(float pMin) { this.min = pMin; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class TextAreaAttribute : PropertyAttribute
	{
		public readonly int minLines;
		public readonly int maxLines;
		public TextAreaAttribute() { this.minLines = 3; this.maxLines = 3; }
		public TextAreaAttribute(int pMinLines, int pMaxLines) { this.minLines = pMinLines; this.maxLines = pMaxLines; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class MultilineAttribute : PropertyAttribute
	{
		public readonly int lines;
		public MultilineAttribute() { this.lines = 3; }
		public MultilineAttribute(int pLines) { this.lines = pLines; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class ContextMenuItemAttribute : PropertyAttribute
	{
		public readonly string name;
		public readonly string function;
		public ContextMenuItemAttribute(string pName, string pFunction) { this.name = pName; this.function = pFunction; }
	}

	/// <summary>Components that AddComponent adds first when they are missing.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;
		public Type m_Type2;
		public RequireComponent(Type pRequiredComponent) { this.m_Type0 = pRequiredComponent; }
		public RequireComponent(Type pRequiredComponent, Type pRequiredComponent2) { this.m_Type0 = pRequiredComponent; this.m_Type1 = pRequiredComponent2; }
		public RequireComponent(Type pRequiredComponent, Type pRequiredComponent2, Type pRequiredComponent3) { this.m_Type0 = pRequiredComponent; this.m_Type1 = pRequiredComponent2; this.m_Type2 = pRequiredComponent3; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class DisallowMultipleComponent : Attribute { }

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class SelectionBaseAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class DefaultExecutionOrder : Attribute
	{
		public int order { get; private set; }
		public DefaultExecutionOrder(int pOrder) { this.order = pOrder; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class AddComponentMenu : Attribute
	{
		public string componentMenu { get; private set; }
		public int componentOrder { get; private set; }
		public AddComponentMenu(string pMenuName) { this.componentMenu = pMenuName; }
		public AddComponentMenu(string pMenuName, int pOrder) { this.componentMenu = pMenuName; this.componentOrder = pOrder; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
		public int order { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;
		public ContextMenu(string pItemName) { this.menuItem = pItemName; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.Serialization
{
	/// <summary>An earlier name of a serialized field.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public string oldName { get; private set; }
		public FormerlySerializedAsAttribute(string pOldName) { this.oldName = pOldName; }
	}
}
