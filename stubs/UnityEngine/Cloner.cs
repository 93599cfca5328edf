// Stand-in for the engine's serialization as Instantiate and AddComponent use it (no engine here):
// a new component gets its serializable fields filled (lists, arrays, [Serializable] classes, "" for
// strings); Instantiate clones a whole hierarchy, copying the serialized fields of each component and
// pointing references inside the original hierarchy at the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;
		static readonly Type[] coreTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (var t = type; t != null && t != typeof(object) && !coreTypes.Contains(t); t = t.BaseType)
				foreach (var f in t.GetFields(Fields)) yield return f;
		}

		/// <summary>Whether the engine's serializer keeps this field (game types) or the stand-in's own state (engine types).</summary>
		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsNotSerialized || f.IsLiteral) return false;
			if (f.DeclaringType.Assembly == engine) return !typeof(Delegate).IsAssignableFrom(f.FieldType);
			if (f.IsInitOnly) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsValueType) return t.Assembly == engine || t.IsSerializable;
			return (t.IsSerializable || t.Assembly == engine) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		/// <summary>Fills null serializable fields of a new object as the engine's serializer does.</summary>
		internal static void InitSerialized(object obj, int depth = 0)
		{
			if (depth > 7) return;
			foreach (var f in AllFields(obj.GetType()))
			{
				if (f.DeclaringType.Assembly == engine || !Serialized(f) || f.GetValue(obj) != null) continue;
				var t = f.FieldType;
				if (t == typeof(string)) f.SetValue(obj, "");
				else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType) f.SetValue(obj, Activator.CreateInstance(t));
				else if (!typeof(Object).IsAssignableFrom(t) && !t.IsValueType && t != obj.GetType())
				{
					var v = Activator.CreateInstance(t, true);
					InitSerialized(v, depth + 1);
					f.SetValue(obj, v);
				}
			}
		}

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null)
			{
				var map0 = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				var copy = (Object)CopyObject(original, map0, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(GameObject from, GameObject to)>();
			GameObject clone = CopyTree(root, null, map, pairs);
			clone.name = root.name + "(Clone)";
			foreach (var (from, to) in pairs)
				for (int i = 1; i < from.components.Count; i++)
					CopyFields(from.components[i], to.components[i], map, 0);

			Transform t = clone.transform, rt = root.transform;
			t.localPosition = rt.localPosition; t.localRotation = rt.localRotation; t.localScale = rt.localScale;
			if (rt.parent != null && (parent == null || worldPositionStays)) { t.localPosition = rt.position; t.localRotation = rt.rotation; t.localScale = rt.lossyScale; }
			if (parent != null)
			{
				if (worldPositionStays) t.SetParent(parent, true);
				else t.AttachRaw(parent);
			}
			foreach (var (_, to) in pairs) Host.AddObject(to);
			foreach (var (_, to) in pairs)
				if (to.activeInHierarchy) to.OnBecameActive();
			return original is GameObject ? clone : (Object)map[original];
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<object, object> map, List<(GameObject, GameObject)> pairs)
		{
			var to = new GameObject(true) { name = from.name, tag = from.tag, layer = from.layer };
			to.activeSelfField = from.activeSelfField;
			to.sceneName = Host.ActiveSceneName;
			var tr = (Transform)Activator.CreateInstance(from.transform.GetType(), true);
			tr.go = to;
			to.SetTransform(tr);
			to.components.Add(tr);
			map[from] = to;
			map[from.transform] = tr;
			CopyFields(from.transform, tr, map, 0);
			tr.localPosition = from.transform.localPosition; tr.localRotation = from.transform.localRotation; tr.localScale = from.transform.localScale;
			if (parent != null) tr.AttachRaw(parent);
			pairs.Add((from, to));
			foreach (var c in from.components.Skip(1))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = to;
				if (c is Behaviour b) ((Behaviour)nc).enabledRaw = b.enabled;
				to.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in from.transform.children.ToArray()) CopyTree(child.gameObject, tr, map, pairs);
			return to;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			foreach (var f in AllFields(from.GetType()))
				if (Serialized(f)) f.SetValue(to, Copy(f.GetValue(from), map, depth));
		}

		static object Copy(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Delegate || depth > 7) return null;
			if (map.TryGetValue(v, out var seen)) return seen;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
				return na;
			}
			var type = v.GetType();
			if (v is IList list && type.IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(type);
				map[v] = nl;
				foreach (var item in list) nl.Add(Copy(item, map, depth + 1));
				return nl;
			}
			if (type.IsGenericType && v is IEnumerable)
			{
				try { return Activator.CreateInstance(type, v); } catch (MissingMethodException) { return v; }
			}
			return CopyObject(v, map, depth);
		}

		static object CopyObject(object v, Dictionary<object, object> map, int depth)
		{
			var type = v.GetType();
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return v;
			var copy = Activator.CreateInstance(type, true);
			map[v] = copy;
			if (v is Object ov) ((Object)copy).name = ov.name;
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}
	}
}
