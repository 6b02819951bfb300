/*
 * Builds the rows of the boss reward info popup and hands them to the grid as
 * GuildBoss_InfoRewardData. A nonzero base boss index lists that boss's clear rewards per
 * difficulty, with cleared flags taken from the battle record for the given battle index. Zero
 * lists the all-clear rewards, with flags taken from the guild's current all-clear progress.
 */
using DataTable;
using Model;
using PacketModel;
using System.Collections;
using System.Collections.Generic;
using UIDataModel;
using UnityEngine;

public class UI_Pop_GuildBoss_InfoReward : GuildPopBase
{
    public UIBaseGrid _grid;

    int _baseBossIdx;
    int _battleIdx;

    public void Setup(int baseBossIdx, int battleIdx)
    {
        _baseBossIdx = baseBossIdx;
        _battleIdx = battleIdx;
        SetData();
    }

    void SetData()
    {
        ArrayList list = new ArrayList();

        int count = 0;

        if (_baseBossIdx != 0)
        {
            List<Model.Guild_Boss_Clear_Reward> table = GameData.GetTable<DataTable.Guild_Boss_Clear_Reward>().GetData();
            foreach (Model.Guild_Boss_Clear_Reward obj in table)
            {
                // Rows with Boss_Type_Idx 2 are left out, and one row is added per matching table
                // entry, in table order.
                if (_baseBossIdx == obj.Base_Boss_Idx && obj.Boss_Type_Idx != 2)
                {
                    Model.Guild_Boss_Table bossTable = GameData.GetTable<DataTable.Guild_Boss_Table>().GetBossByBattleIdx(obj.Guild_Boss_Idx);
                    GuildBossList battle = QueryData._Guild.GetGuildBossByBattleIdx(_battleIdx);

                    GuildBoss_InfoRewardData data = new GuildBoss_InfoRewardData();
                    data.Guild_Boss_Difficulty = bossTable.Guild_Boss_Difficulty;
                    data.Reward_Item_Idx_1 = obj.Reward_Item_Idx_1;
                    data.Reward_Item_Idx_2 = obj.Reward_Item_Idx_2;
                    data.Reward_Item_Idx_3 = obj.Reward_Item_Idx_3;
                    data.Reward_Item_Count_1 = obj.Reward_Item_Count_1;
                    data.Reward_Item_Count_2 = obj.Reward_Item_Count_2;
                    data.Reward_Item_Count_3 = obj.Reward_Item_Count_3;
                    // A difficulty counts as cleared when the battle has gone past it, or is on it
                    // with status 2. Example: battle difficulty 3 with status 1 marks the rows of
                    // difficulty 1 and 2 cleared and the row of difficulty 3 not.
                    data.IsCleared = battle != null && (battle.difficulty > bossTable.Guild_Boss_Difficulty || (battle.difficulty == bossTable.Guild_Boss_Difficulty && battle.status == 2));
                    list.Add(data);

                    count++;
                }
            }
        }
        else
        {
            List<Model.Guild_All_Clear_Reward> allTable = GameData.GetTable<DataTable.Guild_All_Clear_Reward>().GetData();
            Model.Guild_All_Clear_Reward currendClearData = QueryData._Guild.GetAllClearReward();

            allTable.ForEach(obj =>
            {
                GuildBoss_InfoRewardData data = new GuildBoss_InfoRewardData();
                data.Guild_Boss_Difficulty = obj.Guild_Boss_Difficulty;
                data.Reward_Item_Idx_1 = obj.Reward_Item_Idx_1;
                data.Reward_Item_Idx_2 = obj.Reward_Item_Idx_2;
                data.Reward_Item_Idx_3 = obj.Reward_Item_Idx_3;
                data.Reward_Item_Count_1 = obj.Reward_Item_Count_1;
                data.Reward_Item_Count_2 = obj.Reward_Item_Count_2;
                data.Reward_Item_Count_3 = obj.Reward_Item_Count_3;
                // Applies the same rule against the current all-clear difficulty, with
                // _isCurrentAllClear deciding the row at equal difficulty.
                data.IsCleared = currendClearData.Guild_Boss_Difficulty > obj.Guild_Boss_Difficulty || (currendClearData.Guild_Boss_Difficulty == obj.Guild_Boss_Difficulty && QueryData._Guild._isCurrentAllClear);
                list.Add(data);
            });
        }

        _grid.SetData(list);
    }

    #region Event
    public void OnClickClose()
    {
        // Exit is inherited from GuildPopBase.
        Exit();
    }
    #endregion
}
