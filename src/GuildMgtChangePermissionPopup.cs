/*
 * Shows a popup for changing one guild member's grade. Create takes the member's info from the
 * data model and fills in level, name, contribution, face, grade and last login time.
 * SetChangeGrade offers grade options based on the local member's appointment permission and rank,
 * and SetGradeData disables options that the target can't take. The checked option is kept in
 * _changeGrade and sent to the server by OnClickChange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using DataTable;
using M = Model;

public class GuildMgtChangePermissionPopup : GuildSubPopupBase
{
    public UILabel _lv;
    public UILabel _name;
    public UILabel _contribution;
    public GameObject _faceAni;
    public GuildMemberGrade _memberGrade;
    public GuildLoginTimeModel _loginTime;
    public List<GuildMgtChangePermissionTabModel> _gradeList;

    GuildMemberInfoList _info;
    UIFaceAniManager _faceAniManager = new UIFaceAniManager();
    /// <summary>
    /// max means no grade has been chosen yet.
    /// </summary>
    eGuildMemberGrade _changeGrade = eGuildMemberGrade.max;

    public override void Create(object dataModel, Action onExit)
    {
        base.Create(dataModel, onExit);
        // dataModel is expected to be a GuildMemberInfoList, and any other type leaves _info null.
        this._info = dataModel as GuildMemberInfoList;
        this.Setup();
    }

    void Setup()
    {
        this._lv.text = BLUtils.GetLevelString(this._info.level);
        this._name.text = this._info.nickname;
        this._contribution.text = GuildHelper.GetContribution(this._info.total_contribution);
        this._faceAniManager.Setup(this._faceAni, (eUnitName)this._info.delegate_hero_idx);
        this._memberGrade.Set((eGuildMemberGrade)this._info.permission_idx);
        this._loginTime.Set(_info.last_update_play_time);

        SetChangeGrade();
    }

    void SetChangeGrade()
    {
        var tableInfo = GameData.GetTable<Guild_Member_Position>();
        var mine = QueryData._Guild.GetMyMemberInfo();
        var myGrade = (eGuildMemberGrade)mine.permission_idx;

        // Every option starts disabled, so without appointment permission, or with a grade other
        // than master or sub master, none can be picked.
        this._gradeList.ForEach((o) => o.SetDisable());

        
        // 임명 권한을 가지고 있을 경우만
        if (tableInfo.HavePermission(eGuildPermissionType.Appointment, myGrade))
        {
            // 본인이 마스터이면
            if (myGrade == eGuildMemberGrade.master)
            {
                // 서브 선택할 수 있음.
                this.SetGradeData(eGuildMemberGrade.subMaster);
                // A master can also offer sub master, while a sub master can offer only honor,
                // normal and elite.
                this.SetGradeData(eGuildMemberGrade.honor);
                this.SetGradeData(eGuildMemberGrade.normal);
                this.SetGradeData(eGuildMemberGrade.elite);                
            }
            // 본인이 서브 마스터이면
            else if (myGrade == eGuildMemberGrade.subMaster)
            {
                this.SetGradeData(eGuildMemberGrade.honor);
                this.SetGradeData(eGuildMemberGrade.normal);
                this.SetGradeData(eGuildMemberGrade.elite);
            }
        }
    }

    void SetGradeData(eGuildMemberGrade grade)
    {
        // The elite contribution threshold comes from the guild base row for the guild's current
        // level.
        var guildBaseData = GameData.GetTable<Guild_Base>().GetData(QueryData._Guild._guildInfo.level);
        var memberGrade = (eGuildMemberGrade)this._info.permission_idx;

        var targetGrade = this._gradeList.Find((o) => o._grade == grade);

        // The member's current grade is never offered, because it is disabled below.
        var alreadyGrade = (memberGrade == grade);
        var isMorePoint = this._info.total_contribution >= guildBaseData.Elite_Guild_Member_Point;

        var isNotPossibility = false;
        var isNeedMorePoint = false;

        // Normal is closed to elite members. Honor and sub master members can be moved to normal
        // only while their contribution is below the elite threshold. For example, with a
        // threshold of 5000 an honor member with 6000 can't become normal but can become elite.
        if (grade == eGuildMemberGrade.normal)
        {
            // 정예이면 할 수 없음
            if (memberGrade == eGuildMemberGrade.elite)
            {
                isNotPossibility = true;
            }
            // 간부이면 (간부은 서부를 포함하고 있으니 마지막에 추가)
            else if (memberGrade == eGuildMemberGrade.honor || memberGrade == eGuildMemberGrade.subMaster)
            {
                // 기여도 충분하면 할수 없음.
                if (isMorePoint)
                {
                    isNotPossibility = true;
                }
            }
        }
        else if (grade == eGuildMemberGrade.elite)
        {
            // Elite is offered only when contribution is at or above the threshold.
            isNeedMorePoint = (false == isMorePoint);
        }

        // 비활성
        if (isNotPossibility || isNeedMorePoint || alreadyGrade)
        {
            targetGrade.SetDisable();
        }
        else
        {
            targetGrade.Set(grade);
        }
    }

    public void OnToogle(eGuildMemberGrade grade, bool isChecked)
    {
        // Unchecking does not clear the choice, so the last checked grade is kept.
        if(isChecked)
            this._changeGrade = grade;
    }

    public void OnClickChange()
    {
        if (this._changeGrade == eGuildMemberGrade.max)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_master_chage_error_3"));
            return;
        }
        // Choosing elite sends the normal grade to the server, while the completion message still
        // shows the elite grade text taken from _changeGrade.
        var grade = (this._changeGrade == eGuildMemberGrade.elite) ? eGuildMemberGrade.normal : this._changeGrade;

        Network.ServerControl._RealServer.GuildInfoModifyMemberPosition((string o) =>
        {
            var gradeText = GameData.GetTable<Guild_Member_Position>().GetGradeText(this._changeGrade);
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_master_chage_complete", new string[] { "<>value1<>", this._info.nickname, "<>value2<>", gradeText }));
            // The popup closes only after the server confirms the change.
            this.Exit();

        }, QueryData._Guild._guildInfo.guild_no, this._info.auth_idx, (int)grade);
    }
}
