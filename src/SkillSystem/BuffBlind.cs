/*
 * Shows the HUD blind overlay at start and hides it at end, but only when the owner is the local
 * controllable player and the caster is not local.
 */
using UnityEngine;

namespace SkillSystem
{
    public class BuffBlind : Buff
    {
        public BuffBlind(eUnitCondition conditionType, bool isMoba) : base(conditionType, isMoba) {}

        #region click: override

        protected override void OnStartBuff()
        {
            if (AmIBlindUnit() == false) // owner 쪽에 제어 플레이어가 있는지.
            {
                return;
            }
            UIBattleInfo obj = BattleManager.GetUIBattleInfo();

            if (null != obj)
            {
                obj._hud.ShowBlind(_Owner.GetSocketTransBody());
            }
        }

        protected override void OnEndBuff()
        {
            if (AmIBlindUnit() == false) // owner 쪽에 제어 플레이어가 있는지.
            {
                return;
            }
            UIBattleInfo obj = BattleManager.GetUIBattleInfo();

            if (null != obj)
            {
                obj._hud.HideBlind();
            }
        }

        #endregion

        bool AmIBlindUnit()
        {
            // Dereferences _Caster, so a caster must be set before start and end.
            return _Caster._isMine == false && _Owner.AmIControllablePlayer();
        }
    }
}
