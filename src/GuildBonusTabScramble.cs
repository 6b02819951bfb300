/*
 * Runs the scramble tab: it loads the guild's scramble list from the server, shows it in a sorted
 * grid with the daily count, and handles scramble clicks. Each grid row's click goes to
 * OnClickScramble, which checks the daily count and asks the server to scramble. On reply it
 * rebuilds the grid and count, grants the reward locally with a popup, and refreshes the alarm and
 * top menu. Exit frees the grid's pooled items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using Network;
using PacketModel;
using UnityEngine;

public class GuildBonusTabScramble : GuildBonusTabBase
{
    public UIBaseGrid _grid;
    public GameObject _noData;
    public UILabel _scrambleCountInfo;

    public override void Create()
    {
        _noData.SetActive(false);

        ServerControl._RealServer.GuildBonusScrambleList((o) =>
                                                         {
                                                             CreateGrid();
                                                             SetScrambleCountInfo();

                                                             OnUpdateAlarm();
                                                         }, (QueryData._Guild._guildInfo.guild_no));
    }

    /// <summary>
    /// draw list on screen
    /// </summary>
    private void CreateGrid()
    {
        // The empty-list notice follows the raw list; the grid is still built, just with no rows.
        _noData.SetActive(QueryData._Guild._guildBonusScrambleList.Count == 0);

        ArrayList dataList = new ArrayList();

        // Untaken entries (lower take_status) come first, then those with more time left, then
        // those with more members left. For example, two untaken entries with 300 and 120 seconds
        // left show 300 first.
        List<GuildBonusScrambleList> list = QueryData._Guild._guildBonusScrambleList
                                                     .OrderBy(data => data.take_status)
                                                     .ThenByDescending(data => data.remain_time)
                                                     .ThenByDescending(data => data.remain_member_cnt)
                                                     .ToList();
        list.ForEach(o =>
        {
            // Each sorted entry is matched back to the list item with the same remain_time and
            // scramble_idx; Find returns the first such item.
            var info =
                QueryData._Guild._guildBonusScrambleList.Find(finder
                                                              => finder.remain_time == o.remain_time &&
                                                                 finder.scramble_idx == o.scramble_idx);
            dataList.Add(info);
        });

        _grid.SetData(dataList);
        var _objectList_Gem = _grid.GetAllItemObject();
        // The click handler is attached to every item object returned after SetData, on each
        // rebuild.
        _objectList_Gem.ForEach(o =>
                                {
                                    GuildBnousScrambleModel model = o as GuildBnousScrambleModel;
                                    model._onClickScramble = OnClickScramble;
                                });
    }

    private void SetScrambleCountInfo()
    {
        int maxScrambleCount = QueryData._Guild.GetDailyMaxScrambleCount();
        // Shows the remaining count over the daily maximum. For example, a maximum of 5 with 2
        // used shows "3 / 5".
        _scrambleCountInfo.text = string.Format("{0} / {1}",
                                                maxScrambleCount - QueryData._Guild._guildBonusScramebleCount
                                                                   .user_scramble_count, maxScrambleCount);
    }

    private void OnClickScramble(GuildBonusScrambleList info)
    {
        // This is checked before any server call; with no count left, only the error dialog shows.
        if (QueryData._Guild.IsRemainScrambleCount() == false)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_count_null"));
            return;
        }

        // On reply, the grid and count are rebuilt from QueryData._Guild before the reward popup,
        // and then the alarm and top menu are refreshed.
        ServerControl._RealServer.GuildBonusScrambleGet((result) =>
                                                        {
                                                            CreateGrid();
                                                            SetScrambleCountInfo();
                                                            CreatReward(info);

                                                            OnUpdateAlarm();
                                                            UIManager._Instance.UpdateTopMenu();
                                                        }, (QueryData._Guild._guildInfo.guild_no), info.scramble_idx, info.payment_item_idx);
    }

    private void CreatReward(GuildBonusScrambleList info)
    {
        GuildBonusUserScrambleGetInfo item = QueryData._Guild._guildBonusScramebleGetInfo;
        Model.Guild_Bouns_Payment_Item itemInfo = GameData.GetTable<Guild_Bouns_Payment_Item>().Get(info.payment_item_idx);
        // Payment_Type_Idx indexes this array, so values 1 to 3 pick the popup description key for
        // the scramble.
        string[] keyValue = new string[] {string.Empty, "guild_bonus_scramble_9", "guild_bonus_scramble_10", "guild_bonus_scramble_11"};

        List<ItemInfo> rewardList = new List<ItemInfo>();
        rewardList.Add(new ItemInfo() {item_index = item.bonus_item_idx, item_count =  item.bonus_item_value});
        // The granted item and amount come from the scramble get info in QueryData._Guild, not
        // from the table row, and are added to the hero locally.
        QueryData._HeroInfo.AddItem(item.bonus_item_idx, item.bonus_item_value);

        UIManager._Instance.CreatePackageItemPopupRewardGet(rewardList, DataString.GetUIString(keyValue[itemInfo.Payment_Type_Idx]));
    }

    public void OnClickRanking()
    {
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildBouns_Scramble_Rank);
        GuildBonusRankScramble popup = obj.GetComponent<GuildBonusRankScramble>();
        // The ranking popup is opened with a callback that does nothing.
        popup.Create(() => {});
    }
    
    public override void Exit()
    {
        _grid.DestroyItemPool();
    }
}
