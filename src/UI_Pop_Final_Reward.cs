/*
 * Festival all-clear reward popup. It fills the reward slots from the Event_Complete_Reward rows
 * for the festival event and shows progress as completed festival events over the festival table's
 * count. Depending on whether the reward was already taken or the gauge is full, it shows a
 * completed mark, a get button or a cancel button. Pressing get asks the server for the reward,
 * then runs the callback registered with RegisterGetCallBack, closes the popup and shows a reward
 * popup built from the filled slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using EventSystem;
using UnityEngine;
using Festival_Event_Table = DataTable.Festival_Event_Table;
using Balance = DataForm.Balance;


public class UI_Pop_Final_Reward : UIBaseModel
{
    public UIDataModel.UIItemObject[] _rewardItems;
    public UIProgressBar _progressEvent;
    public UILabel _lblProgress; //0/30
    public GameObject _objGetButton;
    public GameObject _objCancelButton;
    public GameObject _objComplete;
    public GameObject _Gauge_Full;

    /// <summary>
    /// Must be set through RegisterGetCallBack before OnClick_Ok's reply arrives; calling Invoke on
    /// null throws NullReferenceException.
    /// </summary>
    Action _getResultCallBack;

    public override void Create()
    {
        base.Create();
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
        Setup();
    }

    public void RegisterGetCallBack(Action callBack)
    {
        _getResultCallBack = callBack;
    }

    public void Setup()
    {
        SetUpUI();
    }

    float GetPercent(float val, float maxVal)
    {
        // A zero maximum yields 0 instead of dividing. For example, 12 of 30 gives 0.4.
        if (maxVal == 0)
            return 0;

        return val / maxVal;
    }

    void SetUpUI()
    {
        DataTable.Event_Complete_Reward rewardData = GameData.GetTable<DataTable.Event_Complete_Reward>();
        List<DataForm.Event_Complete_Reward> data = rewardData.GetData(eventPopType.Festival_Event);

        int itemNum = 0;
        data.ForEach(obj =>
        {
            // Rows fill the slots in order, so _rewardItems needs at least as many slots as there
            // are rows.
            Init_RewardItem(obj.rewardItem, itemNum);
            itemNum++;
        });

        Festival_Event_Table festivalEventTable = GameData.GetTable<Festival_Event_Table>();
        int maxValue = festivalEventTable.GetCount();
        int value = SingletonMono<EventController>.Instance.GetCompleteEventCount(eventPopType.Festival_Event);
        float percent = GetPercent(value, maxValue);

        // An already claimed reward takes priority over a full gauge, and _Gauge_Full is left as
        // it was in that case.
        bool alreadyGet = festivalEventTable.IsAllClearReward();
        bool isFull = percent >= 1;

        _progressEvent.value = percent;
        OnValueChange(value, maxValue);
        _objGetButton.SetActive(false);
        _objCancelButton.SetActive(false);
        _objComplete.SetActive(false);

        if (alreadyGet)
        {
            _objComplete.SetActive(true);
        }
        else if (isFull)
        {
            _Gauge_Full.SetActive(true);
            _objGetButton.SetActive(true);
        }
        else
        {
            _Gauge_Full.SetActive(false);
            _objCancelButton.SetActive(true);
        }
    }

    // 보상 물품 Setting
    void Init_RewardItem(Reward_Item data, int idx)
    {
        ItemHeader item = ItemHeader.GetItemHeader(data.Reward_Item_Idx);
        // Slots whose item is not found are left as they were.
        if (item != null)
        {
            _rewardItems[idx].gameObject.SetActive(true);
            _rewardItems[idx].SetCommonStyle(item._item_Idx, data.Reward_Item_Cnt);
            _rewardItems[idx].SetUseToolTip();
        }
    }

    // 보상 팝업 생성
    void CreateRewardPopup()
    {
        var popup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);
        List<int> ids = new List<int>();
        List<int> counts = new List<int>();
        string comment = DataString.GetUIString("Quest_Complete_Get");
        string btnLabel = DataString.GetUIString("common_pop_button_ok_button");
        popup._RewardModel.SetRewardComment(comment, string.Empty, string.Empty);
        popup._RewardModel.SetBtnLabel(btnLabel);

        for (int i = 0; i < _rewardItems.Length; i++)
        {
            // Only slots with an item header are included, using each slot's _HaveCount as the
            // amount.
            if (_rewardItems[i]._ItemHeader != null)
            {
                ids.Add(_rewardItems[i]._ItemHeader._item_Idx);
                counts.Add(_rewardItems[i]._HaveCount);
            }
        }

        popup._RewardModel.SetItem(ids.ToArray(), counts.ToArray());
    }

    #region  OnClickEvent

    public void OnValueChange(float val, float maxVal)
    {
        // Writes progress as "value/max", for example "12/30".
        _lblProgress.text = string.Format("{0}/{1}", val, maxVal);
    }


    public void OnClick_Cancel()
    {
        BtnPopUpBack();
    }

    public void OnClick_Ok()
    {
        Network.ServerControl._RealServer.EventFestivalAllClearReward((string result) =>
        {
            // Order on reply: the registered callback, then closing, then the reward popup and the
            // top-menu refresh.
            _getResultCallBack.Invoke();
            BtnPopUpBack();
            CreateRewardPopup();
            UIManager._Instance.UpdateTopMenu();
        });
    }

    public void OnCheck_Item(UIToggle toggle)
    {
        // The get button is shown only once single-quest points reach the Max_Quest_Point balance
        // value and the toggle is on; nothing here hides it again.
        bool isFull = QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single) >= GameData.GetBalanceTableValueByFloat(Balance.Max_Quest_Point);

        if (!isFull)
            return;

        if (toggle.value == true)
        {
            _objGetButton.SetActive(true);
        }
    }
    #endregion
}
