/*
 * Hosts the guild bonus tabs, switches which tab is active and shows each tab's alarm badge.
 * Create links every tab's _OnUpdateAlarm back to UpdateAlarm, so each tab reports after it loads.
 * OnTab exits the previous tab before creating the chosen one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildBonus : GuildContentBase
{
    [Serializable]
    public struct TabModel
    {
        public eGuildBnousTab _tabType;
        public GuildBonusTabBase _tabObject;
    }

    public List<TabModel> _subTab;
    private eGuildBnousTab _oldTab = eGuildBnousTab.GuildBonusOpen;

    public override void Create()
    {
        base.Create();

         _subTab.ForEach(o => o._tabObject._OnUpdateAlarm = UpdateAlarm);
    }

    public void OnTab(bool inChecked, eGuildBnousTab type)
    {
        if (inChecked)
        {
            // Find on this struct list returns a default TabModel with a null _tabObject when no
            // entry matches, so every tab type used needs an entry in _subTab.
            var removeTrigger = _subTab.Find(o => o._tabType == _oldTab);
            removeTrigger._tabObject.Exit();

            _oldTab = type;
            var createTrigger = _subTab.Find(o => o._tabType == type);
            createTrigger._tabObject.Create();
        }
    }

    public void UpdateAlarm(eGuildBnousTab type)
    {
        int onNoti = 1;

        _subTab.ForEach(o =>
        {            
            if (o._tabObject._tabType == eGuildBnousTab.GuildBonusOpen)
            {                
                // A badge shows only when the notification data exists and one of its flags equals
                // 1.
                o._tabObject._alarm.SetActive(QueryData._Guild._guildBonusNoti != null &&
                (QueryData._Guild._guildBonusNoti.guild_bonus_noti == onNoti || 
                QueryData._Guild._guildBonusNoti.guild_jackpot_bonus_noti == onNoti));
            }
            else if (o._tabObject._tabType == eGuildBnousTab.GuildBonusScramble)
            {
                o._tabObject._alarm.SetActive(QueryData._Guild._guildBnousScrambleNoti != null &&
                     QueryData._Guild._guildBnousScrambleNoti.scramble_noti == onNoti);
            }
        });
    }

    public override void Exit()
    {
        base.Exit();
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
    }
}
