/*
 * Applies one attack operation to actors whose colliders enter its trigger. Each entity ID is hit
 * at most once unless AmIStayTrigger reports true, and hits stop once the skill's target count is
 * reached. SetupAttackOperation must run first: until then the operation is null and every hit is
 * refused.
 */
using UnityEngine;
using ExtensionMethods;

public class DamageSource : TriggerSource
{
    private AttackOperation _attackOP;
    private int _targetCount;
    
   	public override void SetupAttackOperation(AttackOperation attackOP)
    {
        InitColliderTriggers ();
        
        _collidedUnits.Clear ();
        _attackOP   = attackOP;
        _targetCount = GetTargetMaxCount( attackOP );
    }

    int GetTargetMaxCount( AttackOperation attackOP )
    {
        // No skill data means no cap, which is marked by int.MaxValue.
        return null != attackOP._SkillData ? _attackOP._SkillData._Target_Monster_Cnt : int.MaxValue;
    }
 
    public override AttackOperation GetAttackOperation()
    {
        return _attackOP;
    }
	
	public void OnTriggerExit2D(Collider2D other) 
    {
        if ( null == _owner )
            return;

        var bridge = other.GetComponent<DamageCollisionBridge>();
        if (null != bridge)
        {
            _owner.OnExitUnderAttack(_attackOP, bridge.GetActor(), GetHitBox(other));
        }
    }

    protected override bool TriggerEventProc( DamageCollisionBridge bridge, Vector3 collidePos, Actor.eHitboxType hitboxType )
    {
        if (IsTargetCountOver())
            return false;
        
        var target = bridge.GetActor();
        
        if(false == AmIStayTrigger() &&  IsContainsInCollide(target._EntityID))
            return false;

        // The hit position and hitbox type are written onto the shared operation before OnAttack
        // reads it.
        _attackOP._ColliedWolrdPosition = collidePos;
        _attackOP._hitBoxType = hitboxType;
        var collided = _owner.OnAttack(_attackOP, target, true, hitboxType);
           
        // Only hits the owner accepts count toward the cap; e.g. with a cap of 2, after two
        // accepted targets every further entry returns false.
        if(collided) 
            AddColEntity(target);

        return collided;
    }

    bool IsTargetCountOver()
    {
        if ( null == _attackOP )
            return true;
        
        if (_targetCount == int.MaxValue)
            return false;
        
        return _collidedUnits.Count >= _targetCount;
    }

    void AddColEntity(Actor actor)
    {
        if (IsContainsInCollide(actor._EntityID))
            return;

        _collidedUnits.Add(actor._EntityID);
    }

    bool IsContainsInCollide(int num)
    {
        return _collidedUnits.Contains(num);
    }

    void OnDisable()
    {
        // Cleared so that a reused source starts with no remembered targets.
        _collidedUnits.Clear ();

        if ( null != _owner )
        {
            _owner.OnDisableAttackCollider ();
        }
    }
}
