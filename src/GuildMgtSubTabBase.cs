/*
 * Base for guild management sub-tabs: each tab builds its grid in Create and releases it in Exit.
 * SetAcceptMemberAlarm is shared by the tabs to show the pending-request marker and notify a
 * listener.
 */
using UnityEngine;
using System;

public abstract class GuildMgtSubTabBase : MonoBehaviour
{
    public eGuildMgtSubTab _tabType;
    public UIBaseGrid _grid;
    public GameObject _listModel;
    public UIToggle _toogle;
    public GuildMgtPermissionButton _permissionChecker;
    public GameObject _acceptMemberAlarm;
    public Action _OnUpdateAcceptMemberAlarm;

    public abstract void Create();
    public abstract void Exit();

    protected void SetAcceptMemberAlarm()
    {
        // The marker tracks join requests, whichever tab calls this.
        _acceptMemberAlarm.SetActive(QueryData._Guild._guildRequestList.Count>0);
        if (_OnUpdateAcceptMemberAlarm != null) _OnUpdateAcceptMemberAlarm();
    }
}
