/*
 * Makes every box and circle collider on its object an enabled trigger on Awake, and forwards
 * trigger entries to one subscriber set by Init. On each entry it looks for a
 * DamageCollisionBridge on the other collider and lets subclasses veto the event through
 * TriggerEventProc. That call receives a midpoint position and a hitbox kind taken from the
 * parent's name. The event then fires with the bridged actor, or with null when the collider has
 * no bridge. The stay flag and the attack operation hooks are there for subclasses to use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TriggerSource : MonoBehaviour
{
    public delegate void CollideEventDelegate(TriggerSource collideSource, Collider2D sideCollider, Actor actor);

    /// <summary>
    /// Init assigns this event instead of adding to it, so any handler added earlier with += is
    /// replaced.
    /// </summary>
    public event CollideEventDelegate _event;

    protected BoxCollider2D[] _boxColliders;
    protected CircleCollider2D[] _circleColliders;
    protected Actor _owner;
    
    protected bool _useStayTrigger;

    protected List<int> _collidedUnits = new List<int>();

    void Awake()
    {
        _boxColliders = GetComponents<BoxCollider2D>();
        _circleColliders = GetComponents<CircleCollider2D>();
        InitColliderTriggers();
        // Enables both the box colliders and the circle colliders.
        SetActiveBoxCollider(true);
    }

    protected void InitColliderTriggers()
    {
        BoxCollidersLoop(box => box.isTrigger = true);
        CircleCollidersLoop(circle => circle.isTrigger = true);
    }

    void SetActiveBoxCollider(bool enable)
    {
        SetActiveAttackCollider(enable);
        CircleCollidersLoop(circle => circle.enabled = enable);
    }

    /// <summary>
    /// Only box colliders toggle here, and circle colliders keep their current state.
    /// </summary>
    public void SetActiveAttackCollider(bool enable)
    {
        BoxCollidersLoop(box => box.enabled = enable);
    }

    private void BoxCollidersLoop(Action<BoxCollider2D> func)
    {
        if (null == _boxColliders) return;
        for ( int i = 0 ; i < _boxColliders.Length ; ++i ) func(_boxColliders[i]);
    }
    
    private void CircleCollidersLoop(Action<CircleCollider2D> func)
    {
        if (null == _circleColliders) return;
        for ( int i = 0 ; i < _circleColliders.Length ; ++i ) func(_circleColliders[i]);
    }

    public void Init(Actor owner, CollideEventDelegate evt = null)
    {
        _owner = owner;
        _event = evt;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        bool triggerValid = true;

        Actor collideActor = null;
        var damageBridge = other.GetComponent<DamageCollisionBridge>();
        if ( null != damageBridge )
        {
            collideActor = damageBridge.GetActor();
            // Approximates the contact point as the midpoint of both transforms, so x positions of
            // 0 and 4 give 2.
            var collidePos = Vector3.Lerp(other.transform.position, transform.position, .5f);
            // The base class always returns true, and a subclass that returns false stops the
            // event.
            triggerValid = TriggerEventProc(damageBridge, collidePos, GetHitBox(other));
        }

        if (triggerValid)
        {
            OnColliderEvent(other, collideActor);
        }
    }

    protected Actor.eHitboxType GetHitBox(Collider2D col)
    {
        // Requires the other collider to have a parent transform. The parent's name is matched by
        // substring against each hitbox name in enum order from body up to none, so the first name
        // it contains wins.
        string objName = col.transform.parent.name;
        for (Actor.eHitboxType hitboxType = Actor.eHitboxType.body; hitboxType < Actor.eHitboxType.none; ++hitboxType)
        {
            if (objName.Contains(Actor._hitBoxTypeName[(int) hitboxType]))
            {
                return hitboxType;
            }
        }

        return Actor.eHitboxType.none;
    }

    protected virtual bool TriggerEventProc(DamageCollisionBridge bridge, Vector3 collidePos, Actor.eHitboxType hitboxType)
    {
        return true;
    }

    private void OnColliderEvent(Collider2D other, Actor actor)
    {
        // With no subscriber, trigger entries are dropped without any effect.
        if (null == _event) return;
        _event(this, other, actor);
    }

    public virtual void SetupAttackOperation(AttackOperation attackOP)
    {
    }
    
    public virtual AttackOperation GetAttackOperation()
    {
        return null;
    }
    
    protected bool AmIStayTrigger()
    {
        return _useStayTrigger;
    }

    public void SetStayTrigger(bool stay)
    {
        _useStayTrigger = stay;
    }
}
