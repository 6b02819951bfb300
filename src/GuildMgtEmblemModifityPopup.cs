/*
 * Changes the guild emblem through a shared emblem creator, which starts with the guild's current
 * color, mark and background selected and shows the change cost from the guild rules table.
 * OnClickChange checks the cost first, then rejects an unchanged emblem, and otherwise sends the
 * three selected elements to the server. Once the change succeeds the top menu is refreshed and
 * the popup closes.
 */
using DataTable;
using PacketModel;
using System;

public class GuildMgtEmblemModifityPopup : GuildPopBase
{
    public GuildEmblemCreateBase _guildEmblemCreater;

    public override void Create(Action onExit)
    {
        base.Create(onExit);
        Setup();
    }

    void Setup()
    {
        this._guildEmblemCreater.Init();
        this._guildEmblemCreater.SetGuildCrateCost(eGuildRulesType.Guild_Emblem_Change_jem_Type, eGuildRulesType.Guild_Emblem_Change_jem);
        this._guildEmblemCreater.SetSelectedGridItemWithPreViewSetup(QueryData._Guild._guildInfo.color_idx, QueryData._Guild._guildInfo.emblem_idx, QueryData._Guild._guildInfo.bg_idx);
    }

    public void OnClickChange()
    {
        // The cost check runs before the unchanged-emblem check, so a player short on currency
        // sees the shortage message even when nothing was changed.
        if (false == EnoughtCreateCost()) return;
        if (this._guildEmblemCreater.IsSameEmblem())
        {
            BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("guild_station_emblem_change_notice1"));
        }
        else
        {                        
            // The selection is read as a dictionary with one entry each for color, mark and
            // background.
            var dic = this._guildEmblemCreater.GetEmblem();
            Network.ServerControl._RealServer.GuildInfoModifyEmblem((string result) =>
            {
                UIManager._Instance.UpdateTopMenu();
                BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("guild_station_emblem_change_notice2"));
                this.Exit();
            }, QueryData._Guild._guildInfo.guild_no, dic[eEmblemElement.color], dic[eEmblemElement.mark], dic[eEmblemElement.bg]);
        }

    }

    bool EnoughtCreateCost()
    {
        // The cost type rule value is compared with a fixed constant, and a match checks gold
        // while anything else checks gems.
        bool isGold = 9020 == (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Emblem_Change_jem_Type);
        int price = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Emblem_Change_jem);

        // 골드 부족
        if (isGold && false == UIContentChecker.IsEnoughGold(price))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_emblem_change_notice3"));
            return false;
        }
        // 보석 부족
        else if(false == isGold && false == UIContentChecker.EnoughtGem(price))
        {
            // For a gem shortage, one callback hides this popup while the gem purchase popup is up
            // and the last one shows it again through ActiveSelf.
            UIContentChecker.EnoughtGemLessGemCreatePop(price, null, null, () => { this.gameObject.SetActive(false); }, null, () => 
            {
                this.ActiveSelf();
            });
            return false;           
        }
        
        return true;
    }

    private void ActiveSelf()
    {
        this.gameObject.SetActive(true);
    }
}
