/*
 * Builds the guild lobby's floating menu: the emblem, name, level and notice, plus the event
 * buttons with their notification dots, all from QueryData._Guild. Setup starts with Init, which
 * disables every button and clears the emblem and notice, then re-enables each event button it
 * configures. Event clicks go through OnClickEvent. The banquet and position bonus refresh their
 * data from the server before opening their popups, and the exit callbacks of those popups and the
 * bonus popup call UpdateUI, which refetches lobby info and reruns Setup. Setup ends by asking the
 * guild data to check for a level-up.
 */
using UnityEngine;
using System.Collections.Generic;
using PacketModel;
using Network;
using QueryForm;

public class GuildFloatingMenu : UIMonoBehaviour
{
    public GuildLobbyNotice _lobbyNotice;
    public List<GuildFloatingMenuButton> _buttonList;
    public List<UIRollDownMenu.EventButtonInfo> _buttonEventList;
    public GuildEmblem _emblem;
    public UILabel _guildName;
    public UILabel _guildLevel;

    #region SetData
    public void Setup()
    {
        Init();
        Show();
        _emblem.SetEmblem(QueryData._Guild._guildInfo.color_idx, QueryData._Guild._guildInfo.emblem_idx, QueryData._Guild._guildInfo.bg_idx);
        _lobbyNotice.Set(QueryData._Guild._guildInfo.notice);
        SetGuildEventPosition(QueryData._Guild._guildPositionBonusNoti);
        SetGuildEventBanquet(QueryData._Guild._guildBanquetNoti);
        SetGuildEventBnousScramble(QueryData._Guild._guildBnousScrambleNoti, QueryData._Guild._guildBonusNoti);
        SetGuildEventBase(SingletonMono<EventNoticeManager>.Instance.IsTabEventNoti());
        SetGuildInfo(QueryData._Guild._guildInfo);
        SetEventButtonList();
        QueryData._Guild.CheckGuildLevelUp();
    }

    void Init()
    {
        // Buttons not configured later, such as EventBase when no base event is used, stay hidden.
        _buttonList.ForEach((o) => { o.Disable(); });
        _emblem.SetActive(false);
        _lobbyNotice.Set(string.Empty);
    }

    void SetGuildInfo(GuildInfoList info)
    {
        _emblem.SetActive(true);
        _guildName.text = GuildHelper.GetDisplayGuildName(info.name, _guildName);
        _guildLevel.text = BLUtils.GetLevelString(info.level);
    }

    void SetGuildEventBanquet(GuildBanquetNoti info)
    {
        // Find returns null if no button has this type, so the list needs a button for each event
        // type configured here.
        GuildFloatingMenuButton button = _buttonList.Find(o => o._eventType == eGuildLobbyEventType.Banquet);
        button.Setup(info.banquet_noti == (int)eNotiState.ON, (eventInfo) =>
        {
            OnClickEvent(eventInfo);
        });
    }

    void SetGuildEventBnousScramble(GuildBonusScrambleNoti scrambleNoti, GuildBonusNoti bonusNoti)
    {
        GuildFloatingMenuButton button = _buttonList.Find(o => o._eventType == eGuildLobbyEventType.BnousContest);
        // The dot shows if any of the three bonus flags is ON.
        bool isNoti = scrambleNoti.scramble_noti == (int)eNotiState.ON ||
                      bonusNoti.guild_bonus_noti == (int)eNotiState.ON ||
                      bonusNoti.guild_jackpot_bonus_noti == (int)eNotiState.ON;
        button.Setup(isNoti, (eventInfo) =>
        {
            OnClickEvent(eventInfo);
        });
    }

    private void SetGuildEventBase(bool isNoti)
    {
        if (SingletonMono<EventController>.Instance.IsUseBaseEvent())
        {
            GuildFloatingMenuButton button = _buttonList.Find(o => o._eventType == eGuildLobbyEventType.EventBase);
            button.Setup(isNoti, (eventInfo) =>
            {
                OnClickEvent(eventInfo);
            });
        }
    }

    void SetGuildEventPosition(GuildPositionBonusNoti info)
    {
        GuildFloatingMenuButton button = _buttonList.Find(o => o._eventType == eGuildLobbyEventType.PositionBnous);
        button.Setup(info.position_bonus_noti == (int)eNotiState.ON, (eventInfo) =>
        {
            OnClickEvent(eventInfo);
        });
    }

    void OnClickEvent(GuildFloatingMenuButton eventInfo)
    {
        switch (eventInfo._eventType)
        {
            case eGuildLobbyEventType.Banquet:
                // The banquet popup reads QueryData._Guild._guildBanqueCheck, so the check is
                // requested first and the popup opens in its callback.
                ServerControl._RealServer.GuildBanquetCheck((o) =>
                {
                    UIManager._Instance.CreateEventBanquetPopup(() => { UpdateUI(); });
                }, QueryData._Guild._guildInfo.guild_no);
                break;
            case eGuildLobbyEventType.BnousContest:
                UIManager._Instance.CreateGuildBnous(() => { UpdateUI(); });
                break;
            case eGuildLobbyEventType.EventBase:
                // Passed a null callback, so closing this popup does not refresh the menu.
                UIManager._Instance.CreateEvent(null);
                break;
            case eGuildLobbyEventType.PositionBnous:
                // Same pattern as the banquet: refresh _guildPositionBonusCheck, then open the
                // popup that reads it.
                ServerControl._RealServer.GuildPositionBonusCheck((o) =>
                {
                    UIManager._Instance.CreateGuildEventPositionPopup(() => { UpdateUI(); });
                }, QueryData._Guild._guildInfo.guild_no);
                break;
        }
    }

    public void OnClickGuildMark()
    {
        GuildLobbyManager manager = FindObjectOfType<GuildLobbyManager>();
        // Does nothing when no lobby manager is in the scene.
        if(manager == null)
        {
            return;
        }
        manager._btnAction.CallBtnAction(eBattleModeType.Guild_Station);
    }

    void UpdateUI()
    {
        ServerControl._RealServer.GuildLobbyInfo((o) =>
        {
            // Setup runs Init again, so each refresh redraws the whole menu and reassigns every
            // button handler.
            Setup();
        }, QueryData._Guild._guildInfo.guild_no);
    }

    private void OnPopExit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }
    #endregion

    #region RollMenu
    void SetEventButtonList()
    {
        UIManager._Instance._MainLobbyRollDownMenu.CreateEventButtonList(_buttonEventList);
    }

    public void BtnEventSmall(GameObject clickObj)
    {
        UIManager._Instance._MainLobbyRollDownMenu.BtnEventSmall(clickObj);
    }
    #endregion


    #region PopupStyle

    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The popup style only hides the menu, while DestorySelf removes it.
    /// </summary>
    public void SetPopupStyle()
    {
        Hide();
    }
    #endregion

}
