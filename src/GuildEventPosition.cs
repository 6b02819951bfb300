/*
 * Shows the guild position bonus popup: the player's position name, nickname, up to four reward
 * items, and a reward button in one of three states. Claim state comes from
 * QueryData._Guild._guildPositionBonusCheck, where a permission index of 0 means the player holds
 * no position. Rewards come from the Guild_Position_Bonus row for that position and the guild
 * level. Setup first hides every button and item slot, because the later steps only switch on what
 * applies. RewardButton sends the claim only for a position holder with an unclaimed bonus; the
 * callback shows the items, adds them locally and reruns Setup.
 */
using System.Collections.Generic;
using UnityEngine;
using Model;
using DataTable;
using PacketModel;
using Network;
using QueryForm;
using Guild_Position_Bonus = Model.Guild_Position_Bonus;
using Guild_Member_Position = DataTable.Guild_Member_Position;

public class GuildEventPosition : GuildPopBase
{
    public UILabel _guildPositionText;
    public UILabel _guildNickNameText;
    public GameObject[] _rewardButton;
    public UIDataModel.UIItemObject[] _itemInfo;

    /// <summary>
    /// Position grade taken from permission_idx. A value of 0 is treated as holding no position.
    /// </summary>
    private int _myGrade;
    private string _gradeName;
    private bool _isMember;
    /// <summary>
    /// True while the bonus is unclaimed (position_bonus_check 0).
    /// </summary>
    private bool _isReward;
    private GuildSystem _guildData;
    private GuildPositionBonusCheck _guildBonusInfo;
    private GuildInfoList _guildInfo;

    public override void Create(System.Action exitCallback)
    {
        base.Create(exitCallback);
    }

    public void Setup()
    {
        // Must come first, because SetRewardItem only switches slots on and slots from a previous
        // draw would otherwise stay visible.
        ResetInfo();
        SetChangeData();
        SetInfo();
    }

    public void RewardButton()
    {
        if (!_isMember)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_master_chage_notice_2"));
        }
        else if (!_isReward)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_gong_already_reward"));
        }
        else
        {
            ServerControl._RealServer.GuildPositionBonusGet((o) =>
            {
                OnClickGet();
            }, GuildInfo().guild_no);
        }
    }

    void ResetInfo()
    {
        for (int i = 0; i < _rewardButton.Length; i++)
        {
            BLUtils.SetGameObjectActive(_rewardButton[i], false);
        }
        for (int i = 0; i < _itemInfo.Length; i++)
        {
            BLUtils.SetGameObjectActive(_itemInfo[i].gameObject, false);
        }
    }

    void SetChangeData()
    {
        _guildBonusInfo = GuildData()._guildPositionBonusCheck;
        _myGrade = _guildBonusInfo.permission_idx;
        _isReward = _guildBonusInfo.position_bonus_check == 0;
        _isMember = _myGrade != 0;
        // Looked up even for grade 0, in which case the labels show the non-member strings
        // instead.
        _gradeName = GameData.GetTable<Guild_Member_Position>().GetGradeText((eGuildMemberGrade)_myGrade);
    }

    void SetInfo()
    {
        SetLabelInfo();
        SetRewardButton();
        SetRewardItem();
    }

    void SetLabelInfo()
    {
        string position = !_isMember ? DataString.GetUIString("ui_string_not") : DataString.GetUIString("guild_position_bonus_3"
            , "<>value<>", _gradeName);
        string nickName = !_isMember ? DataString.GetUIString("guild_station_master_chage_notice_2") : DataString.GetUIString("guild_position_bonus_2"
            , "<>value<>", QueryData._HeroInfo._MemberInfo.nickname);
        BLUtils.SetLabelText(_guildPositionText, position);
        BLUtils.SetLabelText(_guildNickNameText, nickName);
    }

    void SetRewardButton()
    {
        // Button 0 means claimable, button 1 means no position, and button 2 means already
        // claimed.
        BLUtils.SetGameObjectActive(_rewardButton[0], _isMember && _isReward);
        BLUtils.SetGameObjectActive(_rewardButton[1], !_isMember);
        BLUtils.SetGameObjectActive(_rewardButton[2], _isMember && !_isReward);
    }

    void SetRewardItem()
    {
        // GetRewardInfo always has four rows, so this draws min(4, slot count) slots.
        int min = GetRewardInfo().GetLength(0) <= _itemInfo.Length ? GetRewardInfo().GetLength(0) : _itemInfo.Length;
        for (int i = 0; i < min; i++)
        {
            // A row with a zero item index or a zero count is skipped, and its slot stays hidden.
            if (IsItemData(i))
            {
                _itemInfo[i].SetCommonStyle(GetRewardInfo()[i, 0], GetRewardInfo()[i, 1]);
                _itemInfo[i].SetUseToolTip();
                BLUtils.SetGameObjectActive(_itemInfo[i].gameObject, true);
            }
        }
    }

    void OnClickGet()
    {
        UIPopRewardGet uiPopReward = UIManager._Instance.CreateRewardPop(eRewardType.Item,
                                                                         eRewardTitle.congratulations,
                                                                         null,
                                                                         UIPopup.ePopLayer.Layer_1);
        List<int> itemIndexes = new List<int>();
        List<int> itemAmounts = new List<int>();
        uiPopReward._RewardModel.SetRewardComment(DataString.GetUIString("guild_position_bonus_4", "<>value<>", _gradeName), string.Empty, string.Empty);
        uiPopReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        // Loops over all four rows without capping at the slot count, so the popup and the
        // inventory get every non-empty row.
        for (int i = 0; i < GetRewardInfo().GetLength(0); i++)
        {
            if (IsItemData(i))
            {
                itemIndexes.Add(GetRewardInfo()[i, 0]);
                itemAmounts.Add(GetRewardInfo()[i, 1]);
                // Updates the local hero inventory for each granted item.
                QueryData._HeroInfo.UpdateItem(GetRewardInfo()[i, 0], GetRewardInfo()[i, 1]);
            }
        }
        uiPopReward._RewardModel.SetItem(itemIndexes.ToArray(), itemAmounts.ToArray());
        // Setup rereads the claim flag from QueryData._Guild and redraws the popup.
        Setup();
        UIManager._Instance.UpdateTopMenu();
    }

    bool IsItemData(int idx)
    {
        return GetRewardInfo()[idx, 0] != 0 && GetRewardInfo()[idx, 1] != 0;
    }

    int[,] GetRewardInfo()
    {
        // Builds a new 4-by-2 array on each call, with the item index in column 0 and the count in
        // column 1. GetReward runs for every cell and searches the table each time.
        int[,] rewardInfo = new int[,]{ {GetReward().Reward_Item_Idx1, GetReward().Reward_Item_Count1},
                                        {GetReward().Reward_Item_Idx2, GetReward().Reward_Item_Count2},
                                        {GetReward().Reward_Item_Idx3, GetReward().Reward_Item_Count3},
                                        {GetReward().Reward_Item_Idx4, GetReward().Reward_Item_Count4} };
        return rewardInfo;
    }

    Guild_Position_Bonus GetReward()
    {
        List<Guild_Position_Bonus> dataList = GameData.GetTable<DataTable.Guild_Position_Bonus>().GetData();
        // Without a position, the last Novice row is used regardless of guild level. With a
        // position, the first row matching both the grade and the guild level is used.
        return !_isMember ? dataList.FindLast(o => o.Guild_Position_Idx == (int)eGuildMemberGrade.Novice) :
            dataList.Find(o => o.Guild_Position_Idx == _myGrade && o.Guild_Level == GuildInfo().level);
    }

    GuildSystem GuildData()
    {
        if (_guildData == null)
        {
            // Cached on first use and reused afterwards.
            _guildData = QueryData._Guild;
        }
        return _guildData;
    }

    GuildInfoList GuildInfo()
    {
        if (_guildInfo == null)
        {
            _guildInfo = GuildData()._guildInfo;
        }
        return _guildInfo;
    }
}
