/*
 * One popup edits either the guild's open type or its join type, chosen by the enum passed to
 * Setup. Both modes share the same two-choice UI and keep the choice in _activeState, where the
 * left button gives 1 and the right gives 0. OnConfirm sends that value to the server call for the
 * current mode and closes the popup only when the server answers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildMgtJoinOpenTypePopup : GuildPopBase
{
    public UILabel _title;
    public UILabel _content;
    public List<UILabel> _leftLabel;
    public List<UILabel> _rightLabel;
    public UIButtonToogle _toogle;

    /// <summary>
    /// Holds 0 or 1; the toggle shows true exactly when this is 0.
    /// </summary>
    int _activeState = 0;
    eGuildMgtOpenTypeJoinTypePopup _type;


    public void Setup(eGuildMgtOpenTypeJoinTypePopup type, int activeState)
    {
        _type = type;
        // Any type other than OpenType is handled as the join-type popup.
        if (_type == eGuildMgtOpenTypeJoinTypePopup.OpenType)
        {
            SetOpenTypePopup(activeState);
        }
        else
        {
            SetJoinTypePopup(activeState);
        }
    }

    void SetOpenTypePopup(int activeState)
    {
        string str = DataString.GetUIString("guild_gong_release_guild");
        _leftLabel.ForEach((o) => o.text = str);
        str = DataString.GetUIString("guild_gong_private_guild");
        _rightLabel.ForEach((o) => o.text = str);

        _content.text = DataString.GetUIString("guild_station_open_chage_1");
        _title.text = DataString.GetUIString("guild_station_management_btn_3");
        _activeState = activeState;
        // The incoming state decides which side is shown as selected, using the same 0/1 meaning
        // as the buttons.
        _toogle.Setup(_activeState == 0);
    }

    void SetJoinTypePopup(int activeState)
    {
        string str = DataString.GetUIString("guild_gong_auto_join");
        _leftLabel.ForEach((o) => o.text = str);
        str = DataString.GetUIString("guild_gong_ok_join");
        _rightLabel.ForEach((o) => o.text = str);

        _content.text = DataString.GetUIString("guild_station_join_chage_1");
        _title.text = DataString.GetUIString("guild_station_management_btn_4");
        _activeState = activeState;
        _toogle.Setup(_activeState == 0);
    }

    public void OnClickLeft()
    {
        // Left maps to 1 and right to 0, so the value sent in OnConfirm follows the last button
        // pressed or the initial state.
        _activeState = 1;
        _toogle.Setup(false);
    }

    public void OnClickRight()
    {
        _activeState = 0;
        _toogle.Setup(true);
    }

    public void OnConfirm()
    {
        // Exit runs in the success callback, so the popup stays open until the server responds.
        if(_type == eGuildMgtOpenTypeJoinTypePopup.JoinType)
        {
            Network.ServerControl._RealServer.GuildInfoModifyJoinType((o) => { Exit(); }, QueryData._Guild._guildInfo.guild_no, _activeState);
        }
        else
        {
            Network.ServerControl._RealServer.GuildInfoModifyOpenType((o) => { Exit(); }, QueryData._Guild._guildInfo.guild_no, _activeState);
        }
    }
}
