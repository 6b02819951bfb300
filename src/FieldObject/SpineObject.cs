/*
 * Adds Spine animation to a field object, with an AnimationControl fetched or added during Init
 * and ticked every coroutine update. Setup plays the setup clip and then queues a looping standing
 * clip. Collisions play collide_unit, damage plays hit and then returns to standing, and death
 * plays down_ing and only returns to the pool when that clip ends. An optional one-shot callback
 * per played clip is delivered through the Spine End event, and every play path funnels through
 * one PlayAnimation.
 */
using Spine;
using System.Collections.Generic;
using UnityEngine;

namespace FieldObject
{
    /// Object that can play animation
    [RequireComponent(typeof(AnimationControl))]
    public class SpineObject : Object
    {
        /// <summary>
        /// Assigned in Init, so it is null before Init and OnCoUpdate checks for that.
        /// </summary>
        AnimationControl _aniControl;
        /// <summary>
        /// Holds one pending callback only; each successful PlayAnimation overwrites it, even with
        /// null.
        /// </summary>
        System.Action _callback;
        /// <summary>
        /// Spine states whose End event is subscribed to EndDelegate; only End events from these
        /// states run the callback.
        /// </summary>
        List<Spine.AnimationState> _aniStateDic = new List<Spine.AnimationState>();


        #region AniControl
        public override AnimationControl _AniControl
        {
            get{ return _aniControl; }
        }
        /// animation state
        bool IsExsistAnimation(eFieldObjectAnimation ani) { return IsExsistAnimation(ani.ToString()); }
        bool IsExsistAnimation(string name) { return _AniControl.IsExistAnimation(name); }

        bool IsPlayingAnimation(eFieldObjectAnimation ani) { return IsPlayingAnimation(ani.ToString()); }
        protected bool IsPlayingAnimation(string name) { return _AniControl.IsPlaying(name); }

        protected void SetSortingLayer(string layerName) { _AniControl.SetSortingLayer(layerName); }
        protected void SetOrderLayer(int layer)     { _AniControl.SetOrderInLayer(layer); }
        #endregion AniControl


        #region initialize
        /// <summary>
        /// base.Init runs first, which deactivates the object, before the animation control is
        /// bound to this object.
        /// </summary>
        public override void Init(Actor owner, Transform repository)
        {
            base.Init(owner, repository);

            _aniControl = gameObject.GetComponent<AnimationControl>();
            if (null == _aniControl) _aniControl = gameObject.AddComponent<AnimationControl>();
            _AniControl.Init(this);
        }
        #endregion initialize


        #region setup
        /// <summary>
        /// Pending callbacks and subscriptions from the object's previous use are cleared before
        /// the setup clip starts, so an old callback such as InActive cannot fire on the reused
        /// object.
        /// </summary>
        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            // delegate check point 초기화
            InitEndDelegate();
            // 셋업 애니
            PlayAnimation(eFieldObjectAnimation.setup);
            // 가만히 있음
            ReserveAnimation(eFieldObjectAnimation.standing, true);
        }

        protected override bool CheckCollideOnUnit(Collider2D collider, Actor actor)
        {
            // The base returns false for non-targets and for an object already dead, and in both
            // cases the collide animation is skipped.
            if(base.CheckCollideOnUnit(collider, actor) == false)
                return false;
            
            // 충돌 처리
            return DoCheckCollideOnUnit();
        }
        // on collision, play an animation
        protected virtual bool DoCheckCollideOnUnit()
        {
            return PlayAnimation(eFieldObjectAnimation.collide_unit);
        }
        #endregion setup


        #region animation state
        protected bool PlayAnimation(eFieldObjectAnimation aniName, bool loop = false, System.Action callback = null) { return PlayAnimation(aniName.ToString(), loop, callback); }
        protected bool PlayAnimation(eAnimatorState stateName, bool loop = false, System.Action callback = null) { return PlayAnimation(stateName.ToString(), loop, callback); }
        /// <summary>
        /// A missing clip runs the callback at once and returns false, so a death path like
        /// down_ing → InActive still completes. A clip that is already playing returns false, and
        /// its callback is neither run nor stored.
        /// </summary>
        protected bool PlayAnimation(string name, bool loop = false, System.Action callback = null)
        {
            if(IsExsistAnimation(name) == false)
            {
                if(callback != null) callback();
                return false;
            }

            if(IsPlayingAnimation(name) == true)
                return false;
            
            _AniControl.PlayAnimation(name, loop, 1f);
            _callback = callback;

            if(callback != null)
            {
                // Subscribes to the state of the skeleton that is current now, and records it so
                // that EndDelegate can recognise it.
                _AniControl._currentSkeletonAni.state.End += EndDelegate;
                _aniStateDic.Add(_AniControl._currentSkeletonAni.state);
            }
            return true;
        }

        protected void InitEndDelegate()
        {
            _callback = null;
            // Only the current skeleton state is unsubscribed. The list of recorded states is
            // emptied either way.
            _AniControl._currentSkeletonAni.state.End -= EndDelegate;
            _aniStateDic.Clear();
        }

        /// Call end event of current animation, even if the event trigger is duplicated
        void EndDelegate(Spine.AnimationState state, int trackIndex)
        {
            // On the first End from a recorded state, the callback runs once and is cleared, and
            // the state is unsubscribed and removed. Any further End from it finds nothing and
            // does nothing.
            var animState = _aniStateDic.Find(x => x == state);
            if(animState != null)
            {
                if(_callback != null)
                {
                    _callback();
                    _callback = null;
                }

                animState.End -= EndDelegate;
                _aniStateDic.Remove(animState);
            }
        }

        // reserve to play animation
        protected void ReserveAnimation(eFieldObjectAnimation aniName, bool loop) { ReserveAnimation(aniName.ToString(), loop); }
        protected void ReserveAnimation(string name, bool loop)
        {
            // A clip that does not exist is silently not queued.
            if(IsExsistAnimation(name))
                _AniControl.AddAnimation(name, loop, 1f);
        }
        #endregion animation state


        #region on damage
        public override void OnDamage(AttackOperation attackOP)
        {
            base.OnDamage(attackOP);
            // If this hit killed the object, the hit clip is skipped, so the down animation
            // started by death is not replaced.
            if(IsDead()) return;

            // hit animation
            PlayAnimation(eFieldObjectAnimation.hit);
            // play hit and return standing
            ReserveAnimation(eFieldObjectAnimation.standing, true);
        }

        // processing animation
        protected override void AfterDeadProc()
        {
            // While the down clip plays, the object is already flagged dead but stays active.
            // InActive runs when the clip ends, or at once if animation control is disabled.
            if(_aniControl._IsEnable == true)
                PlayAnimation(eFieldObjectAnimation.down_ing, false, InActive);
            else
                InActive();
        }
        #endregion on damage


        #region deactive
        // play deactive animation
        public override void DeActive()
        {
            base.DeActive();
            // Unlike InActive, this keeps the object active and out of the pool. It only stops
            // timers and plays the Deactive state.
            PlayAnimation(eAnimatorState.Deactive);
        }
        #endregion deactive


        #region coroutine
        protected override void OnCoUpdate(float delta)
        {
            if(null == _AniControl) return;
            _AniControl.DoUpdate(delta);
        }
        #endregion coroutine
    }
}
