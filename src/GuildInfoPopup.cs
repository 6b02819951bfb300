/*
 * Fills a guild detail popup from one of four packet types. Each Setup overload copies the same
 * emblem, member count, name, levels, leader name and introduction fields. Each Setup also
 * registers OnClose with the Android back-key manager, and OnClose destroys the popup and removes
 * that registration.
 */
using UnityEngine;
using Model;
using PacketModel;
using Network;
using QueryForm;
public class GuildInfoPopup : MonoBehaviour
{
    public UILabel _guildName;
    public UILabel _guildLv;
    public UILabel _guildMemeberInfo;
    public UILabel _guildIntroduce;
    public UILabel _guildMasterLv;
    public UILabel _guildMasterName;
    public GuildEmblem _guildEmblem;

    public void Setup(GuildRecommandList data)
    {
        _guildEmblem.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);
        // Only the current member count is shown.
        _guildMemeberInfo.text = data.now_member_cnt.ToString();
        _guildName.text = GuildHelper.GetDisplayGuildName(data.name, _guildName);
        _guildLv.text = BLUtils.GetLevelString(data.level);
        _guildMasterLv.text = BLUtils.GetLevelString(data.leader_level);
        _guildMasterName.text = data.leader_name;
        _guildIntroduce.text = data.introduce;
        // Registered so that the back key runs OnClose.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClose);
    }

    public void Setup(GuildInviteListForUser data)
    {
        _guildEmblem.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);
        _guildMemeberInfo.text = data.now_member_cnt.ToString();
        _guildName.text = GuildHelper.GetDisplayGuildName(data.name, _guildName);
        _guildLv.text = BLUtils.GetLevelString(data.level);
        _guildMasterLv.text = BLUtils.GetLevelString(data.leader_level);
        _guildMasterName.text = data.leader_name;
        _guildIntroduce.text = data.introduce;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClose);
    }

    public void Setup(GuildArenaGuildRankTop data)
    {
        _guildEmblem.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);
        _guildMemeberInfo.text = data.now_member_cnt.ToString();
        _guildName.text = GuildHelper.GetDisplayGuildName(data.name, _guildName);
        _guildLv.text = BLUtils.GetLevelString(data.level);
        _guildMasterLv.text = BLUtils.GetLevelString(data.leader_level);
        _guildMasterName.text = data.leader_name;
        _guildIntroduce.text = data.introduce;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClose);
    }

    public void Setup(GuildAwakeningBossDamageRank data)
    {
        _guildEmblem.SetEmblem(data.color_idx, data.emblem_idx, data.bg_idx);
        _guildMemeberInfo.text = data.now_member_cnt.ToString();
        _guildName.text = GuildHelper.GetDisplayGuildName(data.name, _guildName);
        _guildLv.text = BLUtils.GetLevelString(data.level);
        _guildMasterLv.text = BLUtils.GetLevelString(data.leader_level);
        _guildMasterName.text = data.leader_name;
        _guildIntroduce.text = data.introduce;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClose);
    }

    public void OnClose()
    {
        // Unity defers Destroy to the end of the frame, so the back-key removal after it still
        // runs.
        Destroy(this.gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClose);
    }
}
