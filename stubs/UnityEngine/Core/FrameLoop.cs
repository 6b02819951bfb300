// Stand-in for Unity's player loop (Unity is not on this machine): the frame loop that the Player and tests drive.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		internal static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		internal sealed class PendingInvoke { public MonoBehaviour Owner; public string Method; public float Time; public float Repeat; }
		internal static readonly List<PendingInvoke> _invokes = new List<PendingInvoke>();
		static readonly ConcurrentQueue<Action> _posted = new ConcurrentQueue<Action>();
		static readonly List<Object> _destroyQueue = new List<Object>();
		internal static readonly List<Action> _nextFrame = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Fixed at one thirtieth of a second unless set, so every frame advances time by the same
		/// step; Unity's deltaTime follows the real time each frame took.
		/// </summary>
		public static float DeltaTime { get; set; } = 1f / 30f;
		public static int FrameCount => Time.frameCount;

		public static void Post(Action a) => _posted.Enqueue(a);
		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step()
		{
			Time.Advance(DeltaTime);
			while (_posted.TryDequeue(out Action a)) Guard(a);
			Action[] next = _nextFrame.ToArray(); _nextFrame.Clear();
			foreach (Action a in next) Guard(a);
			StartPending();
			// FixedUpdate runs exactly once per Step here, with the frame's own step, whereas
			// Unity runs it zero or more times per frame on its own fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			RunInvokes();
			Coroutines.Resume(Coroutines.Phase.Update);
			StartPending();
			Each("LateUpdate");
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			Object[] dq = _destroyQueue.ToArray(); _destroyQueue.Clear();
			foreach (Object o in dq) Guard(() => o.DestroyNow());
		}

		/// <summary>
		/// Every method with the attribute runs in this one pass, whatever load type the attribute
		/// names; in Unity the load type picks when during startup each one runs.
		/// </summary>
		public static void RunRuntimeInitializeMethods(Assembly asm)
		{
			Type[] types;
			try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
			foreach (Type t in types)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && m.GetParameters().Length == 0)
						Guard(() => m.Invoke(null, null));
		}

		internal static void QueueDestroy(Object o) => _destroyQueue.Add(o);

		static void StartPending()
		{
			foreach (MonoBehaviour b in _behaviours.ToArray())
				if (!b._started && b._awoken && b && b.isActiveAndEnabled) { b._started = true; Call(b, "Start"); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in _behaviours.ToArray())
				if (b._started && b && b.isActiveAndEnabled) Call(b, message);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
			=> _invokes.Add(new PendingInvoke { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeat });

		static void RunInvokes()
		{
			foreach (PendingInvoke i in _invokes.ToArray())
			{
				if (i.Time > Time.time || !_invokes.Contains(i)) continue;
				if (!i.Owner) { _invokes.Remove(i); continue; }
				if (i.Repeat > 0f) i.Time += i.Repeat; else _invokes.Remove(i);
				Call(i.Owner, i.Method, null, false);
			}
		}

		// Unity's messages: instance methods of any visibility, found by name (inherited ones too).
		internal static MethodInfo Find(Type type, string name)
		{
			lock (_methods)
			{
				if (_methods.TryGetValue((type, name), out MethodInfo m)) return m;
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.ContainsGenericParameters)
						.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				return _methods[(type, name)] = m;
			}
		}

		internal static bool Call(MonoBehaviour b, string name) => Call(b, name, null, false);
		internal static bool Call(MonoBehaviour b, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
				if (r is IEnumerator e && b) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, b); }
			catch (ArgumentException e) { Debug.LogException(e, b); }
			return true;
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}
