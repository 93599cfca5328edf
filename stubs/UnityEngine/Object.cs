// Stand-in for Unity's object model (no engine here): Object, GameObject, Component, Behaviour,
// MonoBehaviour with the engine's lifecycle messages, called by reflection as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{

	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (!IsNull(obj)) obj.DestroyNow(); }
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null && go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
			else if (go != null) go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in Host.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Instantiate(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = (T)Cloner.Clone(original, parent, true);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		internal string sceneName;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			sceneName = Host.ActiveSceneName;
			tr = new RectTransform();
			tr.go = this;
			components.Add(tr);
			Host.AddObject(this);
			foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		internal GameObject(bool raw) { }

		public Transform transform { get { return tr; } }
		internal void SetTransform(Transform t) { tr = t; }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset) return false;
				for (Transform t = tr; t != null; t = t.parent)
					if (!t.gameObject.activeSelfField || t.gameObject.isAsset) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value || destroyed) return;
			var before = Host.Hierarchy(this).Where(g => g.activeInHierarchy).ToList();
			activeSelfField = value;
			if (value) { foreach (var g in Host.Hierarchy(this)) if (g.activeInHierarchy) g.OnBecameActive(); }
			else foreach (var g in before) g.OnBecameInactive();
		}

		internal void OnBecameActive()
		{
			foreach (var c in components.ToArray())
			{
				if (destroyed || !activeInHierarchy) return;
				c.Activate();
			}
		}
		internal void OnBecameInactive()
		{
			foreach (var c in components.ToArray()) c.Deactivate();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return tr;
			var c = (Component)Activator.CreateInstance(type, true);
			Cloner.InitSerialized(c);
			c.go = this;
			components.Add(c);
			foreach (var rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var f in rc.GetType().GetFields().Where(f => f.FieldType == typeof(Type)))
					if (f.GetValue(rc) is Type req && GetComponent(req) == null) AddComponent(req);
			if (activeInHierarchy) c.Activate();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Host.Hierarchy(this).Where(g => includeInactive || g.activeInHierarchy || isAsset).SelectMany(g => g.GetComponents<T>()).ToArray();
		}
		public T GetComponentInParent<T>() { return GetComponentsInParent<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			for (Transform t = tr; t != null; t = t.parent)
				if (includeInactive || t.gameObject.activeInHierarchy || isAsset) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				var root = Host.LiveObjects().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
				var t = root?.transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Host.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			var all = Host.Hierarchy(this).ToList();
			foreach (var g in all.Where(g => g.activeInHierarchy).ToList()) g.OnBecameInactive();
			foreach (var g in all)
			{
				foreach (var c in g.components.ToArray()) c.DestroyNow();
				g.destroyed = true;
				Host.RemoveObject(g);
			}
			if (transform.parent != null) transform.parent.RemoveChild(transform);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			Cloner.InitSerialized(so);
			so.name = "";
			foreach (var message in new[] { "Awake", "OnEnable" })
				type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(so, null);
			return so;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public override string name { get { return go?.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		internal virtual void Activate() { awoken = true; }
		internal virtual void Deactivate() { }
		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (go != null && go.activeInHierarchy) Deactivate();
			OnDestroyed();
			destroyed = true;
			go?.components.Remove(this);
		}
		internal virtual void OnDestroyed() { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return go.GetComponentsInParent<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		internal bool enabledCalled;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (go == null || !go.activeInHierarchy || !awoken) return;
				if (value) Enable(); else Disable();
			}
		}
		internal bool enabledRaw { set { enabledField = value; } }
		public bool isActiveAndEnabled { get { return enabledField && go != null && go.activeInHierarchy; } }

		internal override void Activate()
		{
			if (!awoken) { awoken = true; OnAwake(); }
			if (enabledField && !destroyed && go.activeInHierarchy) Enable();
		}
		internal override void Deactivate() { if (enabledField && enabledCalled) Disable(); OnGameObjectInactive(); }
		internal virtual void OnAwake() { }
		internal virtual void Enable() { if (enabledCalled) return; enabledCalled = true; OnEnabled(); }
		internal virtual void Disable() { if (!enabledCalled) return; enabledCalled = false; OnDisabled(); }
		internal virtual void OnEnabled() { }
		internal virtual void OnDisabled() { }
		internal virtual void OnGameObjectInactive() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool startCalled;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		internal override void OnAwake() { Host.Register(this); Host.Call(this, "Awake"); }
		internal override void OnEnabled() { Host.Call(this, "OnEnable"); }
		internal override void OnDisabled() { Host.Call(this, "OnDisable"); }
		internal override void OnGameObjectInactive() { StopAllCoroutines(); }
		internal override void OnDestroyed()
		{
			StopAllCoroutines();
			CancelInvoke();
			if (awoken) Host.Call(this, "OnDestroy");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			var co = new Coroutine(this, routine);
			if (!go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return co; }
			routines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Host.FindMethod(GetType(), methodName);
			var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			var co = StartCoroutine(e);
			if (co != null) co.methodName = methodName;
			return co;
		}
		public void StopCoroutine(IEnumerator routine) { foreach (var co in routines.ToArray()) if (co.Root == routine) co.Stop(); }
		public void StopCoroutine(string methodName) { foreach (var co in routines.ToArray()) if (co.methodName == methodName) co.Stop(); }
		public void StopAllCoroutines() { foreach (var co in routines.ToArray()) co.Stop(); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
	}
}
