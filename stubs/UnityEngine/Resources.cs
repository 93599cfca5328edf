// Stand-in for Unity's Resources folder (no engine here): assets that the host registered under a
// path (Host.RegisterResource), and text files in the resources folder (Host.ResourcesFolder) as
// TextAsset; a missing path gives null, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>(StringComparer.Ordinal);

		static bool Fits(Object o, Type type)
		{
			if (type.IsInstanceOfType(o)) return true;
			return o is GameObject g && typeof(Component).IsAssignableFrom(type) && g.GetComponent(type) != null;
		}
		static Object As(Object o, Type type) { return type.IsInstanceOfType(o) ? o : (o as GameObject)?.GetComponent(type); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			if (registry.TryGetValue(path, out var o)) return Fits(o, type) ? As(o, type) : null;
			if (!type.IsAssignableFrom(typeof(TextAsset)) || Host.ResourcesFolder == null) return null;
			foreach (var ext in new[] { ".txt", ".json", ".csv", ".xml", ".bytes" })
			{
				string file = Path.Combine(Host.ResourcesFolder, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type type)
		{
			string prefix = path.TrimEnd('/') + "/";
			return registry.Where(kv => (kv.Key == path || kv.Key.StartsWith(prefix, StringComparison.Ordinal) || path == "") && Fits(kv.Value, type))
				.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => As(kv.Value, type)).ToArray();
		}
		public static void UnloadAsset(Object assetToUnload)
		{
			if (assetToUnload && (assetToUnload is GameObject || assetToUnload is Component))
				throw new ArgumentException("Unload Assets may only be used on individual assets and can not be used on GameObject's / Components / AssetBundles or GameManagers");
		}
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
	}
}
