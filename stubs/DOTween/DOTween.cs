// Stand-in for DOTween (DG.Tweening): DOTween.To tweens a float over frames of the frame loop, driven by a hidden behaviour.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	public delegate void TweenCallback();

	public enum Ease { Linear, OutQuint }

	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			Tweener t = new Tweener { _getter = getter, _setter = setter, _end = endValue, _duration = duration };
			DOTweenHost.Add(t);
			return t;
		}
	}

	public class Tweener
	{
		internal DOGetter<float> _getter;
		internal DOSetter<float> _setter;
		internal float _start, _end, _duration, _elapsed;
		bool _started, _independentUpdate;
		Ease _ease;
		TweenCallback _onComplete;

		public Tweener SetEase(Ease ease) { _ease = ease; return this; }
		// true: runs on unscaled time, so it goes on while Time.timeScale is 0.
		public Tweener SetUpdate(bool isIndependentUpdate) { _independentUpdate = isIndependentUpdate; return this; }
		public Tweener OnComplete(TweenCallback action) { _onComplete = action; return this; }

		// One frame: reads the start value on the first one; true once complete.
		internal bool Step()
		{
			if (!_started) { _started = true; _start = _getter(); }
			_elapsed += _independentUpdate ? FrameLoop.DeltaTime : Time.deltaTime;
			float f = _duration > 0f ? Mathf.Clamp01(_elapsed / _duration) : 1f;
			if (_ease == Ease.OutQuint) f = 1f - (float)System.Math.Pow(1f - f, 5);
			_setter(_start + (_end - _start) * f);
			if (_elapsed < _duration) return false;
			if (_onComplete != null) _onComplete();
			return true;
		}
	}

	class DOTweenHost : MonoBehaviour
	{
		static DOTweenHost _host;
		readonly List<Tweener> _tweens = new List<Tweener>();

		internal static void Add(Tweener t)
		{
			if (!_host)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				_host = go.AddComponent<DOTweenHost>();
			}
			_host._tweens.Add(t);
		}

		void Update()
		{
			foreach (Tweener t in _tweens.ToArray())
				if (t.Step()) _tweens.Remove(t);
		}
	}
}
