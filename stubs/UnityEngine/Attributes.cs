// Stand-in for Unity's script attributes (no engine here): inspector/editor markers with no behaviour, plus RequireComponent's type list, FormerlySerializedAs and a small Assert.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
	public class SpaceAttribute : PropertyAttribute
	{
		public readonly float height;
		public SpaceAttribute() { height = 8f; }
		public SpaceAttribute(float height) { this.height = height; }
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;
		public readonly bool validate;
		public readonly int priority;
		public ContextMenu(string itemName) : this(itemName, false, 1000000) { }
		public ContextMenu(string itemName, bool isValidateFunction) : this(itemName, isValidateFunction, 1000000) { }
		public ContextMenu(string itemName, bool isValidateFunction, int priority) { menuItem = itemName; validate = isValidateFunction; this.priority = priority; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
		public int order { get; set; }
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		readonly string m_oldName;
		public FormerlySerializedAsAttribute(string oldName) { m_oldName = oldName; }
		public string oldName { get { return m_oldName; } }
	}
}

namespace UnityEngine.Assertions
{
	public class AssertionException : Exception
	{
		public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
	}

	// Unity logs a failed assertion unless raiseExceptions is set.
	public static class Assert
	{
		public static bool raiseExceptions = false;
		static void Fail(string message, string userMessage)
		{
			if (raiseExceptions) throw new AssertionException(message, userMessage);
			Debug.LogError(userMessage == null ? message : message + "\n" + userMessage);
		}
		public static void IsTrue(bool condition) { IsTrue(condition, null); }
		public static void IsTrue(bool condition, string message) { if (!condition) Fail("Assertion failure. Value was False\nExpected: True", message); }
		public static void IsFalse(bool condition) { IsFalse(condition, null); }
		public static void IsFalse(bool condition, string message) { if (condition) Fail("Assertion failure. Value was True\nExpected: False", message); }
		public static void IsNull(object value) { IsNull(value, null); }
		public static void IsNull(object value, string message)
		{
			bool isNull = value == null || (value is Object o && o == null);
			if (!isNull) Fail("Assertion failure. Value was not Null", message);
		}
		public static void IsNotNull(object value) { IsNotNull(value, null); }
		public static void IsNotNull(object value, string message)
		{
			bool isNull = value == null || (value is Object o && o == null);
			if (isNull) Fail("Assertion failure. Value was Null", message);
		}
		public static void AreEqual<T>(T expected, T actual) { AreEqual(expected, actual, null); }
		public static void AreEqual<T>(T expected, T actual, string message)
		{
			if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Assertion failure. Values are not equal.\nExpected: " + expected + " == " + actual, message);
		}
		public static void AreNotEqual<T>(T expected, T actual) { AreNotEqual(expected, actual, null); }
		public static void AreNotEqual<T>(T expected, T actual, string message)
		{
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Assertion failure. Values are equal.\nExpected: " + expected + " != " + actual, message);
		}
	}
}
