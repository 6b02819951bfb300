/*
 * Runs the quest popup. The base popup shows completed-quest counts, the quest-point gauge, tab
 * notification icons and point-milestone rewards, and fills a grid with the quests of the selected
 * tab. Setup must run before OnEnable refreshes anything. After that, each re-enable rebuilds the
 * labels and the current tab's grid. Subclasses set _startTab and _questType in Create; these
 * offset tab indices and choose which quest points are read. Claiming all finished quests of a tab
 * sends one reward request, then refreshes the UI, shows merged rewards and runs the daily-clear
 * check. A separate popup lets the player pick one of three rewards once Single quest points reach
 * the balance maximum.
 */
using DataForm;
using DataTable;
using Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UIDataModel;
using UnityEngine;
using Balance = DataForm.Balance;

/// <summary>
/// Shared quest popup logic. Each subclass must set _startTab and _questType, since toggle indices
/// and point lookups depend on them.
/// </summary>
public class UI_Pop_QuestBase : UIBaseModel
{
    public UIBaseGrid _baseGrid;

    public UILabel _lblProgress;
    public UILabel _lblQuestCompleteCount;
    public UIProgressBar _progressQuestPoint;
    public GameObject[] _objnotic;

    public UIToggle[] _toggleTab;
    public GameObject _Gauge_Full;

    public UIItemObject[] _rewardItems;
    public UILabel[] _lblPoints;
    public GameObject[] _completeStamp;
    public GameObject[] _clickAbleEffect;

    public System.Action _onCallBack;

    public eQuestTabType ETabType
    {
        get { return _eTabType; }
    }

    /// <summary>
    /// Holds the absolute tab value. The matching toggle is _toggleTab[_eTabType -
    /// GetStartTabType()].
    /// </summary>
    public eQuestTabType _eTabType;
    /// <summary>
    /// This is static, so it is shared by every quest popup. It is set when the full-gauge notice
    /// opens and cleared in OpenComfirmBox, so the notice appears at most once between point-reward
    /// claims.
    /// </summary>
    public static bool _isFullGaugeAlarm = false;

    /// <summary>
    /// The daily reward count read just before the reward request. AllUpdateCallBack later passes
    /// it to Check_QuestRewardBtnClick_Complete.
    /// </summary>
    protected int _dailyRewardedCount;

    /// <summary>
    /// The first tab this popup owns; subtracting it from a tab gives the toggle index. For
    /// example, when the start tab is Daily, Daily maps to toggle 0.
    /// </summary>
    protected eQuestTabType _startTab;
    protected eQuestType _questType;

    /// <summary>
    /// Set by OnClickQuestPointReward. IsAbleReceive and the OpenComfirmBox request both read it,
    /// so it must be set before either runs.
    /// </summary>
    protected Model.Quest_Point_Reward _selectedRewardData;

    /// <summary>
    /// Static hook invoked after each checked tab switch, whichever popup instance handles it.
    /// </summary>
    public static Action _actOnclick;

    /// <summary>
    /// Stays false until Setup runs, so an enable before Setup does no refresh.
    /// </summary>
    private bool _isUpdated = false;

    public void OnEnable()
    {
        if( ! _isUpdated )
            return;

        UpdateUI();

        UpdateGrid(_eTabType);
    }

    public void Setup(eQuestTabType eStartTab = eQuestTabType.non)
    {
        _isUpdated = true;

        // 나가기 버튼 동작뒤로 멈췄던 부분 재생
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);

        UpdateUI();
        // eQuestTabType.non means no start tab. In that case no toggle is clicked and the grid
        // stays as it is.
        _eTabType = eStartTab;
        if (_eTabType != eQuestTabType.non)
        {
            // Converts the absolute tab to a toggle index before clicking it. For example, with
            // start tab Adventure, a start of Adventure becomes index 0.
            var temp = (eQuestTabType)(_eTabType - _startTab);
            SendOnclick(temp, true);
        }
    }


    public void UpdateUI()
    {
        // Refreshes the count label, gauge, tab icons and milestone rewards; none of them depend
        // on the selected tab.
        SetLabel_CompleteCount();
        SetProgress_QuestPoint();
        SetNoti();
        SetPointItem();
    }

    /// <summary>
    /// "모두 받기"로 일일퀘스트 완료 시 UI 갱신 및 탭전환
    /// </summary>
    public void UpdateDailyAllClear()
    {
        // UI갱신 후
        UpdateUI();

        // 일일 퀘스트 탭으로 넘긴 후
        GoTab(eQuestTabType.Daily);

        // 상단 스태미나 갱신
        UIManager._Instance.UpdateTopMenu();
    }

    public void OnValueChange()
    {
        // Shows current and maximum quest points for this popup's quest type as "current/max".
        _lblProgress.text = string.Format("{0}/{1}", QueryData._QuestInfo.GetCurrentQuestPoint(_questType),
                                            QueryData._QuestInfo.GetMaxQuestPoint(_questType));
    }
    public void SetLabel_CompleteCount()
    {
        // Fills the two placeholders with the claimed-reward count and the total quest count.
        _lblQuestCompleteCount.text = DataString.GetUIString("Quest_Completed_Count",
            "<>value1<>", QueryData._QuestInfo.GetQuestRewardCount().ToString(),
            "<>value2<>", QueryData._QuestInfo.GetAllQuestCount().ToString());
    }

    /// <summary>
    /// 탭이름의 옆에 붙은 아이콘
    /// </summary>
    protected void SetNoti()
    {
        // Icon i belongs to the tab whose value is i plus the start tab. Icon 0 is the start tab,
        // icon 1 the next enum value, and so on.
        for (int i = 0; i < _objnotic.Length; i++)
        {
            // 등록된 순서대로 퀘스트타입 추려냄
            _objnotic[i].SetActive(SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance._QueCheckUpdateQuest
                .IsNoti((eQuestTabType)( i +  (int)GetStartTabType()  )));
        }
    }

    public void SetProgress_QuestPoint()
    {
        float maxPoint = QueryData._QuestInfo.GetMaxQuestPoint(_questType);
        // A zero maximum leaves the bar unchanged rather than dividing by zero.
        if (maxPoint == 0)
            return;

        _progressQuestPoint.value = QueryData._QuestInfo.GetCurrentQuestPoint(_questType) / QueryData._QuestInfo.GetMaxQuestPoint(_questType);
    }

    public void FullGaugeQuestPoint()
    {
        // Skips when the notice was already shown and no point reward has been claimed since.
        if (_isFullGaugeAlarm)
            return;

        _isFullGaugeAlarm = true;

        // The close callback OnClickQuestPoint has an empty body, so confirming does nothing
        // further here.
        UIPopRewardGet popReward = UIManager._Instance.CreateRewardPop(eRewardType.Notice, eRewardTitle.congratulations, OnClickQuestPoint);

        string comment = DataString.GetUIString("Quest_Point_Full_Notice");
        string tip = DataString.GetUIString("Quest_Point_Popup_Tip");
        popReward._RewardModel.SetRewardComment(comment, tip, string.Empty);
        popReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
    }

    public void SetCallBack(Action func)
    {
        _onCallBack = func;
    }

    #region OnClick Tab

    /// <summary>
    /// Toggle handlers. Each one passes its fixed tab plus the toggle's checked state to ExcuteTab.
    /// </summary>
    public void TabDayQuestShow(bool inChecked)
    {
        ExcuteTab(eQuestTabType.Daily, inChecked);
    }

    public void TabAdventureQuestShow(bool inChecked)
    {
        ExcuteTab(eQuestTabType.Adventure, inChecked);
    }

    public void TabHeroQuestShow(bool inChecked)
    {
        ExcuteTab(eQuestTabType.Hero, inChecked);
    }

    public void TabVSQuestShow(bool inChecked)
    {
        ExcuteTab(eQuestTabType.PVP, inChecked);
    }

    public void TabSpecialQuestShow(bool inChecked)
    {
        ExcuteTab(eQuestTabType.Special, inChecked);
    }

    private void ExcuteTab(eQuestTabType tabType, bool inChecked)
    {
        // Only the toggle being checked acts. The toggle being unchecked in the same switch is
        // ignored, so the grid is rebuilt once per switch.
        if (inChecked)
        {
            UpdateGrid(tabType);

            if (_actOnclick != null)
                _actOnclick();
        }
    }

    #endregion OnClick Tab

    /// <summary>
    /// 지정한 타입의 퀘스트 테이블 정보를 UI에 전달
    /// </summary>
    /// <param name="eType"></param>
    public void UpdateGrid(eQuestTabType eType)
    {
        // Stores the tab so OnEnable and AllUpdateCallBack can rebuild the same tab later.
        _eTabType = eType;

        var newList = new ArrayList();

        var table = GameData.GetTable<DataTable.Quest_Base>();

        var questList = table.FindQuestListbyType((int)eType);

        if (questList != null)
        {
            // Sorts by questSort, highest first, and drops rows whose IsUse is false. For example,
            // sorts 3, 1, 2 become 3, 2, 1. A tab with no quest list yields an empty grid.
            questList.OrderByDescending((item) => item.Value.questSort)
                .ToList().ForEach(kvp =>
                {
                    if (kvp.Value.IsUse)
                        newList.Add(kvp.Value);
                });
        }

        _baseGrid.SetData(newList);
    }

    public void CompleteQuestPoint()
    {
    }

    public void AllCompleteQuest_Element()
    {
        // The tab value is also used as an index into the six-entry noticList, so it must stay
        // below 6.
        int tabType = (int)_eTabType;
        int clearType = 0;

        // 퀘스트 리스트
        var table = GameData.GetTable<DataTable.Quest_Base>();

        // 서버전송
        string quest_idx_list = string.Empty;
        bool[] noticList = new bool[6];

        List<int> questIdxList = new List<int>();

        // 선택한 퀘스트에 속한 퀘스트만 추려냄
        var questList = table.FindQuestListbyType(tabType);

        if (null != questList)
        {
            // 서버에 전송할 list화
            foreach (var quest in questList)
            {
                // Key 0 is never claimed.
                if (quest.Key == 0)
                    continue;

                // A quest is claimable only when its progress has reached Clear_Value_Max and its
                // reward field is still 0.
                bool enableClearQuest = quest.Value.cur_value >= quest.Value.Clear_Value_Max;

                if (quest.Value.reward != 0 || false == enableClearQuest)
                    continue;
                
                int questIdx = quest.Key;

                // 서버에 보낼 포맷에 맞게 추가함
                quest_idx_list += questIdx.ToString() + ',';
                questIdxList.Add(questIdx);

                noticList[tabType] = true;

                // For tab 1, clearType takes the Clear_Type_Idx of the last claimable quest whose
                // type is not 199. Otherwise it stays 0.
                if (tabType == 1)
                {
                    if (quest.Value.Clear_Type_Idx != 199)
                        clearType = quest.Value.Clear_Type_Idx;
                }
            }
        }

        // 일일퀘스트 보상 수령전 갯수
        string error = string.Empty;

        // With nothing claimable, an error dialog is shown and no request is sent.
        if (string.IsNullOrEmpty(quest_idx_list))
        {
            error = DataString.GetUIString("Quest_Complete_All_Error");
            BLUtils.CreateDialoguePopInstance(error);

            return;
        }
        else
        {
            // 전송할 퀘스트 인덱스 목록에서 get_point멤버의 합으로 퀘스트 포인트를 산출
            int allQuestPoint = GetAllQuestPoint(questIdxList);

            // 추가한 포인트 반영해 체크
            QueryData._QuestInfo.QuestPointCheck(_questType, allQuestPoint, () =>
            {
                // This runs inside the QuestPointCheck callback, so the request goes out only if
                // that check calls back. Here "12,15," becomes "12,15".
                quest_idx_list = quest_idx_list.TrimEnd(',');

                // 일일퀘스트 보상 수령전 일반보상 갯수
                _dailyRewardedCount = QueryData._QuestInfo.GetQuestRewardCount(eQuestTabType.Daily);

                // 서버에 보상 수령 요청
                ServerControl._RealServer.QuestReward((result) =>
                {
                    // The captured index list lets the callback rebuild the reward display from
                    // table data.
                    AllUpdateCallBack(noticList, tabType, clearType, questIdxList);
                }, quest_idx_list);
            });
        }
    }

    public int GetAllQuestPoint(List<int> questIdxList)
    {
        // Sums Quest_Point over the listed quests; for example, quests worth 10 and 20 give 30.
        // Each index must exist in the table.
        int allQuestPoint = 0;

        DataTable.Quest_Base table = GameData.GetTable<DataTable.Quest_Base>();

        questIdxList.ForEach(obj =>
        {
            DataForm.Quest_Base base_data = table.FindQuestbyId(obj);

            allQuestPoint += base_data.Quest_Point;
        });

        return allQuestPoint;
    }

    public void GoTab(eQuestTabType eTab)
    {
        Debug.Log(" ========================== GoTab() -> tab = " + eTab.ToString() + " == cur = " + _eTabType);
        // Re-sends the toggle's current checked value, so an already checked tab is clicked again
        // as checked.
        SendOnclick((eQuestTabType)(eTab - GetStartTabType()), _toggleTab[eTab - GetStartTabType()].value);
    }

    public void AllUpdateCallBack(bool[] noticList, int tabType, int clearType, List<int> questIdxList)
    {
        // Refreshes in order: labels, then the current tab's toggle, grid and top menu, then the
        // reward popup. The daily-clear check runs last, with UpdateDailyAllClear as its callback.
        UpdateUI();

        SendOnclick((eQuestTabType)(_eTabType - 
                    GetStartTabType())
            , _toggleTab[_eTabType - 
                        GetStartTabType()].value);

        UpdateGrid(_eTabType);

        UIManager._Instance.UpdateTopMenu();

        // 보상리스트를 구성해서 출력.
        noticList = null;
        List<PacketModel.ItemInfo> infos = new List<PacketModel.ItemInfo>();
        DataTable.Quest_Base table2 = GameData.GetTable<DataTable.Quest_Base>();

        // Merges rewards of all claimed quests by item index and skips index 0. For example, two
        // quests each giving 5 of item 100 produce one entry of 10.
        questIdxList.ForEach(obj =>
        {
            DataForm.Quest_Base base_data = table2.FindQuestbyId(obj);
            for (int i = 0; i < base_data.Reward_Item.Length; ++i)
            {
                int itemIdx = base_data.Reward_Item[i].Reward_Item_Idx;
                int itemCnt = base_data.Reward_Item[i].Reward_Item_Cnt;
                if (itemIdx == 0)
                    continue;
                PacketModel.ItemInfo item = infos.Find(val=>val.item_index == itemIdx);
                if (item == null)
                {
                    item = new PacketModel.ItemInfo();
                    item.item_index = itemIdx;
                    item.item_count = itemCnt;
                    infos.Add(item);
                }
                else
                {
                    item.item_count += itemCnt;
                }
            }
        });

        UIManager._Instance.CreatePackageItemPopupRewardGet(infos, null);

        // Passes the daily count captured before the request so the check sees the state before
        // claiming.
        QuestProcessMgr.Check_QuestRewardBtnClick_Complete(tabType, clearType, _dailyRewardedCount, UpdateDailyAllClear);
    }

    /// <summary>
    /// Virtual, so a subclass can change the offset between tab values and toggle indices.
    /// </summary>
    public virtual eQuestTabType GetStartTabType()
    {
        return _startTab;
    }

    public virtual void SendOnclick(eQuestTabType idx, bool isShow)
    {
        // idx is a toggle index, not an absolute tab, and must be within _toggleTab.
        _toggleTab[(int)idx].SendMessage("OnClick", isShow);
    }

    /// <summary>
    /// 포인트 보상폼 셋업
    /// </summary>
    #region Quest Point Reward

    public void OnClickQuestPoint()
    {
    }

    /// <summary>
    /// Finds the milestone by the clicked item's index and this popup's quest type, then claims it
    /// at once if enough points exist.
    /// </summary>
    public void OnClickQuestPointReward(UIItemObject item)
    {
        Quest_Point_Reward table = GameData.GetTable<Quest_Point_Reward>();

        _selectedRewardData = table.GetData(item._ItemHeader._item_Idx, _questType);

        // 보상 버튼을 누른 후 InfoBtn가 아닌, 상자 본체를 누름과 동시에 보상을 받는다.
        CheckContinueGetPackageItem(item);
    }

    /// <summary>
    /// 획득 comfirm 박스를 엽니다.
    /// </summary>
    public void OpenComfirmBox()
    {
        // Clearing the flag lets the full-gauge notice appear again after this claim.
        _isFullGaugeAlarm = false;
        // The request sends the milestone's quest type and point threshold. Its callback shows the
        // one granted item, then refreshes the gauge, top menu and milestone markers.
        ServerControl._RealServer.QuestPointReward(result =>
        {
            UIPopRewardGet popReward =
                UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations,
                    CompleteQuestPoint, UIPopup.ePopLayer.Layer_1);

            string comment = DataString.GetUIString("Quest_Point_Reaward_Get");

            popReward._RewardModel.SetRewardComment(comment, string.Empty, string.Empty);
            popReward._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

            var itemIdxList = new List<int>();
            var itemCntList = new List<int>();
            itemIdxList.Add(_selectedRewardData.Item_Idx_1);
            itemCntList.Add(_selectedRewardData.Item_Cnt_1);

            popReward._RewardModel.SetItem(itemIdxList.ToArray(), itemCntList.ToArray(), eBattleModeType.Non);

            SetProgress_QuestPoint();

            UIManager._Instance.UpdateTopMenu();

            SetPointItem();
        }, _selectedRewardData.Quest_Type_Idx, _selectedRewardData.Max_Quest_Point);
    }

    public Model.Quest_Point_Reward GetRewardItem(int nSelectIdx)
    {
        var table = GameData.GetTable<Quest_Point_Reward>();
        // Looks up a reward row by position through GetData_NoUse, without a quest type.
        var arrPrice = table.GetData_NoUse(nSelectIdx);
        return arrPrice;
    }

    /// <summary>
    /// 점수 보상 아이템 셋팅
    /// </summary>
    public void SetPointItem()
    {
        var table = GameData.GetTable<Quest_Point_Reward>();

        // Rows are matched by position to _rewardItems, _lblPoints, _completeStamp and
        // _clickAbleEffect, so the list needs at least as many entries as each array.
        var pointItemList = table.GetData(_questType);

        //  포인트 보상 목록 셋팅
        int i;
        for (i = 0; i < _rewardItems.Length; i++)
        {
            // With no milestone data the reward icons, points and markers are left as they are.
            if (pointItemList == null)
                return;

            _rewardItems[i].SetCommonStyle(pointItemList[i].Item_Idx_1, pointItemList[i].Item_Cnt_1, eBattleModeType.Non);
            _rewardItems[i].SetUseToolTip();
        }

        // 포인트 목록 셋팅
        int point = 0;
        for (int idx = 0; idx < _lblPoints.Length; ++idx)
        {
            // A null entry stops the point labels at that position.
            if (pointItemList[idx] == null)
                break;

            point = pointItemList[idx].Max_Quest_Point;
            _lblPoints[idx].text = point.ToString();
        }

        // Each milestone shows a stamp if the last claimed point reached its threshold. Otherwise
        // it glows if current points reached it, or shows neither. For example, with thresholds
        // 10, 20 and 30, last claimed 10 and current 25, the first is stamped, the second glows
        // and the third is blank.
        for (int idx = 0; idx < _completeStamp.Length; ++idx)
        {
            BLUtils.SetGameObjectActive(_completeStamp[idx], false);
            BLUtils.SetGameObjectActive(_clickAbleEffect[idx], false);

            //  최근 마지막 포인트 보상을 받음
            if (QueryData._QuestInfo.GetLastQuestPoint(_questType) >= pointItemList[idx].Max_Quest_Point)
            {
                BLUtils.SetGameObjectActive(_completeStamp[idx], true);
            }
            //  현재 클릭가능
            else if (QueryData._QuestInfo.GetCurrentQuestPoint(_questType) >= pointItemList[idx].Max_Quest_Point)
            {
                BLUtils.SetGameObjectActive(_clickAbleEffect[idx], true);
            }
        }
    }

    private bool IsAbleReceive()
    {
        // Claimable when current points reach the selected milestone's Max_Quest_Point.
        return QueryData._QuestInfo.GetCurrentQuestPoint(_questType) >= _selectedRewardData.Max_Quest_Point;
    }

    private void CheckContinueGetPackageItem(UIItemObject item)
    {
        if (IsAbleReceive())
            OpenComfirmBox();
    }

    /// <summary>
    /// 보상차례에 관한 예외가 있는지 여부
    /// </summary>
    /// <returns>예외라면 true</returns>
    private bool IsException()
    {
        // Comfirm박스 오픈 전
        return ((1 != _selectedRewardData.Max_Quest_Point_Order - QueryData._QuestInfo.GetOrder(_questType)));
    }

    public void ExceptionOK()
    {
        string message = DataString.GetUIString("Quest_Reward_Step");
        BLUtils.CreateDialoguePopInstance(message);
    }
    #endregion Quest Point Reward
}

/// <summary>
/// 일일 퀘스트 전용 클래스
/// </summary>
public class UI_Pop_QuestDaily : UI_Pop_QuestBase
{
    /// <summary>
    /// Shows the hours and minutes left until the daily reset.
    /// </summary>
    public UILabel _clearTime;

    public override void Create()
    {
        base.Create();

        // The daily popup starts at the Daily tab and reads Single quest points.
        _startTab = eQuestTabType.Daily;
        _questType = eQuestType.Single;

        // Started by name, so the string must match the coroutine method exactly.
        StartCoroutine("IEnum_UpateClearTime");
    }

    private IEnumerator IEnum_UpateClearTime()
    {
        // The reset time is split on ':'; the first part is the hour and the second the minute.
        var resetTimes = GameData.GetTable<Reset_Time_Table>().GetResetTime(eTimeType.Daily_Quest_ResetTime)
            .Split(':');

        int endHour = Convert.ToInt32(resetTimes[0]);
        int endMinute = Convert.ToInt32(resetTimes[1]);

        DateTime nowTime = DateTime.Now;
        DateTime current = System.DateTime.Now;
        DateTime endTime = new DateTime(current.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, endHour, endMinute, 0);

        TimeSpan remainTime = new TimeSpan();

        // 컷오프시간을 넘김
        if (endTime < nowTime)
            endTime = endTime.AddHours(24);

        remainTime = endTime - nowTime;

        // The remaining time is at most 24 hours, so Hours and Minutes cover it.
        _clearTime.text = DataString.GetUIString("DailyQuest_Reset_Time",
                "<>value1<>", remainTime.Hours.ToString(),
                "<>value2<>", remainTime.Minutes.ToString());

        yield return new WaitForSeconds(60f);
    }
}

/// <summary>
/// 어드벤처 퀘스트 전용클래스
/// </summary>
public class UI_Pop_QuestEtc : UI_Pop_QuestBase
{
    /// <summary>
    /// This popup starts at the Adventure tab and reads Series quest points.
    /// </summary>
    public override void Create()
    {
        base.Create();

        _startTab = eQuestTabType.Adventure;
        _questType = eQuestType.Series;
    }
}

/// <summary>
/// A reward-choice popup driven by Single quest points against the balance value Max_Quest_Point.
/// Choosing one of three rewards is enabled only at or above that maximum.
/// </summary>
public class UI_Pop_QuestPointComplete : UIBaseModel
{
    public GameObject[] _objCheckBox;

    public UISprite[] _spr_bgPromotion;
    public UISprite[] _spr_promotion;
    public UISprite[] _sprItem;
    public UILabel[] _lblItem;

    public UIProgressBar _progressQuest;

    public UILabel _lblProgress;

    public UILabel _lblQuestMemo;
    public UILabel _lblQuestPoint;

    public GameObject _objGetButton;
    public GameObject _objCancelButton;

    public GameObject _Gauge_Full;

    public GameObject _objSelect;
    public GameObject _Label_Select_Please;

    /// <summary>
    /// Receives the chosen reward's Item_Idx_1 when OK is pressed.
    /// </summary>
    private System.Action<int> _GetResultCallBack;

    /// <summary>
    /// The digit taken from the last character of the checked toggle's name.
    /// </summary>
    private int _nSelectIdx;

    #region init

    public override void Create()
    {
        base.Create();

        // 나가기 버튼 동작뒤로 멈췄던 부분 재생
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);

        Setup();
    }

    public void RegisterGetCallBack(Action<int> _callBack)
    {
        _GetResultCallBack = _callBack;
    }

    public void Setup()
    {
        SetUpUI();
    }

    private void SetUpUI()
    {
        //일반퀘스트
        try
        {
            // Sets the gauge to the ratio of current points to the balance maximum; any exception
            // here sets it to 0.
            _progressQuest.value = (QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single)
                                    / GameData.GetBalanceTableValueByFloat(Balance.Max_Quest_Point));
        }
        catch
        {
            _progressQuest.value = 0f;
        }

        ItemHeader selectReward_item;

        Model.Quest_Point_Reward rewardData;
        // Shows the first three reward rows by position. A row whose item header is not found
        // keeps its previous sprites and label.
        for (int i = 0; i < 3; i++)
        {
            rewardData = GetRewardItem(i);
            selectReward_item = DataForm.ItemHeader.GetItemHeader(rewardData.Item_Idx_1);

            if (null != selectReward_item)
            {
                _lblItem[i].text = rewardData.Item_Cnt_1.ToString();
                ItemHeader.SetupPromotionSpr(_spr_promotion[i], _spr_bgPromotion[i], selectReward_item._Item_Grade_Idx);
                ItemHeader.SetItemSpr(_sprItem[i], selectReward_item._item_Type_Idx, selectReward_item._item_Icon_Name);
            }
        }

        bool IsReceiveComplete = QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single) >= GameData.GetBalanceTableValueByFloat(Balance.Max_Quest_Point);

        _objGetButton.SetActive(false);
        _objCancelButton.SetActive(false);

        // At the maximum, the full-gauge mark, selection prompt and checkboxes are shown. Below
        // it, only the cancel button appears. The get button stays hidden until a toggle is
        // checked.
        if (IsReceiveComplete)
        {
            _lblQuestMemo.text = DataString.GetUIString("Quest_Point_Reaward_Max");

            if (_progressQuest.value >= 1.0f)
            {
                _Gauge_Full.SetActive(true);
            }
            else
            {
                _Gauge_Full.SetActive(false);
            }
            _objSelect.SetActive(true);
            _Label_Select_Please.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                _objCheckBox[i].SetActive(true);
            }
        }
        else
        {
            _lblQuestMemo.text = DataString.GetUIString("Quest_Point_Reaward");
            _objSelect.SetActive(false);
            _Label_Select_Please.SetActive(false);
            _objCancelButton.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                _objCheckBox[i].SetActive(false);
            }
        }
        _lblQuestPoint.text = QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single).ToString();
    }

    public void OnValueChange()
    {
        // The balance maximum is cast to int for display.
        _lblProgress.text = string.Format("{0}/{1}", QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single),
                                            (int)GameData.GetBalanceTableValueByFloat(Balance.Max_Quest_Point));
    }

    #endregion init

    #region standard

    public void OnClick_Cancel()
    {
        BtnPopUpBack();
    }

    public void OnClick_Ok()
    {
        // The callback gets the selected reward's item index. The popup closes whether or not a
        // callback was registered.
        if (_GetResultCallBack != null)
        {
            _GetResultCallBack(GetRewardItem(_nSelectIdx).Item_Idx_1);
            _objSelect.SetActive(false);
        }

        BtnPopUpBack();
    }

    public Model.Quest_Point_Reward GetRewardItem(int nSelectIdx)
    {
        var table = GameData.GetTable<Quest_Point_Reward>();
        var arrPrice = table.GetData_NoUse(nSelectIdx);
        return arrPrice;
    }

    public void OnCheck_Item(UIToggle toggle)
    {
        bool IsReceiveComplete = QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single) >=
                                  GameData.GetBalanceTableValueByFloat(Balance.Max_Quest_Point);

        // Ignores selection below the maximum.
        if (IsReceiveComplete == false)
            return;

        if (toggle.value)
        {
            // The toggle's name must end in a digit; for example, "Item2" selects index 2. Any
            // other ending makes Convert throw.
            string substr = toggle.name.Substring(toggle.name.Length - 1);
            _nSelectIdx = Convert.ToInt32(substr);
            _objGetButton.SetActive(true);
            _objSelect.SetActive(false);
            _Label_Select_Please.SetActive(false);
        }
    }

    #endregion standard
}
