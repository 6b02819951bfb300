/*
 * The diary tab requests the guild diary instead of the management info, then copies every diary
 * entry into the grid, in list order.
 */
using System.Collections;
using UnityEngine;

public class GuildMgtTabDiary : GuildMgtTabBase
{
    public UIBaseGrid _grid;

    public override void Create()
    {
        Setup();

    }

    /// <summary>
    /// This override replaces the base request, so there is no online check and no alarm update.
    /// </summary>
    protected override void Setup()
    {
        
        Network.ServerControl._RealServer.GuildDiary((o) =>
        {

            SetupUI();

        },
        QueryData._Guild._guildInfo.guild_no);
    }

    protected override void SetupUI()
    {
        CreateGrid();
    }
    private void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
       for(int i = 0; i < QueryData._Guild._guildDiaryList.Count; i ++)
        {
           dataList.Add(QueryData._Guild._guildDiaryList[i]);
        }
        _grid.SetData(dataList);
    }

    public override void Exit()
    {
        _grid.DestroyItemPool();
    }
}
