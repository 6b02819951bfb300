/*
 * Shows the guild banquet popup: the daily guild contribution against the goal from Guild_Rules,
 * the reward item, a reward button in one of three states, and a countdown to the reset. Setup
 * runs SetData first because the goal and the 60-second wait are set only there. SetInfo then
 * rereads the banquet check data from QueryData._Guild and redraws everything. RewardButton tests
 * open, complete and unclaimed in that order and sends the claim only when all three pass; its
 * callback shows the reward and calls SetInfo again. The countdown coroutine relabels once a
 * minute, taking 60 seconds off the local remaining time on each tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Model;
using DataTable;
using PacketModel;
using Network;
using QueryForm;
using Guild_banquet = Model.Guild_banquet;
using Guild_Rules = DataTable.Guild_Rules;

public class GuildEventBanquet : GuildPopBase
{
    public UILabel _resetTimeLabelText;
    public GameObject[] _openInfoObj;
    public GameObject[] _rewardButton;
    public UIDataModel.UIItemObject _itemInfoObj;
    public UISlider _completeSlider;
    public UILabel _completeLabelText;
    public GameObject _completeObj;

    private int _delayTime;
    /// <summary>
    /// Seconds left until the reset, counted down locally between refreshes.
    /// </summary>
    private int _resetTime;
    private float _maxValue;
    private float _currentValue;
    private bool _isComplete;
    private bool _isOpen;
    /// <summary>
    /// True while the reward is still unclaimed (rewardcheck 0), whether or not the banquet is open
    /// or complete.
    /// </summary>
    private bool _isReward;
    private WaitForSeconds _waitForSeconds;
    private Coroutine _resetTimeCoroutine;
    private GuildBanquetCheck _banquetInfo;
    private GuildInfoList _guildInfo;
    /// <summary>
    /// Reward row, looked up once on first use.
    /// </summary>
    private Guild_banquet _rewardData;

    public override void Create(System.Action exitCallback)
    {
        base.Create(exitCallback);
    }

    public void Setup()
    {
        SetData();
        SetInfo();
    }

    public void RewardButton()
    {
        if (!_isOpen)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_banquet_2"));
        }
        else if (!_isComplete)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_banquet_notice_1"));
        }
        else if (!_isReward)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_gong_already_reward"));
        }
        else
        {
            ServerControl._RealServer.GuildBanquetGetReward((o) =>
            {
                OnClickGet();
            }, GuildInfo().guild_no);
        }
    }

    void SetInfo()
    {
        SetChangeData();
        SetOpenInfo();
        SetRewardButton();
        SetRewardItem();
        SetCompleteInfo();
        // Only one countdown chain may run. Without stopping the old one, each SetInfo would add
        // another loop taking 60 seconds off _resetTime every minute.
        if (_resetTimeCoroutine != null)
        {
            StopCoroutine(_resetTimeCoroutine);
        }
        _resetTimeCoroutine = StartCoroutine(SetResetTime());
    }

    void SetData()
    {
        _delayTime = 60;
        _waitForSeconds = new WaitForSeconds(_delayTime);
        _maxValue = GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Banquet_Contribution_Count);
    }

    void SetChangeData()
    {
        _banquetInfo = QueryData._Guild._guildBanqueCheck;
        _resetTime = _banquetInfo.end_check_time;
        // A negative contribution counts as 0.
        _currentValue = _banquetInfo.guild_daily_contribution >= 0 ? _banquetInfo.guild_daily_contribution : 0;
        _isComplete = _currentValue >= _maxValue;
        _isOpen = _banquetInfo.nowbanquet == 1;
        _isReward = _banquetInfo.rewardcheck == 0;
    }

    void SetOpenInfo()
    {
        BLUtils.SetGameObjectActive(_openInfoObj[0], _isOpen);
        BLUtils.SetGameObjectActive(_openInfoObj[1], !_isOpen);
    }

    void SetRewardButton()
    {
        // Button 0 means claimable, button 1 not yet available, and button 2 already claimed. When
        // the reward is claimed but the banquet is closed or incomplete, all three stay hidden.
        BLUtils.SetGameObjectActive(_rewardButton[0], _isOpen && _isComplete && _isReward);
        BLUtils.SetGameObjectActive(_rewardButton[1], (!_isOpen || !_isComplete) && _isReward);
        BLUtils.SetGameObjectActive(_rewardButton[2], _isOpen && _isComplete && !_isReward);
    }

    void SetRewardItem()
    {
        // GetReward reads _banquetInfo, so it has to run after SetChangeData, as SetInfo orders
        // it.
        _itemInfoObj.SetCommonStyle(GetReward().Reward_Item_Idx, GetReward().Reward_Item_Count);
        _itemInfoObj.SetUseToolTip();
    }

    void SetCompleteInfo()
    {
        // The label caps at the goal, e.g. 150 of 100 shows "100/100", while the slider gets the
        // raw ratio 1.5.
        float value = _currentValue > _maxValue ? _maxValue : _currentValue;
        string label = string.Format("{0}/{1}", value, _maxValue);
        BLUtils.SetLabelText(_completeLabelText, label);
        BLUtils.SetGameObjectActive(_completeObj, _isComplete);
        _completeSlider.value = (_currentValue / _maxValue);
    }

    void OnClickGet()
    {
        UIPopRewardGet uiPopReward = UIManager._Instance.CreateRewardPop(eRewardType.Item,
                                                                         eRewardTitle.congratulations,
                                                                         null,
                                                                         UIPopup.ePopLayer.Layer_1);
        List<int> itemIndexes = new List<int>();
        List<int> itemAmounts = new List<int>();
        uiPopReward._RewardModel.SetRewardComment(DataString.GetUIString("guild_banquet_reward_1"), string.Empty, string.Empty);
        uiPopReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
        itemIndexes.Add(GetReward().Reward_Item_Idx);
        itemAmounts.Add(GetReward().Reward_Item_Count);
        uiPopReward._RewardModel.SetItem(itemIndexes.ToArray(), itemAmounts.ToArray());
        // SetInfo restarts the SetResetTime coroutine each time it runs, so it is also restarted
        // after a claim.
        SetInfo();
        UIManager._Instance.UpdateTopMenu();
    }

    IEnumerator SetResetTime()
    {
        // Negative remaining time is shown as zero. For example, 3600 is formatted first, and a
        // minute later the label uses 3540.
        int time = _resetTime >= 0 ? _resetTime : 0;
        BLUtils.SetLabelText(_resetTimeLabelText, DataString.GetUIString("guild_banquet_6", "<>value1<>", BLUtils.SecHourMinToString(time )));
        yield return _waitForSeconds;
        _resetTime -= _delayTime;
        // Each pass starts a fresh coroutine of itself and stores the handle, so StopCoroutine in
        // SetInfo reaches the latest link in the chain.
        _resetTimeCoroutine = StartCoroutine(SetResetTime());
    }

    Guild_banquet GetReward()
    {
        if (_rewardData == null)
        {
            int rewardLv = _banquetInfo.banquet_level;
            // A nonzero banquet_level picks the row; otherwise the guild level does. Because the
            // result is cached, later SetInfo refreshes keep the row chosen on the first call.
            _rewardData = rewardLv != 0 ?
                            GameData.GetTable<DataTable.Guild_banquet>().GetData(rewardLv) :
                            GameData.GetTable<DataTable.Guild_banquet>().GetData(GuildInfo().level);
        }
        return _rewardData;
    }

    GuildInfoList GuildInfo()
    {
        // Reused once cached, so a later reassignment of QueryData._Guild._guildInfo is not picked
        // up here.
        if (_guildInfo == null)
        {
            _guildInfo = QueryData._Guild._guildInfo;
        }
        return _guildInfo;
    }
}
