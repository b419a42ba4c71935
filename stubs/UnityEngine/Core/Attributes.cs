// Stand-in for Unity's scripting attributes and ScriptableObject.
using System;

namespace UnityEngine
{
	public class PropertyAttribute : Attribute { }

	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }

	/// <summary>
	/// These attributes drop their arguments, which Unity keeps in public fields such as header,
	/// tooltip, min and max.
	/// </summary>
	public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string header) { } }
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute () { } public SpaceAttribute (float height) { } }
	public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute (string tooltip) { } }
	public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute (float min, float max) { } }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent (Type requiredComponent) { types = new[] { requiredComponent }; }
	}

	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new () => new T { name = typeof (T).Name };
	}
}
