/*
 * The member tab holds sub-tabs that are listed by type. After the management data loads, it sets
 * each sub-tab's permission checker from the player's grade and gives each sub-tab the alarm
 * refresh callback. It then opens the sub-tab that was last selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GuildMgtTabMember : GuildMgtTabBase
{
    [Serializable]
    public struct SubTabModel
    {
        public eGuildMgtSubTab _tabType;
        public GuildMgtSubTabBase _tabObject;
    }

    public List<SubTabModel> _subTab;
    public UITable _uiTable;     //서브탭을 담고 있음



    /// <summary>
    /// This starts as Member and records which sub-tab is open, so that OnTab and Exit know which
    /// one to close.
    /// </summary>
    private eGuildMgtSubTab _oldTab = eGuildMgtSubTab.Member;

    public override void Create()
    {
        
        Setup();
      
       
    }


    protected override void SetupUI()
    {
        base.SetupUI();

        SetPermissionButton();
        SetUpdateAlarmCallback();

        // This reopens _oldTab, so on the first load the Member sub-tab has Exit called on it
        // before Create.
        OnTab(true, _oldTab);
    }

    private void SetPermissionButton()
    {
        PacketModel.GuildMemberInfoList mine = QueryData._Guild.GetMyMemberInfo();

        _subTab.ForEach(o =>
        {
            o._tabObject._permissionChecker.Setup((eGuildMemberGrade)mine.permission_idx);
        });

        _uiTable.repositionNow = true;
    }

    private void SetUpdateAlarmCallback()
    {
        _subTab.ForEach(o =>
        {
            o._tabObject._OnUpdateAcceptMemberAlarm = SetInvitedMemberAlarm;
        });
    }

    public void OnTab(bool inChecked, eGuildMgtSubTab type)
    {   
        // Toggle-off events are ignored. The previous sub-tab is closed before _oldTab changes,
        // and only then is the new one created.
        if (inChecked == true)
        {
                                           
            _subTab.Find(o => o._tabType == _oldTab)._tabObject.Exit();

            _oldTab = type;

                                            
            _subTab.Find(o => o._tabType == type)._tabObject.Create();

        }
    }

    public override void Exit()
    {
        _subTab.Find(o => o._tabType == _oldTab)._tabObject.Exit();
    }

    
}
