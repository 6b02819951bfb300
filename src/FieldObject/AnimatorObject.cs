/*
 * A field object driven by a Unity Animator plays its Play state on setup, and holds off its own
 * death until an Activate state has played when the controller has one. Setup checks layer 0 for
 * Activate and sets the dead flag. PreDeadProc reads that flag; while death is held, it starts a
 * coroutine that plays Activate and then arms a life timer as long as that clip. Init must run
 * before Setup, because Setup uses the Animator that Init caches.
 */
using System.Collections;
using DataTable;
using UnityEngine;

namespace FieldObject
{
    public class AnimatorObject : FieldObject.Object
    {
        #region FIELDS

        private Animator _animator;
        /// <summary>
        /// True lets PreDeadProc allow death at once; false means the Activate animation still has
        /// to play first.
        /// </summary>
        protected bool   _CanDeadFlag = true;

        #endregion FIELDS


        private Animator _Animator
        {
            get
            {
                return _animator;
            }

            set { _animator = value; }
        }

        #region METHODS

        public override void Init(Actor owner, Transform repository)
        {
            base.Init(owner, repository);
            _Animator = GetComponent<Animator>();
        }

        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);

            if (AnimatorWrapper.CheckCanPlay(_Animator))
            {
                _Animator.Play(eAnimatorState.Play.ToString());
            }

            SetupCanDeadFlag();
        }

        protected void SetupCanDeadFlag()
        {
            int hash = Animator.StringToHash(eAnimatorState.Activate.ToString());
            // Only layer 0 is checked; a controller with no Activate state there leaves the flag
            // true.
            _CanDeadFlag = false == _Animator.HasState(0, hash);
        }

        protected override bool PreDeadProc()
        {
            if (_CanDeadFlag == false)
            {
                StartCoroutine(PlayAnimationAfterDead());
                return false;
            }

            return true;
        }

        private IEnumerator PlayAnimationAfterDead()
        {
            _Animator.Play(eAnimatorState.Activate.ToString());
            // Waits one frame so that the state info read below describes Activate rather than the
            // state that was playing before it.
            yield return null;

            _CanDeadFlag = true;
            SetupLifeTimer(_Animator.GetCurrentAnimatorStateInfo(0).length);
        }
        #endregion METHODS
    }
}
