/*
 * Decides whether any lobby alarm is pending and supplies the alarm strings that the alarm UI
 * shows. SetUpEnterMainLobby recomputes, for each Alarm_Event row, whether its content has a
 * notice, and keeps one flag saying whether any row does. NextString and RandomString pick a
 * string index from the table using that flag and store it in _currentIdx.
 * GetCurrentBattleModeType later reads _currentIdx to find the content behind the last string
 * shown.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;
using UnityEngine.Playables;
using static UnityEngine.UI.Image;

public class AlarmEventController : Singleton<AlarmEventController>
{
    /// <summary>
    /// True when at least one Alarm_Event row had a notice at the last SetAlarm; it steers which
    /// strings the table hands out.
    /// </summary>
    public bool _hasAlarm = false;
    /// <summary>
    /// Every caller of NextString and RandomString writes this index, so a click resolves to
    /// whichever string was fetched last.
    /// </summary>
    public int _currentIdx = 0;

    public void SetUpEnterMainLobby()
    {
        SetAlarm();
    }

    void SetAlarm()
    {
        // Reset first so that a true left over from an earlier lobby entry does not survive when
        // no row has a notice now.
        _hasAlarm = false;
        GameData.GetTable<DataTable.Alarm_Event>().GetData().ForEach(obj =>
        {
            obj.hasAlarm = HasAlarm((eBattleModeType)obj.Battle_Mode_Type_Idx);

            if (obj.hasAlarm)
                _hasAlarm = true;
        });
    }

    private bool HasAlarm(eBattleModeType battleType)
    {
        // Locked content never raises an alarm, whatever its notice state.
        if (IsAbleContent(battleType) == false)
            return false;

        switch (battleType)
        {
            case eBattleModeType.Mission_Daily:
                return SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance._QueCheckUpdateQuest.IsNotiQuest();

            case eBattleModeType.Achievement_Adventure:
                return SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance._QueCheckUpdateQuest.IsNotiAchievement();

            case eBattleModeType.Library_Main:
                return SingletonScene<ScenarioController>.Instance.IsNoti();

            case eBattleModeType.Mail:
                return QueryData._MailInfo.IsNoti();

            case eBattleModeType.Friend:
                return FriendControll._Instance._FriendSystem.IsNoti();

            case eBattleModeType.Hero_List:
                return UIContentChecker.HaveAllHeroNotice();

            // Any type without a case here never raises an alarm.
            default:
                return false;
        }
    }

    public string NextString()
    {
        _currentIdx = GameData.GetTable<DataTable.Alarm_Event>().GetNextSayIdx(_hasAlarm, _currentIdx);
        return DataString._BaseString.GetString(eStringTableName.String_Alarm, _currentIdx);
    }
    public string RandomString()
    {
        _currentIdx = GameData.GetTable<DataTable.Alarm_Event>().GetRandomSayIdx(_hasAlarm);
        return DataString._BaseString.GetString(eStringTableName.String_Alarm, _currentIdx);
    }

    public eBattleModeType GetCurrentBattleModeType()
    {
        if (GameData.GetTable<DataTable.Alarm_Event>().GetData(_currentIdx) == null)
            return eBattleModeType.Non;

        return (eBattleModeType)GameData.GetTable<DataTable.Alarm_Event>().GetData(_currentIdx).Battle_Mode_Type_Idx;
    }
    public bool IsAbleContent(eBattleModeType battleType)
    {
        // These two types are checked through their entry content types, so those unlock rules are
        // the ones that decide.
        if (battleType == eBattleModeType.Mission_Daily)
            battleType = eBattleModeType.Quest_Enter;

        if (battleType == eBattleModeType.Achievement_Adventure)
            battleType = eBattleModeType.Achievement_Enter;

        // In tutorial cheat mode, tutorial completion decides; otherwise the team-level unlock
        // decides.
        if (SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
            return BLUtils.IsComplete_Tutorial(battleType);

        return BLUtils.IsOpenContentsBaseTeamLevel(battleType);
    }
}
