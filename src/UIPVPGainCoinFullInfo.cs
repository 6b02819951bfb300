/*
 * Yes/no popup shown when hero coin rewards are capped; it fills the reset-info labels for a
 * weekly or a daily cap.
 */
using UnityEngine;

public class UIPVPGainCoinFullInfo : UIPopupControl
{
    public UILabel _InitName;
    public UILabel _InitTime;

    /// <summary>
    /// The team-match reset time is read once and shared by both branches. A type other than
    /// weekend or daily leaves the labels untouched and shows the popup with empty content.
    /// </summary>
    public void Setup(eGainCoinFullType type, System.Action<bool> onCllBack)
    {
        string content = string.Empty;
        var teamMatchResetTime = GameData.GetTable<DataTable.Reset_Time_Table>().GetResetTime(eTimeType.Teammatch_ResetTime);
        if (type == eGainCoinFullType.weekend)
        {
            // The reset weekday is stored as a rule value and cast to eWeek to build its display
            // string.
            var weekend = GameData.GetTable<DataTable.PvpTeamMatchRule>().GetValue(DataTable.PvpTeamMatchRule.eTeamMatchRule.HeroCoin_Weekly_Reward_Reset_Day);
            var weekendText = BLUtils.GetWeekString((eWeek)weekend, false);
            content = DataString.GetUIString("Hero_Coin_Weekly_Reward_Over");
			_InitTime.text = DataString.GetUIString("Hero_Coin_Weekly_Reward_Reset_time", "<>Day<>", weekendText,  "<>Time<>", teamMatchResetTime );
			_InitName.text = DataString.GetUIString("Hero_Coin_Weekly_Reward_Reset_Info");
        }
		else if (type == eGainCoinFullType.daily)
        {
			content = DataString.GetUIString("Hero_Coin_Day_Reward_Over");
			_InitTime.text = DataString.GetUIString("Hero_Coin_Day_Reset_time", "<>Time<>", teamMatchResetTime );
			_InitName.text = DataString.GetUIString("Hero_Coin_Day_Reset_Info");            
        }
        // The last argument asks the popup to destroy itself after an answer; onCllBack receives
        // the choice.
        SetMsgPopYesNo(content, DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onCllBack, true);
    }
}
