/*
 * Scales the owner, or its weapon when the reference type is weapon, by the total value read as a
 * percent, and restores the scale at end.
 */
namespace SkillSystem
{
    public class BuffGrowBig : Buff
    {
        public BuffGrowBig(bool isMoba) : base(isMoba) {}

        protected override void OnStartBuff()
        {
            if (IsWeapon())
            {
                SetWeapon();
            }
            else
            {
                SetOwner();
            }
        }

        protected override void OnEndBuff()
        {
            if (IsWeapon())
            {
                EndWeapon();
            }
            else
            {
                EndOwner();
            }
        }

        bool IsWeapon()
        {
            return IsPassiveTypeRef(ePassiveTypeRef.weapon);
        }

        void SetOwner()
        {
            float bigSize = CalcBigScaleSize(_TotalValue);

            // A total time of 999 or more is treated as permanent: the scale is set at once and
            // recorded as the original scale; shorter buffs animate to it.
            if (_TotalTime >= 999.0f)
            {
                _Owner.SetScaleImmediate(bigSize);
                _Owner.SetupOriginalScale();
            }
            else
            {
                _Owner.SetScaleTo(bigSize);
            }
        }

        void EndOwner()
        {
            _Owner.RestoreScaleTo();
        }

        void SetWeapon()
        {
            float bigSize = CalcBigScaleSize(_TotalValue);

            _Owner.SetWeaponScale(bigSize);
        }

        void EndWeapon()
        {
            _Owner.RestoreWeaponScale();
        }

        float CalcBigScaleSize(float percent)
        {
            // For example, 150 becomes a scale of 1.5.
            return percent * .01f;
        }
    }
}
