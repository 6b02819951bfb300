/*
 * A Zarethan shadow is a trap that stays kinematic and whose activate clip does not end in death.
 * When its owner is a UnitPlayerZarethan, it hands itself to that owner during Setup.
 */
using UnityEngine;

namespace FieldObject
{
    public class ZarethanShadow : Trap
    {
        public UnitPlayerZarethan   _Zarethan       { get; private set; }

        #region initialize
        protected override void InitRigidBody()
        {
            base.InitRigidBody();
            // Trap's rigidbody setup turns kinematic off, so it is turned back on here.
            _rigidbody.isKinematic = true;
        }
        #endregion initialize

        #region history of collisions
        protected override bool DoCheckCollideOnUnitProc()
        {
            // No end callback is passed, so a collision plays the clip without killing the shadow.
            return PlayAnimation(eFieldObjectAnimation.activate, false);
        }
        #endregion history of collisions

        #region setup
        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            SetupOwner(owner);
            SetupColliderLayer(eUnitCollideThroughState.Through);
        }
        #endregion setup

        #region owner
        void SetupOwner(Actor owner)
        {
            _Zarethan = owner as UnitPlayerZarethan;
            // Any other kind of owner leaves _Zarethan null and nothing is registered.
            if(null == _Zarethan) return;

            _Zarethan.SetupShadowFieldObject(this);
        }
        #endregion owner
    }
}
