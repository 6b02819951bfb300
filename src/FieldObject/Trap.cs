/*
 * A trap that drives two animation systems: a Unity Animator for its state and the Spine clips
 * inherited from SpineObject. Its rigidbody is left non-kinematic, so physics moves it. Setup
 * starts the Animator's Play state, draws the trap over the player and sets the collider to
 * pass-through. A hit on a target plays the Spine activate clip, which calls Dead when it ends,
 * and switches the Animator to Activate. Dead then puts the Animator back to Idle before the usual
 * animated inactivation.
 */
using UnityEngine;

namespace FieldObject
{
    public class Trap : SpineObject
    {
        Animator        _animator;
     
        #region initialize
        public override void Init(Actor owner, Transform repository)
        {
            base.Init(owner, repository);
            _animator = GetComponent<Animator>();
        }
        protected override void InitRigidBody()
        {
            base.InitRigidBody();
            // Runs after the base, which had made the body kinematic, so this setting wins.
            _rigidbody.isKinematic = false;
        }
        #endregion initialize


        #region setup
        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);

            PlayAnimatorPlay();
            SetupOrderLayerFront();
            SetupColliderLayer(eUnitCollideThroughState.Through);
        }

        protected override bool DoCheckCollideOnUnit()
        {
            // The Animator changes state only when the Spine clip actually started. A missing or
            // already-playing activate clip leaves it unchanged.
            var ret = DoCheckCollideOnUnitProc();
            if(true == ret)
            {
                PlayAnimatorActive();
            }
            return ret;
        }

        // on collision, play an animation
        protected virtual bool DoCheckCollideOnUnitProc()
        {
            // Dead is the end callback, or runs at once if the activate clip does not exist.
            return PlayAnimation(eFieldObjectAnimation.activate, false, Dead);
            
        }

        protected override bool PreDeadProc() { PlayAnimatorIdle(); return true; }

        // Display trap in front of player
        void SetupOrderLayerFront()
        {
            SetOrderLayer(ConstValues.GraphicOrderInLayer._overOrderPlayer);
        }
        #endregion setup


        #region state
        protected void PlayAnimator(eAnimatorState state)       { _animator.Play(state.ToString());     }
        protected void PlayAnimatorPlay()                       { PlayAnimator(eAnimatorState.Play);    }
        protected void PlayAnimatorActive()                     { PlayAnimator(eAnimatorState.Activate);}
        protected void PlayAnimatorIdle()                       { PlayAnimator(eAnimatorState.Idle);    }
        #endregion state
    }
}
