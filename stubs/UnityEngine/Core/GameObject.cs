// Stand-in for Unity's GameObject and MonoBehaviour (Unity is not on this machine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> _all = new List<GameObject>();
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true, _dontDestroy, _isAsset, _placeholder;
		internal int _scene;
		readonly Transform _transform;
		string _tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_scene = SceneManager._active;
			_transform = (Transform)AddComponent(typeof(Transform));
			_all.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any int is kept here; Unity accepts only layers 0 to 31 and reports an error for any
		/// other value.
		/// </summary>
		public int layer { get; set; }
		public string tag { get => _tag; set => _tag = value ?? "Untagged"; }
		/// <summary>
		/// Compares the strings only, so an undefined tag just gives false here, where Unity
		/// reports that the tag is not defined.
		/// </summary>
		public bool CompareTag(string t) => _tag == t;
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && !_isAsset && (_transform._parent == null || _transform._parent._gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) PropagateActive(!was);
		}

		internal void PropagateActive(bool now)
		{
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour mb && c._gameObject == this)
				{
					if (now != activeInHierarchy) return;
					if (now) mb.Activate(); else mb.Deactivate();
				}
			foreach (Transform child in _transform._children.ToArray())
				if (child._gameObject._activeSelf && child._parent == _transform) child._gameObject.PropagateActive(now);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => AddComponent(type, false);
		internal Component AddComponent(Type type, bool blank)
		{
			// No check is made for DisallowMultipleComponent or for a second Transform, so a
			// duplicate is simply added; Unity refuses both and gives null.
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
			Component._pendingOwner = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { Component._pendingOwner = null; }
			c._gameObject = this;
			_components.Add(c);
			Action<Component> content = null;
			bool given = _placeholder && PrefabContent.TryGetValue(type, out content);
			if (blank || given) Blank(c);
			if (given) content(c);
			if (c is MonoBehaviour mb)
			{
				FrameLoop._behaviours.Add(mb);
				if (activeInHierarchy) mb.Activate();
			}
			return c;
		}

		/// <summary>What a prefab that isn't written holds beyond blank references and no placeholder can guess (a list of
		/// parts, say), by component type: the Player gives it, and it is added with the component on a placeholder, whose
		/// references are blank as a placeholder prefab's are.</summary>
		public static readonly Dictionary<Type, Action<Component>> PrefabContent = new Dictionary<Type, Action<Component>>();

		IEnumerable<Component> Live => _components.Where(c => c);
		public T GetComponent<T>() { foreach (Component c in _components) if (c is T t && c) return t; return (T)(object)Placeholder(typeof(T)); }
		public Component GetComponent(Type type) => Live.FirstOrDefault(type.IsInstanceOfType) ?? Placeholder(type);
		// A placeholder prefab (Resources.Load of a prefab that isn't shipped, a bundle's asset) and its clones stand in for
		// the missing prefab's components: the first request for one adds it, with blank references (see Blank).
		Component Placeholder(Type type) => _placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? AddComponent(type, true) : null;

		// What Unity's loader gives a game component whose prefab isn't written: its serialized references hold blank
		// placeholder objects (the game's own behaviours among them filled in turn, at any depth), or the component of that
		// type which the owner's object or a parent already holds; its serialized lists and arrays are empty; other values
		// and the [HideInInspector] fields, which no prefab sets, stay as the code leaves them.
		static void Blank(Component owner)
		{
			for (Type t = owner.GetType(); t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(HideInInspector)) || f.GetValue(owner) != null) continue;
					if (ft.IsArray) f.SetValue(owner, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(owner, Activator.CreateInstance(ft));
					else if (ft != typeof(Transform) && Held(owner, ft) is Component held) f.SetValue(owner, held);
					else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))
					{
						GameObject child = new GameObject(f.Name) { _placeholder = true };
						child._transform.SetParent(owner.transform, false);
						f.SetValue(owner, ft == typeof(GameObject) ? child : ft == typeof(Transform) ? child._transform : (object)child.AddComponent(ft, true));
					}
				}
		}
		static Component Held(Component owner, Type type)
		{
			for (Transform t = owner.transform; t != null; t = t._parent)
				foreach (Component c in t._gameObject.Live)
					if (c != owner && c.GetType() == type) return c;
			return null;
		}
		public Component GetComponent(string type) => Live.FirstOrDefault(c => c.GetType().Name == type);
		public T[] GetComponents<T>() => Live.OfType<T>().ToArray();

		IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in _transform._children.ToArray())
				foreach (GameObject g in child._gameObject.Tree(includeInactive)) yield return g;
		}
		IEnumerable<GameObject> Up()
		{
			for (Transform t = _transform; t != null; t = t._parent)
				if (t._gameObject.activeInHierarchy) yield return t._gameObject;
		}
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T found = Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
			// On a placeholder, a component that the tree doesn't hold is added, as GetComponent<T> does.
			return found != null || !_placeholder || GetComponentsInChildren<T>(true).Length > 0 ? found : (T)(object)Placeholder(typeof(T));
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
		public Component[] GetComponentsInChildren(Type t, bool includeInactive) => Tree(includeInactive).SelectMany(g => g.Live.Where(t.IsInstanceOfType)).ToArray();
		public T GetComponentInParent<T>() => Up().SelectMany(g => g.GetComponents<T>()).FirstOrDefault();

		public void SendMessage(string m) => SendMessage(m, null);
		public void SendMessage(string m, object v)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in _components.ToArray())
					if (c is MonoBehaviour mb && c) received |= FrameLoop.Call(mb, m, v, true);
			if (!received) Debug.LogError("SendMessage " + m + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject r in _all.ToArray())
					if (r && r.activeInHierarchy && r._transform._parent == null && r.name == parts[0])
					{
						Transform t = r._transform.Find(parts[1]);
						if (t != null && t._gameObject.activeInHierarchy) return t._gameObject;
					}
				return null;
			}
			return _all.ToArray().FirstOrDefault(g => g && g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that is not defined simply matches nothing here and gives an empty array, whereas
		/// Unity throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => _all.ToArray().Where(g => g && g.activeInHierarchy && g._tag == tag).ToArray();

		// Deep copy of a hierarchy, as Instantiate does: references inside the copied tree point to the copies.
		internal static GameObject CloneTree(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyShells(src, map);
			foreach (KeyValuePair<Object, Object> kv in map.ToArray())
				if (kv.Value is Component c && !(c is Transform)) Remap(c, map);
			root.name = src.name + "(Clone)";
			root._activeSelf = src._activeSelf || src._isAsset;
			if (root.activeInHierarchy) root.PropagateActive(true);
			return root;
		}

		static GameObject CopyShells(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go._activeSelf = false;
			go.layer = src.layer;
			go._tag = src._tag;
			go._placeholder = src._placeholder;
			map[src] = go;
			Transform t = go._transform, st = src._transform;
			t._localPosition = st._localPosition; t._localRotation = st._localRotation; t._localScale = st._localScale;
			map[st] = t;
			foreach (Component c in src._components)
			{
				if (c is Transform || !c) continue;
				Component copy = (Component)c.CloneShell();
				copy._gameObject = go;
				go._components.Add(copy);
				if (copy is MonoBehaviour mb) { mb._awoken = mb._started = mb._onEnabled = false; FrameLoop._behaviours.Add(mb); }
				map[c] = copy;
			}
			foreach (Transform child in st._children)
			{
				GameObject cg = CopyShells(child._gameObject, map);
				cg._activeSelf = child._gameObject._activeSelf;
				cg._transform._parent = t;
				t._children.Add(cg._transform);
			}
			return go;
		}

		/// <summary>
		/// Only fields that hold an Object, an Object array or a generic list of Objects are
		/// remapped; references nested inside serializable class or struct fields keep pointing
		/// into the source tree, unlike Unity's Instantiate.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Object[] arr && arr.Any(x => x != null && map.ContainsKey(x)))
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < arr.Length; i++) if (arr[i] != null && map.TryGetValue(arr[i], out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && !(v is Array) && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object x in list) copy.Add(x is Object xo && map.TryGetValue(xo, out Object m) ? m : x);
						f.SetValue(c, copy);
					}
				}
		}

		internal override void DestroyNow()
		{
			if (_destroyed) return;
			if (activeInHierarchy) { _activeSelf = false; PropagateActive(false); }
			DestroyTree();
			if (_transform._parent != null) _transform._parent._children.Remove(_transform);
			_transform._parent = null;
		}

		void DestroyTree()
		{
			foreach (Transform child in _transform._children.ToArray()) child._gameObject.DestroyTree();
			foreach (Component c in _components.ToArray())
			{
				if (c is MonoBehaviour mb) mb.Dispose();
				c._destroyed = true;
			}
			_destroyed = true;
			_all.Remove(this);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started, _onEnabled;


		internal void Activate()
		{
			if (_destroyed) return;
			if (!_awoken) { _awoken = true; FrameLoop.Call(this, "Awake"); }
			if (enabled && !_onEnabled && !_destroyed && _gameObject.activeInHierarchy) { _onEnabled = true; FrameLoop.Call(this, "OnEnable"); }
		}
		internal void Deactivate()
		{
			if (_onEnabled) { _onEnabled = false; FrameLoop.Call(this, "OnDisable"); }
			StopAllCoroutines();
		}
		internal override void OnEnabledChanged()
		{
			if (!_awoken || _destroyed || !_gameObject.activeInHierarchy) return;
			if (enabled && !_onEnabled) { _onEnabled = true; FrameLoop.Call(this, "OnEnable"); }
			else if (!enabled && _onEnabled) { _onEnabled = false; FrameLoop.Call(this, "OnDisable"); }
		}
		internal override void OnRemove()
		{
			if (_onEnabled) { _onEnabled = false; FrameLoop.Call(this, "OnDisable"); }
			Dispose();
		}
		internal void Dispose()
		{
			if (_destroyed) return;
			StopAllCoroutines();
			CancelInvoke();
			if (_awoken) FrameLoop.Call(this, "OnDestroy");
			_destroyed = true;
			FrameLoop._behaviours.Remove(this);
		}


		public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FrameLoop.Find(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Coroutines.Start(this, e, methodName);
		}
		public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, c => c == routine);
		public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c._root == routine);
		public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c._method == methodName);
		public void StopAllCoroutines() => Coroutines.Stop(this, c => true);

		public void Invoke(string methodName, float time) => FrameLoop.AddInvoke(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => FrameLoop.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => FrameLoop._invokes.RemoveAll(i => i.Owner == this);
		public void CancelInvoke(string methodName) => FrameLoop._invokes.RemoveAll(i => i.Owner == this && i.Method == methodName);
		public bool IsInvoking(string methodName) => FrameLoop._invokes.Any(i => i.Owner == this && i.Method == methodName);
	}
}
