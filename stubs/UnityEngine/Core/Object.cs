// Stand-in for Unity's engine object model (Object, Component, Behaviour); Unity is not on this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		static int _nextId;
		internal int _id = NewId();
		internal static int NewId() => Interlocked.Increment(ref _nextId);
		internal Object CloneShell() { Object o = (Object)MemberwiseClone(); o._id = NewId(); o._destroyQueued = false; return o; }
		internal bool _destroyed;
		internal bool _destroyQueued;
		string _name = "";

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => _name;
		internal virtual void SetName(string v) => _name = v ?? "";

		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
		public override int GetHashCode() => _id;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o._destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original) => Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original);

		static Object Clone(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// The copy is a shallow memberwise copy, so arrays and other reference fields stay
				// shared with the original, where Unity copies the serialized fields of a
				// ScriptableObject or other asset into new ones.
				Object copy = original.CloneShell();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject go = GameObject.CloneTree(src);
			if (original is GameObject) return go;
			int index = src._components.IndexOf((Component)original);
			return go._components[index];
		}

		public static void Destroy(Object obj)
		{
			if (!obj || obj._destroyQueued) return;
			obj._destroyQueued = true;
			FrameLoop.QueueDestroy(obj);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() => _destroyed = true;

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject._dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject._all.ToArray())
			{
				if (!go || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go._components)
					if (c && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[ThreadStatic] internal static GameObject _pendingOwner;
		internal GameObject _gameObject;

		public Component() { _gameObject = _pendingOwner; _pendingOwner = null; }

		public GameObject gameObject => _gameObject;
		public Transform transform => _gameObject?.transform;
		public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }
		internal override string GetName() => _gameObject != null ? _gameObject.name : base.GetName();
		internal override void SetName(string v) { if (_gameObject != null) _gameObject.name = v; else base.SetName(v); }

		public bool CompareTag(string t) => _gameObject.CompareTag(t);
		public T GetComponent<T>() => _gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => _gameObject.GetComponentInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();
		public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => _gameObject.GetComponentsInChildren<T>(includeInactive);
		public void GetComponentsInChildren<T>(bool includeInactive, System.Collections.Generic.List<T> result) => result.AddRange(_gameObject.GetComponentsInChildren<T>(includeInactive));
		public Component[] GetComponentsInChildren(Type t, bool includeInactive) => _gameObject.GetComponentsInChildren(t, includeInactive);
		public void SendMessage(string m, object v) => _gameObject.SendMessage(m, v);

		internal override void DestroyNow()
		{
			if (_destroyed) return;
			if (this is Transform) { Debug.LogError("Can't destroy Transform component of '" + name + "'."); return; }
			OnRemove();
			_gameObject?._components.Remove(this);
			_destroyed = true;
		}
		internal virtual void OnRemove() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; OnEnabledChanged(); }
		}
		public bool isActiveAndEnabled => _enabled && _gameObject != null && _gameObject.activeInHierarchy;
		internal virtual void OnEnabledChanged() { }
	}
}
