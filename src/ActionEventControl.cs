/*
 * Connects an effect's animation to its owning actor. Most handlers below take the int or string
 * argument an animation event can pass, forward it to the stored IEffectEvent owner, and do
 * nothing when no owner is set. RunEvent stores the attack operation, then starts the base effect
 * sequence. That sequence's Setup override initialises every TriggerSource with the owner and sets
 * the event owner again. Its Run override passes the trigger sources to the attack operation
 * before the effect activates. Init clears the operation, so Run skips trigger setup unless
 * RunEvent supplies a new one.
 */
using UnityEngine;

public class ActionEventControl : AnimatorEffect
{
    private IEffectEvent    _eventOwner = null;
    private TriggerSource[] _triggerSource;
    private AttackOperation _attackOP = null;
    public DamageEffectControl _DamageEffectControl { get; private set; }

    public override void Init(Actor owner, Transform repository)
    {
        base.Init(owner, repository);

        // Cleared so an operation from an earlier run is not applied again; the cast below leaves
        // the event owner null when owner does not implement IEffectEvent.
        _attackOP = null;
        SetEventOwner(owner as IEffectEvent);
    }

    public void RunEvent(Actor owner, AttackOperation attackOP, float delay, float speed, Transform parent)
    {
        // Must be stored before RunEffect, because Run reads it, either at once or after the
        // delay.
        _attackOP = attackOP;
        RunEffect(owner, delay, speed, parent);
    }

    protected override void SetComponent()
    {
        base.SetComponent();
        
        // The true argument includes inactive children, which matters because Init deactivates the
        // whole effect.
        _triggerSource = _Transform.GetComponentsInChildren<TriggerSource>(true);
        _DamageEffectControl = GetComponent<DamageEffectControl>();
    }

    protected override void Run()
    {
        if (_attackOP != null)
            _attackOP.SetupTriggerSource(ref _triggerSource, false, false);

        base.Run();
    }

    protected override void Setup(Actor owner, Transform parent)
    {
        base.Setup(owner, parent);
        SetupDamageSource(owner);
        SetEventOwner(owner as IEffectEvent);
    }

    protected override void SetupResourceDirection()
    {
        // Replaces the base 180-degree turn and is reached only when _useScaleFlip is false, so
        // such effects keep unit scale with no mirroring.
        _LocalScale = Vector3.one;
    }
    
    void SetupDamageSource(Actor owner)
    {
        if (null == owner) return;
        if (_triggerSource == null) return;
        
        for (int i = 0; i < _triggerSource.Length; i++)
        {
            _triggerSource[i].Init(owner);
        }
    }

    public void SetEventOwner(IEffectEvent eventOwner)
    {
        _eventOwner = eventOwner;
    }

    void OnPushStart(int index)
    {
        var eventOwner = GetEventOwner(); 
        if (null != eventOwner)
            eventOwner.OnPushStart(index);
    }

    void OnMoveStart(int index)
    {
        var eventOwner = GetEventOwner();
        if( null != eventOwner )
            eventOwner.OnMoveStart(index);
    }
    
    void OnStop()
    {
        var eventOwner = GetEventOwner();
        if (null != eventOwner)
            eventOwner.OnStop();
    }

    void OnJumpHolding(int isHold)
    {
        var eventOwner = GetEventOwner ();
        if (null != eventOwner)
            eventOwner.OnJumpHolding(isHold == 1);
    }

    void OnCameraZoom(int index)
    {
        var eventOwner = GetEventOwner ();
        if (null != eventOwner)
            eventOwner.OnCameraZoom( index );
    }
    
    void OnCameraShake(int index)
    {
        var eventOwner = GetEventOwner ();
        if (null != eventOwner)
            eventOwner.OnCameraShake(index);
    }

    void OnLastAttack()
    {
        var eventOwner = GetEventOwner();
        if (null != eventOwner)
            eventOwner.OnLastAttack();
    }

    void OnShoot()
    {
        var eventOwner = GetEventOwner ();
        // Passes the operation from the latest RunEvent, or null after Init.
        if( null != eventOwner )
            eventOwner.OnShoot( _attackOP );
    }

    void OnCollideThrough(int on)
    {
        var eventOwner = GetEventOwner ();
        if (null != eventOwner)
        {
            // Maps 1 to state value 2 and every other value to 1, e.g. on = 0 gives 1.
            eUnitCollideThroughState state = (eUnitCollideThroughState)((on == 1) ? 2 : 1);

            eventOwner.SetupColliderLayer(state);
        }
    }

    void OnFlip()
    {
        var eventOwner = GetEventOwner();
        if (null != eventOwner)
            eventOwner.OnFlip();
    }
    
    void OnFootStep()
    {
        // The foot-dust optimisation flag gates both the dust effect and the move sound.
        if( !SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag( eOptimizationFlagType.Comm_FootDustEffect ) )
            return;

        // The dust plays through the event owner's effector, while the sound goes to _owner and
        // only when that is a Unit.
        OnEffectPlay("foot_dust_Step");
        (_owner as Unit)?.PlaySoundMove();
    }
    
    void OnEffectPlay(string resName)
    {
        var eventOwner = GetEventOwner();
        if (null != eventOwner)
            eventOwner._Effector.PlayEffect(resName);
    }
    
    /// <summary>
    /// Unlike the other handlers, this casts the stored event owner to Unit, so nothing plays when
    /// it is not one.
    /// </summary>
    void OnPlaySound(int index)
    {
        (_eventOwner as Unit)?.PlaySound(index);
    }
    
    void OnEventStop()
    {
        StopEffect();
    }

    //////////////////////////////////////////////////////////////////////////
    //  OnEvent Helper Function.
    //////////////////////////////////////////////////////////////////////////

    void _________EndOfOnEventList_________() { }


    IEffectEvent GetEventOwner() { return _eventOwner; }
}
