/*
 * Shows the team-level package event, a gem-priced package that unlocks mission rewards up to the
 * reached level. SetData reads the price from the first Event_Price_Table row and the bought state
 * from whether price info exists for the event. Setup runs SetData before the button, grid and
 * label steps, which read those two fields. A mission counts as complete only when its
 * clear_value_max is reached and the package is bought, unless a claimed reward record already
 * marks it. Buying goes through a confirm popup, a gem check and a server call, then reports the
 * team-level gain to the mission system and refreshes the grid, buttons and notices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using UI;
using UnityEngine;
using PacketModel;
using EventSystem;
using Network;
using Event_Price_Table = DataTable.Event_Price_Table;

/// <summary>
/// 17.01.21 팀 레벨 별 미션 이벤트
/// </summary>
public class UI_Pop_Event_Level_Packege : UI_Pop_Event_Base
{
    public UIBaseGrid _baseGrid;
    public UILabel _packegeTitle;
    public UILabel _packegeInfo;
    public UILabel _packegePrice;
    public GameObject _objGetButton;
    public GameObject _objCompleteButton;
    private int _eventIndex;

    /// <summary>
    /// Gem price taken from row 0 of Event_Price_Table; it is shown in the price label, the confirm
    /// popup and the gem check.
    /// </summary>
    private int _packagePrice;
    /// <summary>
    /// True when the event has price info for this player. It gates mission completion and chooses
    /// which button is visible.
    /// </summary>
    private bool _isBuyPackage;

    private List<MissionInfo> _missionInfo = new List<MissionInfo>();

    public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        base.Setup(eventIdx, parentSmall);

        _eventIndex = eventIdx;
        _missionInfo.Clear();

        // Must come first, because Init_Button, UpdateEventPackage_Value and SetLabel all read the
        // fields it sets.
        SetData();
        SetMissionInfo();
        Init_Button();
        UpdateEventPackage_Value();
        SetLabel(eventIdx);
    }

    /// <summary>
    /// 구매 버튼 클릭시 팝업 연출 시작
    /// </summary>
    public void OnClickBuy()
    {
        CreateBuyPackagePopup();
    }

    public override void RefreshUI()
    {
    }

    /// <summary>
    /// 그리드 업데이트
    /// </summary>
    public void UpdateGrid()
    {
        List<MissionInfo> mission = _missionInfo;
        ArrayList array = new ArrayList();

        if (mission != null)
        {
            // Recomputes each mission's flags through GetSortEventPackage and orders the missions
            // by descending enum value of the state.
            foreach (var item in mission.OrderByDescending(item => GetSortEventPackage(item)))
            {
                array.Add(item);
            }
        }

        _baseGrid.SetData(array);
    }
    
    private void PopExit()
    {
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        Exit();
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        _packagePrice = GameData.GetTable<Event_Price_Table>().GetData(0).Sell_Item_Count;
        _isBuyPackage = (QueryData._EventInfo.GetEventPriceInfo((eventPopType)_eventIndex) == null) ? false : true;
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetMissionInfo()
    {
        List<EventSimpleMissionInfo> baseData = QueryData._EventInfo.GetAllDaySimpleMissionInfo((eventPopType)_eventIndex);

        baseData.ForEach(obj =>{
            MissionInfo missionInfo = new MissionInfo();
            missionInfo._eventIdx = obj.event_idx;
            missionInfo._missionOrder = obj.mission_order;
            missionInfo._clearTypeIdx = obj.clear_type_idx;
            missionInfo._clearValue = obj.clear_value;
            missionInfo._clearValueMax = obj.clear_value_max;
            missionInfo._battleModeTypeIdx = obj.battle_mode_type_idx;
            missionInfo._rewardIdx = obj.reward_idx;
            missionInfo._isChargeSimpleComplete = false;
            missionInfo._isChargeSimpleGetReward = false;
            missionInfo._chargeSimpleSort = eEventSimpleSort.non;
            _missionInfo.Add(missionInfo);
        });
    }

    /// <summary>
    /// 라벨 설정
    /// </summary>
    private void SetLabel(int eventIndex)
    {
        EventBaseInfo eventData = SingletonMono<EventController>.Instance.GetData(eventIndex);

        BLUtils.SetLabelText(_packegeTitle, eventData.title_text);
        BLUtils.SetLabelText(_packegeInfo, eventData.explain_text);
        BLUtils.SetLabelText(_packegePrice, string.Format("{0} {1}", "X", _packagePrice));
    }

    /// <summary>
    /// 정렬 데이터 업데이트
    /// </summary>
    private void UpdateEventPackage_Value()
    {
        if (_missionInfo != null)
        {
            foreach (MissionInfo evnetInfo in _missionInfo)
            {
                evnetInfo._chargeSimpleSort = GetSortEventPackage(evnetInfo);
            }

            UpdateGrid();
        }
    }

    /// <summary>
    /// 정렬 설정
    /// </summary>
    private void SetSortEventPackage(MissionInfo eventInfo)
    {
        List<EventRewardList> rewardList = QueryData._EventInfo._EventRewardList;
        // Current value the event tracks; it is compared against each mission's clear_value_max.
        int levelBonusVal = QueryData._EventInfo.GetCurVal((eventPopType)_eventIndex);

        bool isComplete = eventInfo._clearValueMax <= levelBonusVal;

        // Example: with a value of 40 and clear_value_max 35, the mission counts as reached only
        // after the package is bought. Before purchase it stays completeN unless a claimed record
        // exists.
        if (isComplete == true && _isBuyPackage == true)
        {
            eventInfo._isChargeSimpleGetReward = true; // 보상을 받지 않은 항목
            eventInfo._isChargeSimpleComplete = true; // 조건 충족 되었음
        }

        // 팀 레벨 보상 정보 받기
        for (int rewardIndex = 0; rewardIndex < rewardList.Count; rewardIndex++)
        {
            bool findEvent = rewardList[rewardIndex].event_idx == _eventIndex && rewardList[rewardIndex].check_idx == eventInfo._missionOrder;
            bool isReward = Convert.ToBoolean(rewardList[rewardIndex].is_reward);

            if (findEvent == true)
            {
                if (isReward == true)
                {
                    eventInfo._isChargeSimpleGetReward = !isReward;
                    eventInfo._isChargeSimpleComplete = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 구매 완료 여부 버튼 초기화
    /// </summary>
    private void Init_Button()
    {
        BLUtils.SetGameObjectActive(_objGetButton, false);
        BLUtils.SetGameObjectActive(_objCompleteButton, false);

        // Only one button is shown: the complete button once bought, the get button otherwise.
        if (_isBuyPackage == true)
        {
            BLUtils.SetGameObjectActive(_objCompleteButton, true);
        }
        else
        {
            BLUtils.SetGameObjectActive(_objGetButton, true);
        }
    }

    /// <summary>
    /// 구매 창 팝업
    /// </summary>
    private void CreateBuyPackagePopup()
    {
        BLUtils.CreateDialoguePopStoreItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Team_Level_Package"), DataString.GetUIString("ui_item_buy_message"), DataString.GetUIString("Team_Level_Package"), 9010, _packagePrice, DataString.GetUIString("common_pop_button_ok_button"), DataString.GetUIString("common_pop_button_cancel_button"), (isOk) =>
        {
            // Proceeds only on OK and when the gem check passes; the check is given PopExit as its
            // callback.
            if (isOk && IsGetEventPackageBuyPrice())
            {
                ServerControl._RealServer.EventPriceBuy((result) =>
                    {
                        EventSimpleMissionData currentData = QueryData._EventInfo.GetCurrentSimpleMissionData((eventPopType)_eventIndex);
                        // Missing mission data is treated as a previous value of 0.
                        int beforeTeamlevel = (currentData != null) ? currentData.cur_value : 0;
                        // Gap between the member's level and the event's tracked level. Example:
                        // level 42 and cur_value 30 gives 12, which is reported as a Reach_Team_Lv
                        // increase; level 30 and cur_value 30 gives 0.
                        int addTeamlevel = QueryData._HeroInfo._MemberInfo.level - beforeTeamlevel;

                        // With nothing to add, the result popup appears at once; otherwise it
                        // waits for the mission update to finish.
                        if (addTeamlevel <= 0)
                        {
                            CreateGetPackagePopup();
                            return;
                        }

                        SingletonMono<EventController>.Instance.CheckEventSimpleMissionUpdate((int)eQuestClearType.Reach_Team_Lv, (int)eGameRuleType.ALL, 0, addTeamlevel, () =>
                        {
                            CreateGetPackagePopup();
                        });
                    },
                    8);
            }
        });
    }

    /// <summary>
    /// 구매 완료 팝업 생성
    /// </summary>
    private void CreateGetPackagePopup()
    {
        UIPopRewardGet popReward = UIManager._Instance.CreateRewardPop(eRewardType.Notice, eRewardTitle.congratulations);

        popReward._RewardModel.SetRewardComment(DataString.GetUIString("TeamLV_Package_Buy_Info"), string.Format("{0} {1}", DataString.GetUIString("Team_Level_Package"), DataString.GetUIString("vip_ui_string_buy_complete_ui")), string.Empty);
        popReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

        // Re-read before UpdateGrid and Init_Button, which both depend on it, so purchased
        // missions and the complete button show up.
        _isBuyPackage = (QueryData._EventInfo.GetEventPriceInfo((eventPopType)_eventIndex) == null) ? false : true;

        UpdateGrid();
        Init_Button();
        UpdateNoti();
        UIManager._Instance.UpdateTopMenu();
    }
    
    /// <summary>
    /// 노티 업데이트
    /// </summary>
    private void UpdateNoti()
    {
        SingletonMono<EventNoticeManager>.Instance.UpdateSimpleNoti((eventPopType)_eventIndex);

        // The tab badge is updated only when the event is shown as a tab.
        if (SingletonMono<EventController>.Instance.IsTabType(_eventIndex) == true)
        {
            SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_eventIndex, SingletonMono<EventNoticeManager>.Instance.IsEventNoti((eventPopType)_eventIndex));
        }
    }

    /// <summary>
    /// 이벤트 팀 레벨 패키지 클릭시 챌리지비 체크 함수
    /// </summary>
    private bool IsGetEventPackageBuyPrice()
    {
        // Returns the check's result, which decides whether the buy callback calls the server.
        return UIContentChecker.EnoughtGemLessGemCreatePop(_packagePrice, DataString.GetUIString("Jam_Lack_Popup"), () => { PopExit(); });
    }

    /// <summary>
    /// 정렬 기준에 따른 정렬에 필요한 enum 값 리턴
    /// </summary>
    private eEventSimpleSort GetSortEventPackage(MissionInfo eventInfo)
    {
        SetSortEventPackage(eventInfo);

        if (eventInfo._isChargeSimpleComplete == true)
        {
            if (eventInfo._isChargeSimpleGetReward == true)
            {
                return eEventSimpleSort.completeY_rewardN;
            }
            return eEventSimpleSort.completeY_rewardY;
        }
        return eEventSimpleSort.completeN;
    }
}
