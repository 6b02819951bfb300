/*
 * The tab base loads guild management data for the current guild and then calls SetupUI, a hook
 * that subclasses override. Only the Member and Info tabs first check which members are online.
 * Both paths update the join-request alarm before SetupUI runs. The base also sets the open and
 * join toggles from the guild's flags.
 */
using System.Collections.Generic;
using UnityEngine;
using static WebSocketChat;

public abstract class GuildMgtTabBase : MonoBehaviour
{
    public eGuildMgtTab _tabType;
    public List<eGuildPermissionType> _permissionList;
    public GameObject _tab;
    public GameObject _acceptMemberAlarm;
    public abstract void Create();
    public abstract void Exit();

    protected virtual void Setup()
    {
        // 길드원 접속상황 체크  (첫림 window에서 체크)
        // 반응형이므로 Request1-Receive1-Request2-Receive2-Setup
        Network.ServerControl._RealServer.GuildManagementInfo(
            (o) =>
            {
                // 길드원List Tab, SubTab Member에서만 사용함.
                if (_tabType == eGuildMgtTab.Member || _tabType == eGuildMgtTab.Info)
                {
                    // All member nicknames are collected in list order and sent as a single
                    // online-status query.
                    List<string> lst = new List<string>();
                    for (int i = 0; i < QueryData._Guild._guildMemberInfoList.Count; i++)
                    {
                        lst.Add(QueryData._Guild._guildMemberInfoList[i].nickname);
                    }
                    UIManager._Instance.RequestCheckUserOnLine(lst, (resultObject) =>
                    {
                        // The online result is stored before SetupUI, so the UI built there can
                        // read it.
                        QueryData._Guild._onLineGuilderUserInfo = resultObject as List<OnLineUserInfo>;
                        SetInvitedMemberAlarm();
                        SetupUI();
                    });
                }

                else
                {
                    SetInvitedMemberAlarm();
                    SetupUI();

                }
            },
            QueryData._Guild._guildInfo.guild_no);
    }

    protected virtual void SetupUI() { }

    protected void SetInvitedMemberAlarm()
    {
        PacketModel.GuildMemberInfoList my = QueryData._Guild.GetMyMemberInfo();
        var HavePermission = GameData.GetTable<DataTable.Guild_Member_Position>().HavePermission(eGuildPermissionType.approval, (eGuildMemberGrade)my.permission_idx);
                     
        // Without approval permission the alarm object is not touched. It is only shown when at
        // least one join request is pending.
        if (HavePermission == true)
        {
            _acceptMemberAlarm.SetActive(QueryData._Guild._guildRequestList.Count > 0);
        }
    }


    protected void SetOpenWithJoinType(UIButtonToogle openType, UIButtonToogle joinType)
    {
        // A flag value of 1 turns the toggle on; any other value turns it off.
        bool _join_type = QueryData._Guild._guildInfo.join_type == 1 ? true :false;
        bool _open_type = QueryData._Guild._guildInfo.open_type == 1 ? true :false;

         openType.Setup(_open_type);
         joinType.Setup(_join_type);

    }
}
