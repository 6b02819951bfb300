/*
 * Runs the bonus giving tab. After the server returns payment info, each give entry is enabled and
 * given its callbacks, then any entry whose payment type has no buyable item in the table is
 * disabled. Each entry's refresh callback is this Setup, so finishing a give repeats the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using Network;

public class GuildBonusTabGet : GuildBonusTabBase
{
    public List<GuildBnousGiveModel> _modelList;
    public UIToggle _scrambleTab;

    public override void Create()
    {
        ServerControl._RealServer.GuildBonusPaymentInfo((o) => { Setup(); }, QueryData._Guild._guildInfo.guild_no);
    }

    private void Setup()
    {
        int gem = 100;
        _modelList.ForEach(o =>
                           {
                               o.Setup(Setup, MoveScrambleTab);
                           });

        // Without payment info, every entry stays enabled.
        if (QueryData._Guild._guildBonusPaymentInfoList == null)
            return;

        var canBuyItemList = GameData.GetTable<Guild_Bouns_Payment_Item>()
                                     .GetCanBuyList(gem,
                                                    QueryData._Guild._guildBonusPaymentInfoList);
        _modelList.ForEach(o =>
        {
            // An entry matches an item when its _type cast to int equals Payment_Type_Idx.
            var buyableCount = canBuyItemList.Count(finder => finder.Payment_Type_Idx == (int) o._type);
            if (buyableCount == 0)
            {
                o.SetDisable();
            }
        });
    }

    private void MoveScrambleTab()
    {
        _scrambleTab.Set(true, true);
    }

    public override void Exit()
    {
    }
}
