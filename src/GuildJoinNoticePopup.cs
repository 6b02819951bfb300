/*
 * Popup showing a guild's level, name and emblem from a GuildInfoListForMainLobby data model;
 * closing it, by button or back key, enters the guild screen after the base close.
 */
using System;

public class GuildJoinNoticePopup : GuildSubPopupBase
{
    public UILabel _guildLv;

    public UILabel _guildName;

    public GuildEmblem _emblem;

    private PacketModel.GuildInfoListForMainLobby _guildInfo;

    public override void Create(object dataModel, Action onExit)
    {
        base.Create(dataModel, onExit);
        // The as cast yields null for any other type, and Setup then throws on its first field
        // read.
        Setup(dataModel as PacketModel.GuildInfoListForMainLobby);
    }

    private void Setup(PacketModel.GuildInfoListForMainLobby info)
    {
        _guildInfo = info;
        _guildLv.text = BLUtils.GetLevelString(_guildInfo.level);
        _guildName.text = GuildHelper.GetDisplayGuildName(info.name, _guildName);
        _emblem.SetEmblem(_guildInfo.color_idx, _guildInfo.emblem_idx, _guildInfo.bg_idx);
    }

    public void OnClickExit()
    {
        Exit();
    }

    public override void Exit()
    {
        base.Exit();
        UIManager._Instance.EnterGuild();
    }
}
