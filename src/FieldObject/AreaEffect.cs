/*
 * A field object that hits each actor standing in its trigger area again every Effect_Interval
 * seconds. OnAttack and OnExitUnderAttack register and release actors in a per-actor ColInfo that
 * tracks hitbox types. OnCoUpdate advances each ColInfo timer, applies the stored attack operation
 * when the timer fires, and drops actors the hit no longer applies to. Leaving is delayed: when an
 * actor's last hitbox exits, its removal is reserved and carried out one interval later, unless a
 * hitbox has re-entered by then. Setup clears all tracked actors so that a pooled instance starts
 * empty.
 */
using System.Collections;
using System.Collections.Generic;
using DataForm;
using DataTable;
using UnityEngine;

namespace FieldObject
{
    public class AreaEffect : FieldObject.AnimatorObject
    {
        #region FIELDS

        /// <summary>
        /// One entry per actor inside the area; the value holds the actor's hit timer, which
        /// hitboxes still overlap, and whether removal is pending.
        /// </summary>
        Dictionary<Actor, ColInfo> _colInfos = new Dictionary<Actor, ColInfo>();
        /// <summary>
        /// Buffer reused on every update, because entries cannot be removed from _colInfos while it
        /// is being enumerated.
        /// </summary>
        private List<Actor> _removeColInfoActorList = new List<Actor>();
        #endregion FIELDS


        /// <summary>
        /// Seconds between repeated hits, copied from the data on each Setup; it is used both for
        /// new timers and for the delay before a reserved removal.
        /// </summary>
        private float _Tick { get; set; }

        #region METHODS

        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);

            _Tick = data.Effect_Interval;

            RemoveTargetAll();
            SetupAttackOperation();
        }

        private void SetupAttackOperation()
        {
            // Switches every trigger source to stay-trigger mode and takes its attack operation;
            // when there are several sources, the last one visited is kept. IgnoreLastAttack is
            // set on the operation that is kept.
            ForEachTriggerSources((t) =>
            {
                t.SetStayTrigger(true);
                _attackOP = t.GetAttackOperation();
                _attackOP._IgnoreLastAttack = true;
            });

        }

        protected override void OnCoUpdate(float delta)
        {
            _removeColInfoActorList.Clear();

            foreach (var pair in _colInfos)
            {
                var target  = pair.Key;
                var colInfo = pair.Value;

                // A new entry fires on its first update, then whenever more than _Tick seconds
                // have built up; see Timer.Update.
                if (pair.Value._timer.Update(delta))
                {
                    bool applied = ApplyAttack(_attackOP, target);

                    // A hit that lands re-checks the actor through AddTarget. With hitbox type
                    // none this only tests whether the actor is still alive, because SetRef
                    // ignores none.
                    if (true == applied)
                    {
                        AddTarget(target);
                    }
                    else
                    {
                        // A hit that fails, including one refused because removal is reserved,
                        // drops the actor from tracking at once.
                        _removeColInfoActorList.Add(pair.Key);
                    }
                }
            }

            foreach(var removeActor in _removeColInfoActorList)
            {
                _colInfos.Remove(removeActor);
            }
        }

        public override void OnDisableAttackCollider()
        {
            RemoveTargetAll();
        }

        public override bool OnExitUnderAttack(AttackOperation attackOP, Actor target, Actor.eHitboxType hitboxType)
        {
            // Clears the exiting hitbox and may reserve removal; true is returned whether or not
            // the actor was tracked.
            RemoveTarget(target, hitboxType);
            return true;
        }

        /// <summary>
        /// Rejects actors the owner may not target for this operation's team, and ghosts; any other
        /// actor is only registered. Damage is not dealt here: a registered actor is hit when its
        /// timer fires in OnCoUpdate, the first time on its first pass.
        /// </summary>
        public override bool OnAttack(AttackOperation attackOP, Actor target, bool applyBuff = true, Actor.eHitboxType hitboxType = Actor.eHitboxType.none)
        {
            if (false == _owner.IsTarget(target, attackOP._AttackApplyTeam, false, false))
            {
                return false;
            }

            if (target.IsCondition(eUnitCondition.Ghost))
            {
                return false;
            }

            return AddTarget(target, hitboxType);
        }

        private bool ApplyAttack(AttackOperation attackOP, Actor target, bool applyBuff = true, Actor.eHitboxType hitboxType = Actor.eHitboxType.none)
        {
            bool applied = false;

            ColInfo col;
            // An actor whose removal is reserved is not hit again while it waits out the removal
            // delay.
            if (true == _colInfos.TryGetValue(target, out col) && true == col._reservedRemove)
            {
                return false;
            }

            applied = base.OnAttack(attackOP, target, applyBuff, hitboxType);

            return applied;
        }

        private bool AddTarget(Actor target, Actor.eHitboxType hitboxType = Actor.eHitboxType.none)
        {
            if (false == IsAliveTarget(target))
            {
                return false;
            }

            // A tracked actor that re-enters only has its hitbox re-marked and keeps its timer, so
            // re-entering gives no extra immediate hit.
            if (true == _colInfos.ContainsKey(target))
            {
                var col = _colInfos[target];
                col.SetRef(hitboxType, true);
            }
            else
            {
                _colInfos.Add(target, new ColInfo(_Tick, hitboxType));
            }

            return true;
        }

        private void RemoveTarget(Actor target, Actor.eHitboxType hitboxType)
        {
            if (null == target)
            {
                return;
            }

            if (false == _colInfos.ContainsKey(target))
            {
                return;
            }

            var col = _colInfos[target];
            col.SetRef(hitboxType, false);

            // Passes only when no hitbox is left and no removal is already reserved, and then
            // reserves it; a second exit while reserved starts no second coroutine.
            if (true == col.CheckReserveRemove(true))
            {
                // Coroutines cannot be started on an inactive object, so removal happens right
                // away in that case.
                if (false == gameObject.activeInHierarchy)
                {
                    RemoveTargetForce(target);
                }
                else
                {
                    // Example: with _Tick 0.5, the actor is released 0.5 seconds after its last
                    // hitbox left.
                    StartCoroutine(IERemoveTargetForce(_Tick, target));
                }
            }
        }

        private IEnumerator IERemoveTargetForce(float time, Actor target)
        {
            yield return new WaitForSeconds(time);
            RemoveTargetForce(target);
        }

        private void RemoveTargetForce(Actor target)
        {
            if (false == _colInfos.ContainsKey(target))
            {
                return;
            }

            var col = _colInfos[target];
            // False here means some hitbox re-entered during the delay, so the entry is kept and
            // its reservation is lifted.
            if (true == col.CheckReserveRemove(false))
            {
                _colInfos.Remove(target);
            }
            else
            {
                col._reservedRemove = false;
            }
        }

        private void RemoveTargetAll()
        {
            _colInfos.Clear();

            StopCoroutine("IERemoveTarget");
        }

        #endregion METHODS

        /// <summary>
        /// Interval counter for one actor: the first Update always reports a hit, and later ones
        /// report a hit once elapsed time exceeds the tick. Example with tick 0.5 and 0.2-second
        /// frames: a hit on entry, then elapsed goes 0.2, 0.4, 0.6, so the third later frame hits
        /// and elapsed returns to 0, dropping the extra 0.1.
        /// </summary>
        private class Timer
        {
            #region FIELDS

            private float _tick;
            private float _elapsed;
            private bool  _didAttackAtEnter;

            #endregion FIELDS

            #region METHODS

            public Timer(float tick)
            {
                Init(tick);
            }

            private void Init(float tick)
            {
                _didAttackAtEnter = false;
                _tick = tick;
                Reset();
            }

            public void Reset()
            {
                _elapsed = 0.0f;
            }

            public bool Update(float dt)
            {
                if (false == _didAttackAtEnter)
                {
                    _didAttackAtEnter = true;
                    return true;
                }

                _elapsed += dt;

                // Elapsed must be strictly greater, so a time exactly equal to the tick does not
                // fire yet.
                if (_tick < _elapsed)
                {
                    Reset();
                    return true;
                }

                return false;
            }

            #endregion METHODS
        }

        /// <summary>
        /// Tracking state for one actor in the area, with one overlap flag per hitbox type. None is
        /// never stored, so an actor added only with none has no flags and counts as having no
        /// overlapping hitbox.
        /// </summary>
        private class ColInfo
        {
            #region FIELDS

            public Timer                                                            _timer;
            public bool                                                             _reservedRemove;
            private Dictionary<Actor.eHitboxType, bool>                             _refs = new Dictionary<Actor.eHitboxType, bool>(new EnumComparer.HitboxTypeComparer());

            #endregion FIELDS

            #region METHODS

            public ColInfo(float tick, Actor.eHitboxType hitboxType)
            {
                _timer = new Timer(tick);

                _refs.Clear();
                SetRef(hitboxType, true);

                _reservedRemove = false;
            }

            public void SetRef(Actor.eHitboxType hitboxType, bool flag)
            {
                if (hitboxType == Actor.eHitboxType.none)
                {
                    return;
                }

                if (_refs.ContainsKey(hitboxType))
                {
                    _refs[hitboxType] = flag;
                }
                else
                {
                    _refs.Add(hitboxType, flag);
                }
            }

            /// <summary>
            /// With true, it reserves removal when no flag is set and nothing is reserved yet, and
            /// returns whether it did. With false, it only reports whether no flag is set and
            /// leaves the reservation as it is.
            /// </summary>
            public bool CheckReserveRemove(bool checkReserveRemove)
            {
                if (true == checkReserveRemove && true == _reservedRemove)
                {
                    return false;
                }

                foreach (var pair in _refs)
                {
                    if (true == pair.Value)
                    {
                        return false;
                    }
                }

                if (true == checkReserveRemove)
                {
                    _reservedRemove = true;
                }

                return true;
            }

            #endregion METHODS
        }
    }
}
