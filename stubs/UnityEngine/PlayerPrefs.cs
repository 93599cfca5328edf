// Stand-in for Unity's PlayerPrefs (no engine here): a real store of int, float and string values,
// kept in memory and saved to playerprefs.json under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class PlayerPrefsException : Exception { public PlayerPrefsException(string message) : base(message) { } }

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Reload()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			using (var doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
				foreach (var p in doc.RootElement.EnumerateObject())
				{
					string kind = p.Value.GetProperty("t").GetString();
					var v = p.Value.GetProperty("v");
					values[p.Name] = kind == "i" ? v.GetInt32() : kind == "f" ? (object)v.GetSingle() : v.GetString();
				}
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			using (var stream = File.Create(FilePath))
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				foreach (var kv in values)
				{
					w.WriteStartObject(kv.Key);
					if (kv.Value is int i) { w.WriteString("t", "i"); w.WriteNumber("v", i); }
					else if (kv.Value is float f) { w.WriteString("t", "f"); w.WriteNumber("v", f); }
					else { w.WriteString("t", "s"); w.WriteString("v", (string)kv.Value); }
					w.WriteEndObject();
				}
				w.WriteEndObject();
			}
		}
	}
}
