/*
 * Fills one row of the scramble grid and drives its countdown and button state. SetData looks up
 * the payment item row for the member cap, starts or stops the timer, picks one of three buttons
 * and sets the item icon with the remaining amount. A click on the row passes its data to
 * _onClickScramble, which the owning tab assigns. A click on the disabled button explains why
 * scrambling is blocked.
 */
using System;
using DataTable;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class GuildBnousScrambleModel : UIGridBaseItem
{
    public UILabel _name;
    public UILabel _remainTime;
    public UILabel _remainCount;
    public UIItemObject _itemInfo;

    public GameObject _btnCanScramble;
    public GameObject _btnDisableScramble;
    public GameObject _btnCompleteScramble;

    public TimeChecker _timeChecker;

    public Action<GuildBonusScrambleList> _onClickScramble;

    /// <summary>
    /// The take_status value that marks the entry as completed.
    /// </summary>
    private const int _constCompleteScarmble = 1;

    public long _uniqueKey { get; set; }
    private GuildBonusScrambleList _info;

    public override long SetBaseGridData(object data)
    {
        base.SetBaseGridData(data);
        return SetData(data as GuildBonusScrambleList);
    }

    public long SetData(GuildBonusScrambleList info)
    {
        Model.Guild_Bouns_Payment_Item item = GameData.GetTable<Guild_Bouns_Payment_Item>().Get(info.payment_item_idx);
        _info = info;
        _name.text = info.nickname;
        _remainCount.text = string.Format("{0} / {1}", info.remain_member_cnt, item.Bonus_User_Count);

        SetTimeChecker();
        SetScrambleButton();
        SetScrambleItem();

        _uniqueKey = BLUtils.GetUniqueIndex();

        return _uniqueKey;
    }

    private void SetTimeChecker()
    {
        if (CanScramble() == false || IsComplete())
        {
            _timeChecker.Stop();
            // A blocked or completed entry gets no countdown and an empty time label.
            _remainTime.text = string.Empty;
            return;
        }

        // remain_time is scaled by 10,000,000, the number of 100 ns ticks in a second, so 90
        // becomes 900,000,000. The time-out and tick callbacks then update this row.
        _timeChecker.SetTimeChecker(_info.remain_time * 10000000L, SetTimeOverScramble, SetTimeLabel);
    }

    private void SetScrambleItem()
    {
        RewardItemInfo itemInfo = GameData.GetTable<Guild_Bouns_Payment_Item>().GetScrambleItem(_info.payment_item_idx);
        // The count shown is the entry's remaining bonus value, not an amount from the table.
        _itemInfo.SetCommonStyle(itemInfo._index, _info.bonus_remain_value);
    }

    private bool CanScramble()
    {
        // Scrambling needs members left, time left, no earlier completion and a daily scramble
        // count left for the player.
        return _info.remain_member_cnt > 0
               && _info.remain_time > 0
               && _info.take_status != _constCompleteScarmble
               && QueryData._Guild.IsRemainScrambleCount();
    }

    private bool IsComplete()
    {
        return _info.take_status == _constCompleteScarmble;
    }

    private void SetScrambleButton()
    {
        _btnCanScramble.SetActive(false);
        _btnCompleteScramble.SetActive(false);
        _btnDisableScramble.SetActive(false);

        // Exactly one button is active. Completion wins over availability, and any other state
        // shows the disabled button.
        if (IsComplete())
        {
            _btnCompleteScramble.SetActive(true);
        }
        else if (CanScramble())
        {
            _btnCanScramble.SetActive(true);
        }
        else
        {
            _btnDisableScramble.SetActive(true);
        }

        // The time label is cleared here in every state; after this, only SetTimeLabel or
        // SetTimeOverScramble write it.
        _remainTime.text = string.Empty;
    }

    private void SetTimeOverScramble()
    {
        _btnCanScramble.SetActive(false);
        _btnCompleteScramble.SetActive(false);
        _btnDisableScramble.SetActive(true);
        _remainTime.text = DataString.GetUIString("guild_bonus_payments_time_out");
    }

    private void SetTimeLabel()
    {
        _remainTime.text = DataString.GetUIString("guild_bonus_scramble_1", "<>value<>", _timeChecker.ToStringHourMinSec());
    }

    public void OnClickScramble()
    {
        if (_onClickScramble != null)
            _onClickScramble(_info);
    }

    public void OnClickDisable()
    {
        // Count problems win over time-out. With no daily count or no members left, the count
        // message shows; otherwise the time-out message shows if time ran out. Other cases, such
        // as a completed entry, show nothing.
        bool isTimeOver = _info.remain_time == 0 || _timeChecker._TimeSpan.Seconds == 0;

        if (QueryData._Guild.IsRemainScrambleCount() == false || _info.remain_member_cnt == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_count_null"));
        }
        else if (isTimeOver)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_time_out"));
        }
    }
}
