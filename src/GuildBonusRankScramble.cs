/*
 * Shows the guild scramble ranking for one tab the same way as GuildBonusRank, but keyed on
 * item_type_idx and read from _guildScrambleGetRank after the scramble rank request returns.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class GuildBonusRankScramble : GuildSubPopupBase
{
    public UIBaseGrid _grid;
    public GameObject _rankingNone;

    public void Create(eGuildBnousScrambleRankingTab tabType)
    {
        _grid.AllHideItemPool();
        // CreateGrid runs only in the reply callback, after the server call completes.
        Network.ServerControl._RealServer.GuildBonusScrambleRank((string o) => { CreateGrid(tabType); }, QueryData._Guild._guildInfo.guild_no);
    }

    private void CreateGrid(eGuildBnousScrambleRankingTab tabType)
    {
        ArrayList dataList = new ArrayList();

        // Rows are sorted by rank, and only those whose item_type_idx equals the tab's enum value
        // are kept; an empty result shows _rankingNone while the grid stays hidden.
        var rankList = QueryData._Guild._guildScrambleGetRank.OrderBy(data => data.rank).ToList();
        rankList.ForEach(obj =>
        {
            if (obj.item_type_idx == (int)tabType)
            {
                var data = QueryData._Guild._guildScrambleGetRank.Find(finder => finder.item_type_idx == obj.item_type_idx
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

    public void OnTab(bool inChecked, eGuildBnousScrambleRankingTab type)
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
