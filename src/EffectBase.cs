/*
 * Base lifecycle for pooled effects. Init parks the object, inactive, under its repository.
 * RunEffect records the speed and runs Setup to place, orient, scale and layer the effect for its
 * owner. It then calls Run at once or after the delay, and Run activates the object and calls the
 * virtual Play. StopEffect reverses this: subclass Stop, reparent and restore the default scale,
 * reattach non-follow parts, deactivate, then call the remove callback. A static camera pivot
 * function is shared by every effect, but LateUpdate reads it only for effects with
 * _followCameraX.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ExtensionMethods;

public class EffectBase : MonoObject
{
    public Actor            _owner;
    protected Vector3       _defaultScale;
    private BoneFollower    _boneFollower;
    /// <summary>
    /// Both delegates start as no-ops, so StopEffect and LateUpdate need no null checks.
    /// </summary>
    private System.Action<EffectBase> _removeCallback = e => { return; };
    private System.Action   _updateFloowCamera = () => { return; };

    public Transform        _repository { get; set; }
    public bool             _followUnit = true;
    public List<EffectNonFollow> _nonFollow = new List<EffectNonFollow>();
    public bool             _useScaleFlip = true;
    public bool             _liveWhenStateEnd;
    [SerializeField]
    private bool            _followCameraX;
    public bool             _usePivot;

    protected float         _speed = 1.0f;
    

    protected virtual void Play() { }
    protected virtual void Stop() { }
    static System.Func<Vector3>    _cameraPivotPosition = () => Vector3.zero;

    protected virtual void Awake()
    {
        // Captured before any run changes the scale; StopTrans restores it because SetupScaleFlip
        // multiplies into the current scale.
        _defaultScale = _Transform.localScale;
        SetComponent();
    }

    void LateUpdate()
    {
        _updateFloowCamera();
    }

    protected virtual void SetComponent()
    {
        _boneFollower = GetComponent<BoneFollower>();
    }

    public void Init()
    {
        Init(_owner, _repository);
    }

    public virtual void Init(Actor owner, Transform repository)
    {
        _owner = owner;
        _Transform.parent = repository;
        _repository = repository;
        gameObject.SetActive(false);
    }

    public void RunEffect(Actor owner, float delay, float speed, Transform parent)
    {
        _speed = speed;
        Setup(owner, parent);

        if (_followCameraX)
        {
            _updateFloowCamera = UpdateFollowCameraX;
        }

        if (delay > 0.0f)
        {
            // MonoBehaviour.Invoke calls Run by name after delay seconds; a zero or negative delay
            // runs it within this call.
            Invoke("Run", delay);
        }
        else
        {
            Run();
        }

    }

    void UpdateFollowCameraX()
    {
        _Position = new Vector3(_cameraPivotPosition().x, _Position.y, _Position.z);
    }

    protected virtual void Run()
    {
        gameObject.SetActive(true);
        Play();
    }

    protected virtual void Setup(Actor owner, Transform parent)
    {
        _owner = owner;
        SetupTrans(_followUnit, parent);
        SetupTransNonFollowEff();
        SetupScaleFlip();
        SetupBoneFollower(owner);
        // Both owner and parent are dereferenced during setup, so neither may be null here.
        gameObject.ChangeLayersRecursively(_owner.GetLayerAttack());
    }

    void SetupTrans(bool followUnit, Transform parent)
    {
        if (followUnit)
            _Transform.parent = parent;

        // Without following, the effect stays under its repository but starts at the parent's
        // position and rotation.
        _Position = parent.position;
        _Rotation = parent.rotation;
    }

    void SetupTransNonFollowEff()
    {
        foreach (EffectNonFollow eff in _nonFollow)
            eff.SetupNonFollow();
    }

    protected virtual void SetupResourceDirection()
    {
        SetDirectionAngle();
    }

    void SetupScaleFlip()
    {
        if (_useScaleFlip)
        {
            // e.g. scale (1, 1, 1) with direction -1 gives (-1, 1, 1); SetScale then multiplies in
            // the owner's scale, so an owner scale of (2, 2, 1) ends at (-2, 2, 1).
            SetDirection();
            SetScale();
        }
        else
        {
            SetupResourceDirection();
        }
    }

    void SetDirection()
    {
        if (false == _followUnit && false == _useScaleFlip)
            return;

        _LocalScale = new Vector3(_LocalScale.x * _owner.GetDirectionX(), _LocalScale.y, _LocalScale.z);
    }

    void SetDirectionAngle()
    {
        // Turns 180 degrees about Y whenever the owner's x direction differs from that of
        // Vector2.right.
        _LocalEulerAngles = (_owner.GetDirectionX() != Vector2.right.x) ?
            new Vector3(0, 180, 0) : Vector3.zero;
    }

    public void SetScale()
    {
        var particles = _Transform.GetComponentsInChildren<ParticleSystem>();
        if( particles != null)
        {
            foreach (var particle in particles)
            {
                var particleMain = particle.main;
                // Hierarchy scaling lets the particles follow the transform's scale.
                particleMain.scalingMode = ParticleSystemScalingMode.Hierarchy;
            }
        }
        _LocalScale = new Vector3(_LocalScale.x * _owner._LocalScale.x, _LocalScale.y * _owner._LocalScale.y, _LocalScale.z * _owner._LocalScale.z);
    }

    void SetupBoneFollower(Actor owner)
    {
        if (null == owner || null == owner._AniControl)
            return;

        if (null == _boneFollower)
            return;

        _boneFollower.skeletonRenderer = owner._AniControl._currentSkeletonAni;
    }

    public static void SetCameraPivotPosition(Func<Vector3> func)
    {
        _cameraPivotPosition = func;
    }

    public void SetRemoveCallback(System.Action<EffectBase> callback)
    {
        _removeCallback = callback;
    }

    public void StopEffect()
    {
        Stop();
        StopTrans();
        StopTransNonFollowEff();
        gameObject.SetActive(false);
        // Called last, after the object is inactive and reset.
        _removeCallback(this);
    }

    void StopTrans()
    {
        _Transform.parent = _repository;
        _Transform.localScale = _defaultScale;
    }

    void StopTransNonFollowEff()
    {
        foreach (EffectNonFollow eff in _nonFollow)
            eff.StopNonFollow();
    }

    public virtual void Pause() { }

    public virtual void Resume() { }

    protected void IsLastAttackEvent()
    {
        Unit unit = _owner as Unit;

        if(null == unit)
            return;

        unit.OnLastAttack();
    }
}
