/*
 * Shows one VIP row of the lucky event: the VIP level and how many EventLuckyInfo entries share
 * that level, counted from QueryData's event data. SetData returns the row's vip_level rather than
 * 0.
 */
using System;

using UnityEngine;

using DataForm;
using PacketModel;

namespace UIDataModel
{ 
    public class UI_Element_Event_Lucky_Vip : UIGridBaseItem
    {
        public UILabel _vipLevelTextLabel;
        public UILabel _remainInfoTextLabel;

        public void OnDestroy()
        {
            _vipLevelTextLabel = null;
            _remainInfoTextLabel = null;
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as EventLuckyInfo);
        }

        public long SetData(EventLuckyInfo data)
        {
            SetUpUI(data);

            return data.vip_level;
        }

        private void SetUpUI(EventLuckyInfo data)
        {
            // Counts the entries with the same vip_level, so three entries at level 2 put 3 into
            // the text.
            var vipLookUp = QueryData._EventInfo.GetEventLuckyInfo().FindAll(o => o.vip_level == data.vip_level);

            BLUtils.SetLabelText(_vipLevelTextLabel, BLUtils.SetCommaString(data.vip_level));

            BLUtils.SetLabelText(_remainInfoTextLabel,
                DataString.GetUIString("Luck_Gem_TryCount_Number", "<>Value<>", BLUtils.SetCommaString(vipLookUp.Count)));
        }
    }
}
