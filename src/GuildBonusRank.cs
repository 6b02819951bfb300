/*
 * Shows the guild bonus ranking for one tab. Create hides the grid's items and asks the server for
 * rankings. The reply callback then filters the cached list by bonus type and either fills the
 * grid or shows the empty marker.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class GuildBonusRank : GuildSubPopupBase
{
    public UIBaseGrid _grid;
    public GameObject _rankingNone;

    public void Create(eGuildBnousRankingTab tabType)
    {        
        _grid.AllHideItemPool();
        Network.ServerControl._RealServer.GuildBonusRank((string o) => { CreateGrid(tabType); },  QueryData._Guild._guildInfo.guild_no);
    }

    private void CreateGrid(eGuildBnousRankingTab tabType)
    {
        ArrayList dataList = new ArrayList();

        // Sorts by rank ascending, then keeps only the tab's bonus type, e.g. rows (type 1, rank
        // 2), (type 2, rank 1), (type 1, rank 1) on tab 1 give ranks 1, 2.
        var rankList = QueryData._Guild._guildBonusGetRankList.OrderBy(data => data.rank).ToList();
        rankList.ForEach(obj =>
        {
            if (obj.bonus_type == (int)tabType)
            {
                // Find returns the first row with the same type, rank and nickname.
                var data = QueryData._Guild._guildBonusGetRankList.Find(finder => finder.bonus_type == obj.bonus_type
                                                                    && finder.rank == obj.rank
                                                                    && finder.nickname.Equals(obj.nickname));
                dataList.Add(data);
            }
        });

        if (dataList.Count > 0)
        {
            _grid.SetData(dataList);
            BLUtils.SetGameObjectActive(_rankingNone, false);
        }
        else
        {
            BLUtils.SetGameObjectActive(_rankingNone, true);
        }
    }

    public void OnTab(bool inChecked, eGuildBnousRankingTab type)
    {
        if (inChecked)
            Create(type);
    }

    public override void Exit()
    {
        base.Exit();
        _grid.DestroyItemPool();
    }
}
