// Stand-in for Unity's JsonUtility (no engine here): serialises the fields the engine's serializer
// keeps (public or [SerializeField], not static, readonly or [NonSerialized]) of supported types;
// the top level is always an object, null strings, arrays and nested classes are written as empty
// values, and references to engine objects as {"instanceID":N}.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int MaxDepth = 10;
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			if (obj is Object && !IsScriptObject(obj.GetType())) throw new ArgumentException("JsonUtility.ToJson does not support engine types.");
			var options = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, SkipValidation = true };
			using (var stream = new MemoryStream())
			{
				using (var writer = new Utf8JsonWriter(stream, options)) WriteObject(writer, obj, obj.GetType(), 0);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			if (type == null) throw new ArgumentNullException("type");
			if (type.IsAbstract || type.IsSubclassOf(typeof(Object))) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			var target = Create(type);
			using (var doc = Parse(json)) ReadObject(doc.RootElement, target, type, 0);
			return target;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json)) return;
			if (objectToOverwrite == null) throw new ArgumentNullException("objectToOverwrite");
			if (objectToOverwrite is Object && !IsScriptObject(objectToOverwrite.GetType())) throw new ArgumentException("Engine object types cannot be overwritten from JSON outside of the Editor.");
			using (var doc = Parse(json)) ReadObject(doc.RootElement, objectToOverwrite, objectToOverwrite.GetType(), 0);
		}

		static bool IsScriptObject(Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				if (t == typeof(MonoBehaviour) || t.FullName == "UnityEngine.ScriptableObject") return true;
			return false;
		}

		static JsonDocument Parse(string json)
		{
			JsonDocument doc;
			try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
			if (doc.RootElement.ValueKind != JsonValueKind.Object) { doc.Dispose(); throw new ArgumentException("JSON must represent an object type."); }
			return doc;
		}

		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(type, out var cached)) return cached;
				var chain = new List<Type>();
				for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
					if (!(t.IsSubclassOf(typeof(Object)) || t == typeof(Object)) || t.Assembly != typeof(Object).Assembly) chain.Insert(0, t);
				var fields = chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.CustomAttributes.Any(a => a.AttributeType.FullName == "UnityEngine.SerializeField")) && Supported(f.FieldType, false))
					.ToArray();
				fieldCache[type] = fields;
				return fields;
			}
		}

		static bool IsPlain(Type t) { return t.IsPrimitive || t == typeof(string) || t.IsEnum; }

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static bool Supported(Type t, bool inCollection)
		{
			if (t.IsPrimitive) return t != typeof(IntPtr) && t != typeof(UIntPtr);
			if (t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t)) return true;
			var element = ElementType(t);
			if (element != null) return !inCollection && ElementType(element) == null && Supported(element, true);
			if (t.IsArray || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition || t.IsPointer) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			if (t.IsValueType && t.Namespace == "UnityEngine" && t.Assembly == typeof(Object).Assembly) return true;
			return t.IsSerializable;
		}

		static object Create(Type type)
		{
			if (type.IsValueType) return Activator.CreateInstance(type);
			try { return Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(type); }
		}

		static void WriteObject(Utf8JsonWriter w, object value, Type type, int depth)
		{
			w.WriteStartObject();
			foreach (var f in Fields(type))
			{
				if (depth >= MaxDepth && !IsPlain(f.FieldType) && !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
				w.WritePropertyName(f.Name);
				WriteValue(w, f.GetValue(value), f.FieldType, depth);
			}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, object value, Type t, int depth)
		{
			if (t == typeof(string)) w.WriteStringValue((string)value ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)value);
			else if (t == typeof(float)) w.WriteRawValue(Number(((float)value).ToString("R", CultureInfo.InvariantCulture)), true);
			else if (t == typeof(double)) w.WriteRawValue(Number(((double)value).ToString("R", CultureInfo.InvariantCulture)), true);
			else if (t == typeof(ulong)) w.WriteNumberValue((ulong)value);
			else if (t.IsEnum || t.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			else if (typeof(Object).IsAssignableFrom(t))
			{
				w.WriteStartObject();
				w.WriteNumber("instanceID", value == null ? 0 : ((Object)value).GetInstanceID());
				w.WriteEndObject();
			}
			else if (ElementType(t) is Type element)
			{
				w.WriteStartArray();
				if (value != null) foreach (var item in (IEnumerable)value) WriteValue(w, item, element, depth);
				w.WriteEndArray();
			}
			else WriteObject(w, value ?? Create(t), t, depth + 1);
		}

		static string Number(string s) { return s.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? s + ".0" : s; }

		static void ReadObject(JsonElement e, object target, Type type, int depth)
		{
			if (e.ValueKind != JsonValueKind.Object || depth > MaxDepth) return;
			foreach (var f in Fields(type))
				if (e.TryGetProperty(f.Name, out var v)) f.SetValue(target, ReadValue(v, f.FieldType, f.GetValue(target), depth));
		}

		static object ReadValue(JsonElement v, Type t, object current, int depth)
		{
			try
			{
				if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : current;
				if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? false : current;
				if (t.IsEnum || t.IsPrimitive)
				{
					if (v.ValueKind != JsonValueKind.Number) return current;
					if (t == typeof(float)) return (float)v.GetDouble();
					if (t == typeof(double)) return v.GetDouble();
					if (t == typeof(ulong)) return v.TryGetUInt64(out var u) ? u : (ulong)v.GetDouble();
					long n = v.TryGetInt64(out var l) ? l : (long)v.GetDouble();
					return t.IsEnum ? Enum.ToObject(t, n) : Convert.ChangeType(n, t, CultureInfo.InvariantCulture);
				}
				if (typeof(Object).IsAssignableFrom(t)) return current;
				if (ElementType(t) is Type element)
				{
					if (v.ValueKind != JsonValueKind.Array) return current;
					var items = v.EnumerateArray().Select(x => ReadValue(x, element, IsPlain(element) || typeof(Object).IsAssignableFrom(element) ? Default(element) : null, depth)).ToList();
					if (t.IsArray)
					{
						var array = Array.CreateInstance(element, items.Count);
						for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
						return array;
					}
					var list = (IList)Activator.CreateInstance(t);
					foreach (var item in items) list.Add(item);
					return list;
				}
				if (v.ValueKind != JsonValueKind.Object) return current;
				var target = current ?? Create(t);
				ReadObject(v, target, t, depth + 1);
				return target;
			}
			catch (Exception e) when (e is OverflowException || e is FormatException || e is InvalidCastException) { return current; }
		}

		static object Default(Type t) { return t == typeof(string) ? "" : t.IsValueType ? Activator.CreateInstance(t) : null; }
	}
}
