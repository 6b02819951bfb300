// Stand-in for Unity's coroutines and yield instructions (Unity is not on this machine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _root;
		internal string _method;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal object _wait;
		internal float _until;
		internal bool _done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> _predicate;
		public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
		public override bool keepWaiting => !_predicate();
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> _predicate;
		public WaitWhile(Func<bool> predicate) { _predicate = predicate; }
		public override bool keepWaiting => _predicate();
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool _done;
		internal float _progress;
		public virtual bool isDone => _done;
		public virtual float progress => _done ? 1f : _progress;
		/// <summary>
		/// Setting this to false changes nothing here, where Unity holds a scene load at progress
		/// 0.9 until it is set back to true.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}

	internal static class Coroutines
	{
		internal enum Phase { Update, EndOfFrame }
		static readonly List<Coroutine> _running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return new Coroutine { _owner = owner, _done = true };
			}
			Coroutine c = new Coroutine { _owner = owner, _root = routine, _method = method };
			c._stack.Push(routine);
			_running.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in _running.ToArray())
				if (c._owner == (object)owner && match(c)) Finish(c);
		}

		static void Finish(Coroutine c) { c._done = true; c._stack.Clear(); _running.Remove(c); }

		internal static void Resume(Phase phase)
		{
			foreach (Coroutine c in _running.ToArray())
			{
				if (c._done) continue;
				if (!c._owner || !c._owner.gameObject.activeInHierarchy) { Finish(c); continue; }
				if (Ready(c, phase)) Advance(c);
			}
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			switch (c._wait)
			{
				case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
				case WaitForSeconds _: return phase == Phase.Update && Time.time >= c._until;
				case Coroutine other: return phase == Phase.Update && other._done;
				case AsyncOperation op: return phase == Phase.Update && op.isDone;
				case CustomYieldInstruction y: return phase == Phase.Update && !y.keepWaiting;
				default: return phase == Phase.Update;
			}
		}

		static void Advance(Coroutine c)
		{
			c._wait = null;
			while (c._stack.Count > 0 && !c._done)
			{
				IEnumerator top = c._stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e, c._owner); Finish(c); return; }
				if (c._done) return;
				if (!more) { c._stack.Pop(); continue; }
				object y = top.Current;
				if (y is CustomYieldInstruction cy) { c._wait = cy; return; }
				if (y is IEnumerator nested) { c._stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c._until = Time.time + w._seconds;
				c._wait = y;
				return;
			}
			Finish(c);
		}
	}
}
