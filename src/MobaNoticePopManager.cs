/*
 * Turns a message type and team into a localized text and shows it in the single popup. The three
 * own-team alert types share one cooldown timestamp, so only one of them can appear per interval.
 * All other types show on every call.
 */
using UnityEngine;
using System;
using Share.Standard.NGame.NLogic.NGroup;

public class MobaNoticePopManager : MonoBehaviour
{
    public MobaNoticePop _noticePop;
    public float _timeInterVal;
    /// <summary>
    /// The last four members reuse earlier values, so TowerAttacked is the same value as
    /// MyTeamTowerDamage and takes the same throttle and text.
    /// </summary>
    public enum msgType
    {
        MyTeamTowerDamage,
        MyTeamGuardianDamage,
        Domination_RedTeamTower,
        Domination_BlueTeamTower,
        Domination_OurTower,
        TowerDestory,
        GameOverApproaching,
        TowerAttacked = MyTeamTowerDamage,
        GurdianAttacked = MyTeamGuardianDamage,
        Domination_Melee_Tower_Red = Domination_RedTeamTower,
        Domination_Melee_Tower_Blue = Domination_BlueTeamTower,
    }

    /// <summary>
    /// Number substituted for the &lt;&gt;TIME&lt;&gt; token in the game-over-approaching text.
    /// </summary>
    public int _noticeGameOverApproachTime;

    /// <summary>
    /// Shared by all throttled types. It starts at its default, so the first throttled notice
    /// passes.
    /// </summary>
    DateTime _startTime;

    public void CreateNotice(msgType msgType, E_Team.Enum teamColor = E_Team.Enum.None)
    {
        if (msgType == msgType.MyTeamTowerDamage || msgType == msgType.MyTeamGuardianDamage || msgType == msgType.Domination_OurTower)
        {
            // With _timeInterVal 5, a tower damage notice 3 s after a guardian damage notice is
            // dropped, because both types read and reset this one timestamp.
            if (new TimeSpan((DateTime.Now - _startTime).Ticks).TotalSeconds < _timeInterVal)
            {
                return;
            }
            _startTime = DateTime.Now;
        }

        // teamColor defaults to None, which the popup shows with its blue colour.
        _noticePop.Setup(teamColor, GetMsg(msgType, teamColor));
    }

    string GetMsg(msgType msgType, E_Team.Enum teamColor)
    {
        if (msgType == msgType.GameOverApproaching)
        {
            return DataString.GetUIString("GameOver_approaching", "<>TIME<>", _noticeGameOverApproachTime.ToString());
        }

        if (msgType == msgType.MyTeamTowerDamage)
        {
            return DataString.GetUIString("My_team_tower_damaged");
        }

        if (msgType == msgType.MyTeamGuardianDamage)
        {
            return DataString.GetUIString("My_team_guardian_damaged");
        }

        if (msgType == msgType.TowerDestory)
        {
            // Any team other than Red, including None, gets the blue team's text.
            return teamColor == E_Team.Enum.Red ? DataString.GetUIString("Red_team_tower_damaged") : DataString.GetUIString("Blue_team_tower_damaged");
        }

        if (msgType == msgType.Domination_RedTeamTower)
        {
            return DataString.GetUIString("Domination_RedTeamTower");
        }

        if (msgType == msgType.Domination_BlueTeamTower)
        {
            return DataString.GetUIString("Domination_BlueTeamTower");
        }

        if (msgType == msgType.Domination_OurTower)
        {
            return DataString.GetUIString("Domination_OurTower");
        }

        // Each declared member is handled above, so this is reached only for a value outside them,
        // such as a cast integer. The enum's name or number is appended to a generic text.
        return DataString.GetUIString("ui_not_define_message_type") + msgType.ToString();
    }
}
