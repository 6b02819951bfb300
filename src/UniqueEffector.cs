/*
 * Plays, tracks and controls the visual effects of one actor. Events come from AniEventManager and
 * plain effects from EffectManager, and each runs under the actor's effects node or its effect
 * pivot. Events, and effects played through PlayEffectWithManage, are attached to the unit's
 * current state and kept in a list until they report removal. Only those listed effects are
 * reached by lookup, stop-by-name, pause and resume. Init must run first, because every path reads
 * the owner it stores.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using UnityEngine;

public class UniqueEffector
{
    #region FIELDS

    private Actor                  _owner;
    private Transform              _effectTransform;
    private List<EffectBase>       _activatedEffects = new List<EffectBase>();
    public  DamageEffectControl    _activatedEffectControl;

    #endregion FIELDS


    #region METHODS

    public void Init(Actor owner)
    {
        _owner           = owner;
        // Effects go under the graphic/effects child when it exists, and otherwise directly under
        // the actor.
        _effectTransform = _owner._Transform.Find("graphic/effects");

        if (null == _effectTransform)
        {
            _effectTransform = _owner._Transform;
        }
    }

    public GameObject PlayEvent(string effectName, AttackOperation attackOP = null, float delay = 0.0f, float timeScale = 1.0f)
    {
        var effect = SingletonScene<AniEventManager>.Instance.GetAniEvent(effectName);
        if (null == effect)
        {
            return null;
        }

        var control = effect.GetComponent<ActionEventControl>();
        AddEffectToState(control);
        _activatedEffects.Add(control);

        // The callback takes the effect off the tracked list when it ends.
        control.SetRemoveCallback(Remove);
        control.RunEvent(_owner, attackOP, delay, timeScale, GetParent(control._usePivot));

        // Holds only the damage control of the most recently played event.
        _activatedEffectControl = control._DamageEffectControl;

        return control.gameObject;
    }

    private Transform GetParent(bool usePivot)
    {
        return false == usePivot ? _effectTransform : _owner.GetEffectPivot();
    }

    public EffectBase PlayEffect(string effectName, float delay = 0.0f, float timeScale = 1.0f)
    {
        // Plays with a no-op callback, so the effect is neither tracked nor attached to the state.
        return PlayEffect((effect) => { }, effectName, delay, timeScale);
    }

    public EffectBase PlayEffectWithManage(string effectName, float delay = 0.0f, float timeScale = 1.0f)
    {
        var effect = PlayEffect(AddEffectToState, effectName, delay, timeScale);

        if (null != effect)
        {
            var animationEvent = effect.GetComponent<EffectBase>();
            animationEvent.SetRemoveCallback(Remove);

            _activatedEffects.Add(animationEvent);
        }

        return effect;
    }

    private void Remove(EffectBase effect)
    {
        _activatedEffects.Remove(effect);
    }

    private EffectBase PlayEffect(Action<EffectBase> func, string effectName, float delay, float timeScale)
    {
        if (string.IsNullOrEmpty(effectName))
        {
            return null;
        }

        EffectBase effect = FindEffect(effectName);
        if (null == effect)
        {
            return null;
        }

        effect.RunEffect(_owner, delay, timeScale, GetParent(effect._usePivot));
        func(effect);

        return effect;
    }

    private EffectBase FindEffect(string effectName)
    {
        GameObject go = SingletonScene<EffectManager>.Instance.GetEffect(effectName);
        if (null == go)
        {
            return null;
        }

        return go.GetComponent<EffectBase>();
    }

    private void AddEffectToState(EffectBase effect)
    {
        var unit = _owner as Unit;
        // Owners that are not units, and units with no current state, get nothing attached.
        if (null == unit || unit.GetCurrentState() == null)
            return;       
        unit.GetCurrentState().AddStateEffect(effect);
    }

    public static string MakeEventName(string name)
    {
        // Example: slash becomes slash_evt, while null or empty gives an empty string.
        return (string.IsNullOrEmpty(name)) ? string.Empty : string.Format("{0}_evt", name);
    }

    public void StopLoopingEffect(string effectName)
    {
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }

        EffectBase foundEffect = FindActiveEffect(effectName);
        if (foundEffect != null)
        {
            StopEffect(foundEffect);
        }
    }

    public EffectBase FindActiveEffect(string name)
    {
        // Matches on the effect object's name and returns the first tracked match, or null.
        return _activatedEffects.Find((e) => { return e.name == name; });
    }

    public void StopEffect(string name)
    {
        StopEffect(FindActiveEffect(name));
    }

    public void StopEffect(EffectBase effect)
    {
        if (null == effect)
        {
            return;
        }

        effect.StopEffect();
    }

    public void StopEffect(GameObject go)
    {
        StopEffect(go.Get<EffectBase>());
    }

    public void StopAllEffect()
    {
        ForeachActivatedEffects((e) => { e.StopEffect(); });
    }

    public void PauseAll()
    {
        ForeachActivatedEffects((e) => { e.Pause(); });
    }

    public void ResumeAll()
    {
        ForeachActivatedEffects((e) => { e.Resume(); });
    }

    public void ForeachActivatedEffects(Action<EffectBase> func)
    {
        for (var i = 0; i < _activatedEffects.Count; i++)
        {
            func(_activatedEffects[i]);
        }
    }

    #endregion METHODS
}
