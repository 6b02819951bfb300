/*
 * Keeps the running effects, updates each frame, and drops those that report ended after calling
 * their Exit. Only one effect per concrete type runs at a time.
 */
using System.Collections.Generic;
using System.Linq;

public class AnimationEffectControl
{
	List<AnimationEffect> _aniEffects = new List<AnimationEffect>();
	List<AnimationEffect> _delEffects = new List<AnimationEffect>();

	public AnimationEffectControl() { }

	public void Setup()
	{
		_aniEffects.Clear();
		_delEffects.Clear();
	}

	public void Update(float delta)
	{
		_aniEffects.ForEach(e =>
		{
			e.Update(delta);
			if (e.IsEnd()) {
				e.Exit();
				// Removal is deferred, because the list cannot change while ForEach walks it.
				_delEffects.Add(e);
			}
		});
		Remove(_delEffects);
	}

	private void Remove(List<AnimationEffect> list)
	{
		if (0 < list.Count) {
			list.ForEach(e => {
				_aniEffects.Remove(e);
			});
			list.Clear();
		}
	}

	public void Add(AnimationEffect effect)
	{
		// A running effect of the same type is ended first, so its end state is applied before the
		// new one starts.
		var removeEffect = _aniEffects.Find(e => e.GetName() == effect.GetName());
		if (null != removeEffect) {
			removeEffect.Exit();
			_aniEffects.Remove(removeEffect);
		}
		effect.Enter();
		_aniEffects.Add(effect);
	}

	public void StopAll()
	{
		_aniEffects.ForEach(e => {
			e.Exit();
			_delEffects.Add(e);
		});
		Remove(_delEffects);
	}
	
	public bool IsEndAll()
	{
		foreach( AnimationEffect effect in _aniEffects ) {
			if ( !effect.IsEnd() ) {
				return false;
			}
		}
		// True also when no effects are held.
		return true;
	}
}
