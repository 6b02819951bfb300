/*
 * Shows the player's guild boss awakening item count from QueryData when Setup runs.
 */
using UnityEngine;

public class UI_Pop_GuildBoss_AwakeShield : GuildPopBase
{
    public UILabel _awakeItemCnt;

    public void Setup()
    {
        SetAwakeItemCount();
    }

    void SetAwakeItemCount()
    {
        _awakeItemCnt.text = QueryData._Guild._guildBossUserInfo.awakening_item_cnt.ToString();
    }
}
