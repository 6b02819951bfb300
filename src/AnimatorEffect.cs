/*
 * Drives an effect through an Animator. Play and Stop switch the root animator to the Play or Idle
 * state at the effect speed. Pause and Resume change only the animator speed, so _speed stays the
 * value to resume at. Every speed change goes to the root animator and to each child animator that
 * AnimatorWrapper.CheckCanPlay accepts.
 */
using UnityEngine;

public class AnimatorEffect : EffectBase
{
    private Animator _animator;
    private Animator[] _childAnimators;
    public bool _LeftSideEffect;
    
    protected override void Awake()
    {
        base.Awake();

        // Mirrors x and stores the result as the default scale, so each StopEffect restores the
        // mirrored scale; e.g. (1, 1, 1) becomes (-1, 1, 1).
        if (true == _LeftSideEffect)
        {
            _defaultScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
            transform.localScale = _defaultScale;
        }
    }

    protected override void SetComponent()
    {
        base.SetComponent();

        _animator = GetComponent<Animator>();
        _childAnimators = GetComponentsInChildren<Animator>(true);

        if (null != _animator)
        {
            _animator.Rebind();
        }

        foreach (Animator ani in _childAnimators)
        {
            ani.Rebind();
        }
    }

    void OnEffectStop()
    {
        StopEffect();
    }

    //////////////////////////////////////////////////////////////////////////
    //  OnEvent Helper Function.
    //////////////////////////////////////////////////////////////////////////
    void ______EndOfOnEffectEventList______() { }

    protected override void Play()
    {
        base.Play();
        Play(eAnimatorState.Play.ToString(), _speed);
    }

    protected override void Stop()
    {
        base.Stop();
        Play(eAnimatorState.Idle.ToString(), _speed);
    }

    void Play(string stateName, float speed)
    {
        if (CheckCanPlay(_animator) == false) return;

        _animator.Play(stateName);
        SetSpeed(speed);
    }

    public override void Pause()
    {
        SetSpeed(0.0f);
    }

    public override void Resume()
    {
        SetSpeed(_speed);
    }

    void SetSpeed(float speed)
    {
        // When the root animator cannot play, the child animators are left unchanged too.
        if (CheckCanPlay(_animator) == false) return;
        _animator.speed = speed;

        foreach (Animator ani in _childAnimators)
        {
            if (CheckCanPlay(ani) == false) continue;
            ani.speed = speed;
        }
    }

    bool CheckCanPlay(Animator animator)
    {
        return AnimatorWrapper.CheckCanPlay(animator);
    }

}
