/*
 * A field object that survives a set number of hits and can come back after a delay. Setup reads
 * the durability and revive_time attributes from the data. Each OnDamage takes one life; when life
 * runs out the object dies and, if the revive time is positive, Regen is scheduled to clear the
 * dead flag and refill life.
 */
using System.Collections.Generic;
using StaticFunction;
using UnityEngine;

namespace FieldObject
{
    public class DurabilityObject : FieldObject.SpineObject
    {
        #region FIELDS

        int _maxLife;
        int _life;

        float _regenTime;

        #endregion FIELDS

        #region METHODS
        public override void Setup(Actor owner, DataForm.FieldObject data, AttackOperation attackOP)
        {
            base.Setup(owner, data, attackOP);
            _maxLife = (int)GetAttributeValue(data._attributeList, eFieldObjectAttributeType.durability);
            _life = _maxLife;
            _regenTime = GetAttributeValue(data._attributeList, eFieldObjectAttributeType.revive_time);
        }

        /// <summary>
        /// Returns 0 when the attribute is absent, so missing durability makes the first hit fatal:
        /// life goes from 0 to -1.
        /// </summary>
        private float GetAttributeValue(List<DataForm.FieldObjectAttribute> attributes, eFieldObjectAttributeType type)
        {
            DataForm.FieldObjectAttribute attribute = attributes.Find((DataForm.FieldObjectAttribute x) => { return x.Attribute_Idx == type; });
            return (attribute == null) ? 0 : attribute.Attribute_Val;
        }

        /// <summary>
        /// 상태 : 피격
        /// </summary>
        /// <param name="attackOP"></param>
        public override void OnDamage(AttackOperation attackOP)
        {
            base.OnDamage(attackOP);

            // Example: with durability 3, the third hit calls Dead.
            if (--_life <= 0)
            {
                Dead();
                if (_regenTime > 0)
                {
                    // Cancelling first keeps only one Regen pending when the object dies again
                    // before it revives.
                    CancelInvoke("Regen");
                    Invoke("Regen", _regenTime);
                }
            }
        }

        /// <summary>
        /// 풀로 되돌아감
        /// </summary>
        public override void DeActive()
        {
            base.DeActive();
            _life = 0;
        }

        private void Regen()
        {
            _IsDead = false;
            _life = _maxLife;
        }
        #endregion METHODS
    }
}
