/*
 * Renders one festival-event mission row from a Festival_Event_Table record: progress bar and
 * count, quest description, reward icons and one of three buttons. The button comes from the
 * record's _sort state and EventController's rewarded list. Get claims the reward from the server;
 * when the popup closes, the owning UI_Pop_Event_Festival rebuilds its grid and notices. Go runs
 * the record's close callback and jumps to the record's battle mode.
 */
using System.Collections.Generic;

using UnityEngine;

using DataForm;
using Network;

namespace UIDataModel
{
    public class UI_Element_Event_Festival : UIGridBaseItem
    {
        public UILabel _lblTitle;
        public UIItemObject[] _rewardItems;
        public GameObject _objGetButton;
        public GameObject _objNotGetButton;
        public GameObject _objCompleteButton;

        public UILabel _lblProgress;      //현재도전횟수
        public UIProgressBar _progress;
        public GameObject _Gauge_Full;

        private Festival_Event_Table _data;
        private UI_Pop_Event_Festival _popBase;

        private GameObject _popEvent;

        public void OnDestroy()
        {

        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as Festival_Event_Table);
        }

        public long SetData(Festival_Event_Table data)
        {
            _data = data;
            SetUpUI(data);

            return 0;
        }

        private void SetUpUI(Festival_Event_Table data)
        {
            SetProgress();
            OnValueChange();

            _lblTitle.text = QuestProcessMgr.StringParser.GetQuestMeno(data.Clear_Type_Idx, data.Clear_Value, data.Clear_Value_Max);

            int idx = 0;
            // Each Reward_Item entry goes to the slot at the same position, and null entries hide
            // their slot.
            foreach (var reward_item in data.Reward_Item)
            {
                Init_RewardItem(reward_item, idx++);
            }

            Init_Button();
        }

        public void OnClickGet()
        {
            // The claim sends the fixed id 6 and Festival_Event_Idx as a string. The popup lists
            // only rewards that are non-null and have an ItemHeader.
            ServerControl._RealServer.EventReward(
            result =>
            {
                var itemPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, Complete_Element);

                List<int> itemIdxLst = new List<int>();
                List<int> itemCntLst = new List<int>();

                string configSave = DataString.GetUIString("Quest_Complete_Get");
                string configOk = DataString.GetUIString("common_pop_button_ok_button");

                itemPop._RewardModel.SetRewardComment(configSave, string.Empty, string.Empty);
                itemPop._RewardModel.SetBtnLabel(configOk);

                for (int i = 0; i < _data.Reward_Item.Length; ++i)
                {
                    // Null entries and items without a header are skipped together, which keeps
                    // the index and count lists aligned.
                    if (_data.Reward_Item[i] == null)
                        continue;
                    
                    ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(_data.Reward_Item[i].Reward_Item_Idx);

                    if (itemHeader != null)
                    {
                        itemIdxLst.Add(_data.Reward_Item[i].Reward_Item_Idx);
                        itemCntLst.Add(_data.Reward_Item[i].Reward_Item_Cnt);
                    }
                }

                itemPop._RewardModel.SetItem(itemIdxLst.ToArray(), itemCntLst.ToArray());

            }, 6, _data.Festival_Event_Idx.ToString());
        }

        /// <summary>
        /// Runs when the reward popup closes; both refreshes go through the cached owning popup.
        /// </summary>
        private void Complete_Element()
        {
            GetPopUpBase().UpdateGrid();
            GetPopUpBase().UpdateNoti();

            UIManager._Instance.UpdateTopMenu();
        }

        public void OnClickGo()
        {
            if (null != _data._OnClose)
                _data._OnClose();

            // The shortcut receives a null parent object.
            ShortCutManager.Instance.ShortCut(_data.Battle_Mode_Type_Idx, null);
        }

        #region // Init Button, Icon
        private void Init_Button()
        {
            _objGetButton.SetActive(false);
            _objNotGetButton.SetActive(false);
            _objCompleteButton.SetActive(false);

            // The rewarded check overrides _sort, so a reward already recorded by EventController
            // shows Complete even while _sort is completeY_rewardN. A _sort outside the four
            // listed values leaves all three buttons hidden.
            if(_data._sort == eQuestSort.completeY_rewardY
                || SingletonMono<EventController>.Instance.IsRewarded(EventSystem.eventPopType.Festival_Event, _data.Festival_Event_Idx) )
            {
                _objCompleteButton.SetActive(true);
            }
            else if (_data._sort == eQuestSort.completeY_rewardN)
            {
                _objGetButton.SetActive(true);
            }
            else if (_data._sort == eQuestSort.completeN_playN || _data._sort == eQuestSort.completeN_playY)
            {
                _objNotGetButton.SetActive(true);
            }
        }

        void Init_RewardItem(Reward_Item data, int idx)
        {
            ItemHeader itemHeader = data == null ? null : DataForm.ItemHeader.GetItemHeader(data.Reward_Item_Idx);
            if (itemHeader != null)
            {
                _rewardItems[idx].gameObject.SetActive(true);
                _rewardItems[idx].SetCommonStyle(itemHeader._item_Idx, data.Reward_Item_Cnt);
                _rewardItems[idx].SetUseToolTip();
            }
            else
            {
                _rewardItems[idx].gameObject.SetActive(false);
            }

        }
        #endregion

        public void OnValueChange()
        {
            // Shows cur_value/Clear_Value_Max, each formatted through SetCommaString.
            _lblProgress.text = string.Format("{0}/{1}", BLUtils.SetCommaString(_data.cur_value), BLUtils.SetCommaString(_data.Clear_Value_Max));
        }

        public void SetProgress()
        {
            try
            {
                // Float division: cur_value 7 of Clear_Value_Max 10 gives 0.7. Reaching or passing
                // the max shows _Gauge_Full.
                _progress.value = _data.cur_value / (_data.Clear_Value_Max * 1f);
                if (_progress.value >= 1f)
                    _Gauge_Full.SetActive(true);
                else
                    _Gauge_Full.SetActive(false);
            }
            catch
            {
            }
        }

        private UI_Pop_Event_Festival GetPopUpBase()
        {
            if (null == _popBase)
                _popBase = GameObject.FindObjectOfType<UI_Pop_Event_Festival>();

            return _popBase;
        }

        private GameObject GetParent()
        {
            // Looks up UI_Pop_Event_Base_Single and caches its game object on first use.
            if (null == _popEvent)
            {
                UI_Pop_Event_Base_Single findType = GameObject.FindObjectOfType<UI_Pop_Event_Base_Single>();
                if (findType)
                {
                    _popEvent = findType.gameObject;
                    return _popEvent;
                }
            }

            return null;
        }
    }
}
