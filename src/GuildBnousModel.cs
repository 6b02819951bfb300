/*
 * Displays one guild bonus pool (gold, jam or jackpot) and claims its reward. Setup uses its type
 * argument to cast the info object, then writes the amount, the member count, the progress gauge
 * and which status object is visible. The gauge, button and claim rules are decided by the
 * inspector-set _modelType, not by that argument. A claim asks the server for the reward, then
 * runs the owner's callback, adds the granted item to the hero and shows a reward popup.
 */
using System;
using System.Collections.Generic;
using Network;
using PacketModel;
using UnityEngine;

public class GuildBnousModel : MonoBehaviour
{
    public eGuildBnousType _modelType;
    public UILabel _total;
    public UILabel _remainCount;
    public UILabel _bestGetUserName;
    public UIGagueInfo _gague;
    public GameObject _infoText;
    public GameObject _rewardDone;
    public GameObject _existReward;

    /// <summary>
    /// Setup fills only one of these two, depending on its type argument; the claim handler reads
    /// the one that matches _modelType.
    /// </summary>
    private GuildBonusOpenInfo _goldJamInfo;
    private GuildBonusJackpotOpenInfo _jackpotInfo;
    /// <summary>
    /// Runs after a successful claim, before the reward popup is created.
    /// </summary>
    private Action _onGetReward;

    // ReSharper disable once InconsistentNaming
    private int _constOpened = 1; //개봉완료
    private int _constDailyClose = 2; //지급종료

    public void Setup(object info, eGuildBnousType type, Action onGetReward)
    {
        _onGetReward = onGetReward;

        if (type == eGuildBnousType.Jackpot)
        {
            _jackpotInfo = info as GuildBonusJackpotOpenInfo;
            // Before the pool is opened it shows its full total; once open_status equals
            // _constOpened it shows what is left. For example, a total of 10,000 with 4,000
            // remaining shows 10,000 until opened, then 4,000.
            int totalValue = _jackpotInfo.open_status != _constOpened
                                 ? _jackpotInfo.bonus_total_value
                                 : _jackpotInfo.bonus_remain_value;
            SetBaseUI(totalValue, _jackpotInfo.remain_member_cnt, _jackpotInfo.total_member_cnt, _jackpotInfo.nickname);
            // Jackpot has no progress gauge, so 0 and 0 are passed and SetGagueType hides the
            // gauge.
            SetGagueType(0, 0, _jackpotInfo.open_status);
            SetButton(_jackpotInfo.open_status, _jackpotInfo.take_status, _jackpotInfo.remain_member_cnt > 0);
            return;
        }

        _goldJamInfo = info as GuildBonusOpenInfo;
        int goldjamTotalValue = _goldJamInfo.open_status != _constOpened
                                    ? _goldJamInfo.bonus_total_value
                                    : _goldJamInfo.bonus_remain_value;
        SetBaseUI(goldjamTotalValue, _goldJamInfo.remain_member_cnt, _goldJamInfo.total_member_cnt, _goldJamInfo.nickname);
        SetGagueType(_goldJamInfo.now_value, _goldJamInfo.need_value, _goldJamInfo.open_status);
        SetButton(_goldJamInfo.open_status, _goldJamInfo.take_status, _goldJamInfo.remain_member_cnt > 0);
    }

    private void SetBaseUI(int bonus_total_value, int remain_member_cnt, int total_member_cnt, string nickName)
    {
        _total.text = BLUtils.SetCommaString(bonus_total_value);
        _remainCount.text = string.Format("{0} / {1}", remain_member_cnt, total_member_cnt);
        _bestGetUserName.text = nickName;
    }

    private void SetGagueType(int currentValue, int maxValue, int isOpenStatus)
    {
        // Hidden for jackpot pools and for pools that are opened or closed for the day, so only a
        // pool that is still filling shows progress.
        if (_modelType == eGuildBnousType.Jackpot || isOpenStatus == _constOpened ||
            isOpenStatus == _constDailyClose)
        {
            _gague.Hide();
            return;
        }

        // The fill ratio is now over need. For example, 300 of 1,000 gives 0.3 with the label "300
        // / 1000".
        _gague.Setup((float) currentValue / maxValue, string.Format("{0} / {1}", currentValue, maxValue));
        _gague.Show();
    }

    private void SetButton(int isOpenStatus, int takeStatus, bool isRemainCount)
    {
        // For jackpot, the info text shows until the pool is opened. The claimed and claimable
        // markers both need an opened pool with members left: take_status above 0 shows claimed
        // and 0 shows claimable. For example, open_status 1, take_status 0 and 3 members left show
        // the claim button.
        _infoText.SetActive(_modelType == eGuildBnousType.Jackpot && isOpenStatus != _constOpened);
        _rewardDone.SetActive(isOpenStatus == _constOpened && takeStatus > 0 && isRemainCount);
        _existReward.SetActive(isOpenStatus == _constOpened && takeStatus == 0 && isRemainCount);

        if (_modelType != eGuildBnousType.Jackpot)
        {
            // For gold and jam this replaces the earlier info text rule: the text shows only when
            // the pool is closed for the day and no members are left.
            _infoText.SetActive(isOpenStatus == _constDailyClose && isRemainCount == false);
        }
    }

    public void OnClickReward()
    {
        // Gold and jam both claim through GuildBonusGet with the pool's bonus_type and differ only
        // in the popup description key. Jackpot uses GuildBonusJackpotGet with its
        // jackpot_bonus_idx. Each callback reads the reward item and amount from QueryData._Guild
        // after the server replies.
        if (_modelType == eGuildBnousType.Gold)
        {
            ServerControl._RealServer.GuildBonusGet((result) =>
                                                    {
                                                        OnReward();
                                                        CreatReward(QueryData._Guild._guildBonusReward.bonus_item_idx,
                                                                    QueryData._Guild._guildBonusReward.bonus_take_value,
                                                                    DataString.GetUIString("guild_bonus_bonus_reward_1"));
                                                    }, (QueryData._Guild._guildInfo.guild_no), _goldJamInfo.bonus_type);
        }
        else if (_modelType == eGuildBnousType.Jam)
        {
            ServerControl._RealServer.GuildBonusGet((result) =>
                                                    {
                                                        OnReward();
                                                        CreatReward(QueryData._Guild._guildBonusReward.bonus_item_idx,
                                                                    QueryData._Guild._guildBonusReward.bonus_take_value,
                                                                    DataString.GetUIString("guild_bonus_bonus_reward_2"));
                                                    }, (QueryData._Guild._guildInfo.guild_no), _goldJamInfo.bonus_type);
        }
        else if (_modelType == eGuildBnousType.Jackpot)
        {
            ServerControl._RealServer.GuildBonusJackpotGet((result) =>
                                                           {
                                                               OnReward();
                                                               CreatReward(QueryData._Guild._guildBonusJackpotReward.bonus_item_idx, 
                                                                           QueryData._Guild._guildBonusJackpotReward.bonus_take_value,
                                                                           DataString.GetUIString("guild_bonus_bonus_reward_3"));
                                                           }, (QueryData._Guild._guildInfo.guild_no), _jackpotInfo.jackpot_bonus_idx);
        }
    }

    private void OnReward()
    {
        if (_onGetReward != null)
            _onGetReward();
    }

    /// <summary>
    /// Builds a one-item reward list, adds that item to the hero's items locally and shows the
    /// reward popup with the given description.
    /// </summary>
    private void CreatReward(int itemIdx, int itemCount, string desc)
    {
        List<ItemInfo> rewardList = new List<ItemInfo>();
        rewardList.Add(new ItemInfo() {item_index = itemIdx, item_count = itemCount});
        QueryData._HeroInfo.AddItem(itemIdx, itemCount);

        UIManager._Instance.CreatePackageItemPopupRewardGet(rewardList, desc);
    }
}
