/*
 * Drives the guild lobby's content buttons on top of the shared lobby button base class. The open
 * level comes from the current guild's level, so Setup does nothing when the player has no guild.
 * A button press goes through BtnAction, which first checks whether that content is open for the
 * guild's level, and then opens the matching guild content, the guild store, or a fallback popup.
 * Visibility, open checks and open levels are all answered from guild-specific helpers and the
 * guild level content table.
 */
using Network;

public class GuildLobbyBtnAction : UILobbyBtnActionBase
{
    public GuildLobbyScreenMove _screenMover;
    public override void Setup()
    {
        // With no guild there is no guild info to read, so base setup is skipped entirely and
        // _openLevel keeps its previous value.
        if(false == QueryData._Guild.HaveGuild())
            return;
        _openLevel = QueryData._Guild._guildInfo.level;
        base.Setup();
    }

    protected override void SetLobbyNotice()
    {
        // The notice alarm is created only once and reused on later calls.
        if (null != _noticeAlarm) return;

        var layer2 = UnityEngine.GameObject.Find("______Layer2");
        this._noticeAlarm = BLUtils.CreateGameObjectWithParent(layer2, "UI/Lobby/UI_Lobby_NoticeAlarm");
    }

    protected override void SetButtonScale(UnityEngine.Transform target)
    {
        // Buttons in this lobby are scaled down to 0.01 on X and Y, with Z left at 1.
        target.localScale = new UnityEngine.Vector3(0.01f, 0.01f, 1);
    }
    public override void SetScreenMoveActive(bool isActive)
    {
        this._screenMover.SetActiveTouchScroll(isActive);
    }
    protected override bool IsShowLobbyButton(eBattleModeType type)
    {
        return BLUtils.IsShowGuildLobbyButton(type);
    }

    protected override bool IsOpenLobbyContent(eBattleModeType type)
    {
        return BLUtils.IsOpenGuildContentsBaseGuildLevel(type);
    }

    protected override int GetContentOpenLevel(eBattleModeType type)
    {
        return GameData.GetTable<DataTable.GuildLevel_Open_Contents>().GetContentOpenLevel(type);
    }

    protected override void BtnAction(eBattleModeType modeType)
    {
        // A locked content shows the closed-content popup, and InitContentType runs as its
        // callback to reset the selected content.
        if (false == BLUtils.IsOpenGuildContentsBaseGuildLevel(modeType))
        {
            // 미개방 길드 컨텐츠 안내
            BLUtils.CreateCloseGuildPop(modeType, new System.Action(this.InitContentType));
            return;
        }
        switch (modeType)
        {
            case eBattleModeType.Guild_BossBattle: this.BtnGuildBoss(); break;
            case eBattleModeType.Guild_Survival: this.BtnGuildSurvival(); break;
            case eBattleModeType.Guild_Station: this.BtnGuildStation(); break;
            case eBattleModeType.Guild_Temple: this.BtnGuildTemple(); break;
            case eBattleModeType.Guild_Develop: this.BtnGuildDevelop(); break;
            case eBattleModeType.Guild_Shop: this.BtnGuildShop(); break;
            // Any mode type outside the six guild contents falls back to the development popup,
            // which also resets the content type.
            default:
                BLUtils.DevPop(new System.Action(this.InitContentType));
                break;
        }
        return;
    }
    /// <summary>
    /// Public entry point that gives outside callers the same open-level check and dispatch as a
    /// button press.
    /// </summary>
    public void CallBtnAction(eBattleModeType modeType)
    {
        this.BtnAction(modeType);
    }

    public void BtnGuildBoss()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildBoss);
    }

    public void BtnGuildSurvival()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildSurvival);
    }

    public void BtnGuildStation()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildManagement);
    }

    public void BtnGuildShop()
    {
        // 길드상점 리스트 체크
        ServerControl._RealServer.ShopGuildList(32, (string result1) =>
        {
            UIManager._Instance.CreateStorePopup(eStoreType.Contents, eStoreCategory.Guild, () => { return; }, null);
        });
    }

    public void BtnGuildTemple()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildTemple);
    }

    public void BtnGuildDevelop()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildDevelopment);
    }

    /// <summary>
    /// Overridden with an empty body, so the guild lobby shows no event double mark.
    /// </summary>
    public override void SetEventDoubleMark() { }
}
