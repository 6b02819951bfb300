/*
 * The guild info tab loads data through the base Setup, which also runs the online check for the
 * Info tab. SetupUI then fills the member grid, the name, level, leader, notice and introduction
 * labels, the open and join toggles, and the emblem.
 */
using DataTable;
using PacketModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuildMgtTabInfo : GuildMgtTabBase
{
    // 공용
    public UILabel _memberInfo;         //길드원 인원
    public UILabel _guildLv;            //길드 레벨
    public UILabel _guildName;          //길드 이름
    public UILabel _guildMasterName;    //길드 마스터
    public UILabel _guildNotice;        //길드 공지
    public UILabel _guildIntroduce;     //길드 소개
    public GameObject _listObject;      //길드 List

    public GuildEmblem _emblem;         //길드 깃발

    public UIButtonToogle _toogleOpenType;   //개방형
    public UIButtonToogle _toogleJoinType;   //가입승인형

    public UIBaseGrid _grid;            //그리드

    public override void Create()
    {
        Setup();
    }



    private void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
        // Members are ordered by lowest permission_idx first, then by highest level, then by most
        // recent play time. Each row object is then looked up again by auth_idx in the shared
        // list.
        List<GuildMemberInfoList> list = QueryData._Guild._guildMemberInfoList.OrderBy(data => data.permission_idx).ThenByDescending(data => data.level).ThenByDescending(data => data.last_update_play_time).ToList();
        list.ForEach(obj =>
        {
            GuildMemberInfoList find = QueryData._Guild._guildMemberInfoList.Find(finder => finder.auth_idx == obj.auth_idx);
            dataList.Add(find);
        });
        _grid.SetData(dataList);
    }


    protected override void SetupUI()
    {
        // The base SetupUI is an empty hook.
        base.SetupUI();
        CreateGrid();
        SetBaseInfo();
        SetOpenWithJoinType(_toogleOpenType,_toogleJoinType);
        SetEmblem();
    }


    private void SetBaseInfo()
    {
        var guild = QueryData._Guild._guildInfo;
        // The count is shown as current/maximum, for example 12/30.
        _memberInfo.text = string.Format("{0}/{1}", guild.now_member_cnt,guild.Guild_Member_Count );
        _guildLv.text = BLUtils.GetLevelString(guild.level);
        // The name text comes from GuildHelper, which also receives the label.
        _guildName.text = GuildHelper.GetDisplayGuildName(guild.name, _guildName);
        _guildMasterName.text = guild.leader_name;
        _guildNotice.text = guild.notice;
        _guildIntroduce.text = guild.introduce;
    }


    private void SetEmblem()
    {
        _emblem.SetEmblem(
              QueryData._Guild._guildInfo.color_idx,
              QueryData._Guild._guildInfo.emblem_idx,
              QueryData._Guild._guildInfo.bg_idx);
    }


    public override void Exit()
    {
        // 보여지는 길드원 리스트 제거.
        _grid.DestroyItemPool();
    }


}
