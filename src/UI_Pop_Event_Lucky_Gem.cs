/*
 * Shows the lucky gem event, where the player pays gems for a gem reward and the number of
 * purchases is limited by VIP level. SetChangeData reads member info, the tier list and the
 * player's purchase data, then picks the tier the next purchase uses; the labels and the reward
 * check both read those fields. After a successful server call the data is read again, so the
 * gained gems, the remaining count and the next tier reflect the purchase. Event missions and
 * notices are then updated.
 */
using System;
using System.Collections.Generic;
using PacketModel;
using UnityEngine;
using EventSystem;
using Network;

/// <summary>
/// 17.01.28 럭키 젬 이벤트
/// </summary>
public class UI_Pop_Event_Lucky_Gem : UI_Pop_Event_Base
{
    public UILabel _rewardTextLabel;
    public UILabel _priceTextLabel;
    public UILabel _vipLevelTextLabel;
    public UILabel _remainCountTextLabel;
    public UILabel _periodTextLabel;

    public GameObject _backgroundInfoObj;

    /// <summary>
    /// Replaced after each purchase, so gem counts taken from it before the server call are out of
    /// date afterwards.
    /// </summary>
    private MemberInfo _memberInfo;
    private EventBaseInfo _eventData;
    private List<EventLuckyInfo> _luckyInfo;
    private EventLuckyInfo _currentLuckyInfo;

    private EventLuckyData _luckyData;

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);
        
        SetChangeData();
        SetInfo();
    }
    
    public void BtnVipInfo()
    {
        GameObject vipObj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopLuckyGemVip);
        UI_Pop_Event_Lucky_Vip vip = vipObj.GetComponent<UI_Pop_Event_Lucky_Vip>();

        vip.Create();
    }

    public void BtnGetReward()
    {
        CheckReward();
    }

    /// <summary>
    /// 데이터 갱신
    /// </summary>
    private void SetChangeData()
    {
        _memberInfo = QueryData._HeroInfo._MemberInfo;
        _luckyInfo = QueryData._EventInfo.GetEventLuckyInfo();
        _luckyData = QueryData._EventInfo.GetEventLuckyData(eventPopType.Lucky_Gem);
        SetCurrentLuckyInfo();
    }

    /// <summary>
    /// 현재 정보 셋팅
    /// </summary>
    private void SetCurrentLuckyInfo()
    {
        int nowIndex = 0;

        if (_luckyData == null)
        {
            nowIndex = 1;
        }
        else
        {
            // The next tier is cur_count + 1 until the last tier is reached, then it stays on
            // cur_count. Example: with 5 tiers, cur_count 2 gives tier 3 and cur_count 5 stays on
            // 5; no data gives tier 1.
            nowIndex = (_luckyData.cur_count < _luckyInfo.Count) ? _luckyData.cur_count + 1 : _luckyData.cur_count;
        }

        _currentLuckyInfo = QueryData._EventInfo.GetCurrentEventLuckyInfo(nowIndex);
    }

    /// <summary>
    /// 정보 설정
    /// </summary>
    private void SetInfo()
    {
        SetLabelInfo();

        SetDownLoadTexture(_backgroundInfoObj);
    }

    /// <summary>
    /// 라벨 정보 설정
    /// </summary>
    private void SetLabelInfo()
    {
        DateTime startDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_start_time);
        DateTime endDate = BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData().event_progress_end_time);

        int memberVipLevel = _memberInfo.vip_level;
        // Allowed purchases are the tiers whose vip_level is at most the member's. Example: tier
        // levels 0, 0, 1, 2, 4 with VIP 3 give 4; with cur_count 1 the label shows 3 remaining.
        int findRewardCount = _luckyInfo.FindAll(o => o.vip_level <= memberVipLevel).Count;
        int getRewardCount = (_luckyData != null) ? _luckyData.cur_count : 0;

        BLUtils.SetLabelText(_rewardTextLabel, DataString.GetUIString("Luck_Gem_ Count_Velue", new string[] { "<>Value1<>", BLUtils.SetCommaString(_currentLuckyInfo.reward_item_cnt_min), "<>Value2<>", BLUtils.SetCommaString(_currentLuckyInfo.reward_item_cnt_max) }));
        BLUtils.SetLabelText(_priceTextLabel, BLUtils.SetCommaString(_currentLuckyInfo.sell_money_value));
        BLUtils.SetLabelText(_vipLevelTextLabel, memberVipLevel.ToString());
        BLUtils.SetLabelText(_remainCountTextLabel, BLUtils.SetCommaString(findRewardCount - getRewardCount));
        BLUtils.SetLabelText(_periodTextLabel, string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(startDate), BLUtils.DatYearMonDayHourMinToString(endDate)));
    }

    /// <summary>
    /// 텍스쳐 설정
    /// </summary>
    private void SetDownLoadTexture(GameObject obj)
    {
        DownLoadTextureSave subTexSave = obj.GetComponent<DownLoadTextureSave>();

        if (subTexSave == null)
        {
            // Reuses the downloader component if present and adds one otherwise, so repeated calls
            // do not stack components.
            subTexSave = obj.AddComponent<DownLoadTextureSave>();
        }

        subTexSave.AutoDownLoadAndAttachTex(GetEventData().back_img_url, GetEventData().back_img_ver.ToString(), obj, null, false);
    }

    /// <summary>
    /// 럭키젬 보상 지급
    /// </summary>
    private void CheckReward()
    {
        int memberVipLevel = _memberInfo.vip_level;
        int findRewardCount = _luckyInfo.FindAll(o => o.vip_level <= memberVipLevel).Count;
        int getRewardCount = (_luckyData != null) ? _luckyData.cur_count : 0;
        int gemValue = _currentLuckyInfo.sell_money_value;
        
        // A remaining count of zero or less stops here, before any gem check or server call.
        if (findRewardCount - getRewardCount <= 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_bonus_payments_error1")); // 최대 구매자 수 제공 불가
            return;
        }

        if (UIContentChecker.EnoughtGemLessGemCreatePop(gemValue, DataString.GetUIString("Jam_Lack_Popup")))
        {
            // Gem count expected once the price is paid. Example: 1000 gems and a price of 100
            // give 900; if the refreshed count is then 1250, the reward shown is 350.
            int beforeGemCnt = _memberInfo.gem - gemValue;

            ServerControl._RealServer.EventLuckyReward((int)eventPopType.Lucky_Gem, (result) =>
            {
                // Must come before the gem difference and SetLabelInfo, since it replaces
                // _memberInfo and moves on to the next tier.
                SetChangeData();
                int value = _memberInfo.gem - beforeGemCnt;
                UIManager._Instance.UpdateTopMenu();
                CreateRewardPopup(value);
                UpdateEventMission(gemValue, value);
                UpdateNoti();

                SetLabelInfo();
            });
        }
    }

    /// <summary>
    /// 노티 업데이트
    /// </summary>
    private void UpdateNoti()
    {
        SingletonMono<EventNoticeManager>.Instance.UpdateLuckyGemNoti();
        if (SingletonMono<EventController>.Instance.IsTabType((int)eventPopType.Lucky_Gem) == true)
        {
            SingletonMono<EventController>.Instance._eventTapController.UpdateNoti((int)eventPopType.Lucky_Gem, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(eventPopType.Lucky_Gem));
        }
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    private void UpdateEventMission(int useValue, int addValue)
    {
        // Takes the reward minus the gem change since the old member info. Example: reward 350,
        // current 1250 and old 1000 give 100, which is reported as Gem_Buy. The price is reported
        // to both gem-use missions.
        int standGemValue = addValue - (_memberInfo.gem - QueryData._HeroInfo._OldMemberInfo.gem);
        SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Use_Accumulate_Gem, useValue);
        SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Use_Accumulate_Gem, useValue);
        SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Gem_Buy, standGemValue);
    }

    /// <summary>
    /// 획득 결과 생성
    /// </summary>
    private void CreateRewardPopup(int gemCount)
    {
        GameObject rewardObj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopLuckyGemGet);
        UI_Pop_Event_Lucky_Get reward = rewardObj.GetComponent<UI_Pop_Event_Lucky_Get>();

        reward.Create();
        reward.Setup(gemCount);
    }

    /// <summary>
    /// 이벤트 데이터 
    /// </summary>
    private EventBaseInfo GetEventData()
    {
        // Cached on first use, so the event data is looked up only once per popup instance.
        if (_eventData == null)
        {
            _eventData = SingletonMono<EventController>.Instance.GetData((int)eventPopType.Lucky_Gem);
        }

        return _eventData;
    }
}
