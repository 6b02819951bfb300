/*
 * An animator field object that can stick to one actor's body at a time and dies along with the
 * unit it sits on. AttachToUnitBody parents it to the actor and subscribes to the unit's death
 * callback. OnDeadForce unsubscribes and kills the seed. Setup drops any link left over from an
 * earlier use.
 */
using DataTable;
using StaticFunction;
using UnityEngine;

namespace FieldObject
{
    public class FireSeed : AnimatorObject
    {
        #region FIELDS

        private Actor _lastAttached;

        #endregion FIELDS

        #region METHODS

        protected override bool IsApplyBuff()
        {
            return false;
        }

        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            Unit prevUnit = _lastAttached as Unit;
            if (null != prevUnit)
            {
                // Unsubscribing before clearing keeps a reused seed from being killed by the death
                // of a unit it was attached to earlier.
                prevUnit._onDeadCallback -= OnDeadForce;
            }
            _lastAttached = null;
        }

        public bool AttachToUnitBody(Actor actor, eBuffPositionType type)
        {
            if (null != _lastAttached)
            {
                return false;
            }

            _lastAttached = actor;           
            actor.AttachTo(gameObject, type);

            // The collider becomes a trigger and the body kinematic, so the seed follows the actor
            // instead of being moved by physics.
            GetComponent<CircleCollider2D>().isTrigger = true;
            _rigidbody.isKinematic = true;

            Unit unit = actor as Unit;
            if(null != unit)
            {
                unit._onDeadCallback += OnDeadForce;
            }

            return true;
        }

        private void OnDeadForce(Unit unit)
        {
            if (null != unit)
            {
                unit._onDeadCallback -= OnDeadForce;
            }
            // Setting the flag skips the Activate animation that AnimatorObject.PreDeadProc would
            // otherwise play before death.
            _CanDeadFlag = true;
            Dead();
        }
        #endregion METHODS
    }
}
