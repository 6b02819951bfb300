/*
 * Runs the guild management screen as a set of permission-gated tabs. Each tab's permission list
 * is checked against the local member's grade in the member position table, and tabs with no
 * granted permission are hidden along with their content. OnTab exits the previously selected tab,
 * creates the new one and then applies the permission filter again. _oldTab holds the current tab
 * between calls.
 */
using System;
using System.Collections.Generic;
using DataTable;
using Network;
using UnityEngine;
using M = Model;

public class GuildMgt : GuildContentBase
{
    [System.Serializable]
    public struct TabModel
    {
        public eGuildMgtTab _tabType;
        public GuildMgtTabBase _tabObject;
    }
    public List<TabModel> _guildTabList;
    public UITable _uiTable;
    /// <summary>
    /// none means no tab has been opened yet, so there is nothing to exit on the first selection.
    /// </summary>
    eGuildMgtTab _oldTab = eGuildMgtTab.none;

    public override void Create()
    {
        base.Create();
        this.SetTabActiveByPermisssion();
    }


    void SetTabActiveByPermisssion()
    {
        // 요청받은거
        // 권한 차이있음.
        var tableInfo = GameData.GetTable<Guild_Member_Position>();
        var mine = QueryData._Guild.GetMyMemberInfo();

        _guildTabList.ForEach((o) =>
        {
            // Keeps only the tab's permissions that the local member's grade holds, so a tab
            // appears if at least one of them is granted.
            var info = o._tabObject._permissionList.FindAll(finder => tableInfo.HavePermission(finder, (eGuildMemberGrade)mine.permission_idx));
            o._tabObject._tab.SetActive(info.Count > 0);
            if(0 == info.Count)
                o._tabObject.gameObject.SetActive(false);
        });

        // The table is repositioned so that hidden tabs leave no gaps.
        _uiTable.repositionNow = true;
    }

    public void OnTab(bool inChecked, eGuildMgtTab type)
    {
        
        // Unchecked events are ignored, so each switch is handled once, from the newly checked
        // tab.
        if (inChecked)
        {
            if (this._oldTab != eGuildMgtTab.none)
            {
                var oldTab = this._guildTabList.Find((o) => o._tabType == this._oldTab);
                oldTab._tabObject.Exit();
            }
            this._oldTab = type;
            this._guildTabList.Find((o) => o._tabType == type)._tabObject.Create();
            this.SetTabActiveByPermisssion();
        }
    }
    public override void Exit()
    {
        base.Exit();
        // Removes this screen's back key handler when it exits.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(this.BtnPopUpBack);
    }
}
