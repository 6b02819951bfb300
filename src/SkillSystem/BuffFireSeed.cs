using UnityEngine;
using FieldObject;

namespace SkillSystem
{
    public class BuffFireSeed : Buff
    {
        public BuffFireSeed(bool isMoba): base(isMoba) { }
        /// <summary>
        /// Spawns the attacker's field object chosen by the effective data and attaches its
        /// FireSeed to the owner's body at _PositionType.
        /// </summary>
        public override void Setup(Unit attacker, AttackOperation attackOP)
        {
            int fieldObjectIndex = _EffectiveData.GetFieldObjectIndex();

            // 필드 오브젝트 셋팅
            GameObject obj = attacker.SpawnFieldObject(fieldObjectIndex, attackOP);

            FireSeed fireSeed = obj.GetComponent<FireSeed>();

            // 버프가 걸리는 이펙트도 이와 비슷함.
            fireSeed.AttachToUnitBody(_Owner, _PositionType);
        }
    }
}
