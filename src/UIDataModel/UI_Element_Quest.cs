/*
 * Shows one quest row in the quest popup grid: title, memo, point badge, progress gauge, up to
 * three reward items and a Get, Go or Complete button. SetBaseGridData passes a Quest_Base to
 * SetData, which stores it in _data and builds every part of the row in SetUpUI. OnClickGet first
 * runs a quest point check. It then sends the reward request and, on the reply, opens a reward
 * popup. That popup's callback, CompleteQuest_Element, refreshes the parent popup and runs the
 * quest completion check. OnClickGo jumps to the quest's battle mode instead.
 */
namespace UIDataModel
{
    using System.Collections;
    using System.Collections.Generic;
    using DataForm;
    using DataTable;
    using Network;
    using PacketModel;
    using System.Linq;
    using UnityEngine;

    public class UI_Element_Quest : UIGridBaseItem
    {
        #region Member Variable : Components

        public UILabel _lblQuestPoint;
        public UILabel _lblQuestTitle;
        public UILabel _lblQuestMemo;

        /// <summary>
        /// Three slots are expected, one for each Reward_Item entry read by Init_RewardItem.
        /// </summary>
        public UIItemObject[] _rewardItems;


        /// <summary>
        /// One badge for each quest reward level, indexed 0 to 2.
        /// </summary>
        public UISprite[] _sprQuestPoint;
        public UISprite[] _spr_bgPromotion;
        public UISprite[] _spr_promotion;
        public UISprite[] _sprItem;

        public UILabel[] _lblItem;

        public UILabel _lblProgress;
        public UIProgressBar _progressQuest;

        public GameObject _objGetButton;
        public GameObject _objGoButton;
        public GameObject _objCompleteButton;
        public UnityEngine.GameObject _Gauge_Full;
        public UnityEngine.GameObject _pointObject;


        #endregion

        #region Member Variable

        /// <summary>
        /// Parent popup, found lazily by GetPopUpBase.
        /// </summary>
        private UI_Pop_QuestBase _popQuest;

        /// <summary>
        /// The row's quest. Every refresh method reads it, so SetData must run first.
        /// </summary>
        DataForm.Quest_Base _data;
        #endregion
        #region Member Function : Base Command

        public void OnDestroy()
        {


            _sprQuestPoint = null;
            _lblQuestPoint = null;
            _lblQuestTitle = null;
            _lblQuestMemo = null;
            _spr_bgPromotion = null;
            _spr_promotion = null;
            _sprItem = null;
            _lblItem = null;
            _objGetButton = null;
            _objGoButton = null;
            _objCompleteButton = null;

            _lblProgress = null;
            _progressQuest = null;
            _popQuest = null;
        }

        #endregion

        #region Member Function : Override Command

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // A non-Quest_Base argument becomes null, and SetUpUI reads from it straight away.
            return SetData(data as DataForm.Quest_Base);
        }
        #endregion

        #region Member Function : Custom Command

        public long SetData(DataForm.Quest_Base data)
        {


            _data = data;


            SetUpUI(data);

            return 0;
        }

        #region : <UI Funtion>

        #region ** Initialize

        #region : Basic UI

        void SetUpUI(DataForm.Quest_Base data)
        {
            // The point value is shown with a leading plus, so 30 becomes "+30".
            _lblQuestPoint.text = string.Format("{0}{1}", "+", data.Quest_Point);

            // Quest type 1 shows the bare title and the point badge. Other types add " - ", the
            // series number and the interval text to the title, and hide the badge.
            bool isSimple = (data.Quest_Type_Idx == 1);

            if (isSimple)
            {
                _lblQuestTitle.text = QuestProcessMgr.StringParser.GetQuestTitle(data.Clear_Type_Idx, (eQuestTabType)data.Quest_Tab_Idx);
            }
            else
            {
                _lblQuestTitle.text = string.Format("{0} - {1}{2}", QuestProcessMgr.StringParser.GetQuestTitle(data.Clear_Type_Idx, (eQuestTabType)data.Quest_Tab_Idx),
                    data.Quest_Series_Number, DataString.GetUIString("common_interval"));
            }
            BLUtils.SetGameObjectActive(_pointObject, isSimple);

            _lblQuestMemo.text = QuestProcessMgr.StringParser.GetQuestMeno((eQuestClearType)data.Clear_Type_Idx, data.Clear_Value, data.Clear_Value_Max);

            SetProgress();
            OnValueChange();
            Init_RewardItem();
            Init_Button();


            // Only the badge whose index equals the reward level is shown. A level outside 0–2
            // hides all three.
            int questRewardLevelNum = DataForm.QuestRewardLevel.GetQuestRewardLevel(data.Quest_Point);
            for (int rewardLv = 0; rewardLv < 3; rewardLv++)
            {
                if (rewardLv == questRewardLevelNum)
                {
                    _sprQuestPoint[rewardLv].gameObject.SetActive(true);
                }
                else
                {
                    _sprQuestPoint[rewardLv].gameObject.SetActive(false);
                }
            }

        }

        void UpdateUI()
        {
            Init_Button();
        }

        #endregion

        #endregion

        #region ** Data Binding

        void Init_Button()
        {
            // The quest counts as finished once cur_value reaches Clear_Value_Max, so 5 of 5
            // finishes but 4 of 5 does not.
            bool isFinish = _data.cur_value >= _data.Clear_Value_Max;

            _objGetButton.SetActive(false);
            _objGoButton.SetActive(false);
            _objCompleteButton.SetActive(false);
            // A reward value of 0 means the reward is still unclaimed, so either Get (finished) or
            // Go (not finished) is shown. Any other value shows Complete.
            if (_data.reward == 0)
            {
                if (isFinish == true)
                {
                    _objGetButton.SetActive(true);
                }
                else
                {
                    _objGoButton.SetActive(true);
                }
            }
            else
            {
                _objCompleteButton.SetActive(true);
            }
        }


        void Init_RewardItem()
        {
            int index = 0;

            // Reads exactly three entries, so _data.Reward_Item and every slot array must hold at
            // least three.
            for (; index < 3; index++)
            {
                DataForm.Reward_Item query = _data.Reward_Item[index];

                // An item index of 0 marks an empty reward slot, so that slot is hidden.
                if (query.Reward_Item_Idx == 0x00)
                {
                    _rewardItems[index].gameObject.SetActive(false);
                    continue;
                }

                DataForm.ItemHeader itemQuery = DataForm.ItemHeader.GetItemHeader(query.Reward_Item_Idx);

                if (itemQuery != null)
                {
                    _lblItem[index].text = query.Reward_Item_Cnt.ToString();

                    DataForm.ItemHeader.SetupPromotionSpr(_spr_promotion[index], _spr_bgPromotion[index], itemQuery._Item_Grade_Idx);
                    DataForm.ItemHeader.SetItemSpr(_sprItem[index], itemQuery._item_Type_Idx, itemQuery._item_Icon_Name);
                    _rewardItems[index].gameObject.SetActive(true);
                    _rewardItems[index].SetCommonStyle(itemQuery._item_Idx, query.Reward_Item_Cnt);
                    _rewardItems[index].SetUseToolTip();

                }
                else
                {
                    _rewardItems[index].gameObject.SetActive(false);
                    continue;
                }
            }

        }
        #endregion

        /// <summary>
        /// MaxValue 과 CurValue값으로 Gauge를 설정해줍니다.
        /// </summary>
        public void SetProgress()
        {
            try
            {
                // Multiplying by 1f forces float division. For example, 3 of 4 gives 0.75 rather
                // than integer 0.
                _progressQuest.value = _data.cur_value / (_data.Clear_Value_Max * 1f);

                // The full-gauge object is shown only when the bar has reached 1 or more.
                if (_progressQuest.value >= 1f)
                {
                    _Gauge_Full.SetActive(true);
                }
                else
                {
                    _Gauge_Full.SetActive(false);
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Toggles the full-gauge object once a second forever. It stops only when StopCoroutine is
        /// called or the object is disabled.
        /// </summary>
        IEnumerator StartBlinkFullGauge()
        {
            WaitForSeconds delay = new WaitForSeconds(1f);
            while (true)
            {
                _Gauge_Full.SetActive(!_Gauge_Full.activeSelf);

                yield return delay;
            }
        }


        public void OnValueChange()
        {
            // Shows progress as current over maximum, both formatted through SetCommaString.
            _lblProgress.text = string.Format("{0}/{1}", BLUtils.SetCommaString(_data.cur_value), BLUtils.SetCommaString(_data.Clear_Value_Max));
        }



        #region ** Reward
        public void CompleteQuest_Element()
        {
            // The daily reward count is read before the popup refresh and then passed to the
            // completion check. The parent's UpdateDailyAllClear is handed over as that check's
            // callback.
            int questCount = QueryData._QuestInfo.GetQuestRewardCount(eQuestTabType.Daily);

            GetPopUpBase().UpdateUI();
            GetPopUpBase().UpdateGrid(GetPopUpBase().ETabType);
            UIManager._Instance.UpdateTopMenu();

            QuestProcessMgr.Check_QuestRewardBtnClick_Complete(_data.Quest_Tab_Idx, _data.Clear_Type_Idx, questCount, GetPopUpBase().UpdateDailyAllClear);
        }

        public void OnClickGet()
        {
            // The quest point check runs first. The server request is only sent from its callback,
            // and the reward popup is only built from the server reply.
            QueryData._QuestInfo.QuestPointCheck((eQuestType)_data.Quest_Type_Idx, _data.Quest_Point, () =>
            {
                ServerControl._RealServer.QuestReward
                 ((result) =>
                 {
                     UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, CompleteQuest_Element);
                     rewardPop._RewardModel.SetRewardComment(DataString.GetUIString("Quest_Complete_Get"));
                     rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
                     List<int> rewardItemIdx = new List<int>();
                     List<int> rewardItemCount = new List<int>();
                     // Unlike Init_RewardItem, this loop walks the whole Reward_Item array and
                     // skips null entries as well as entries with index 0.
                     for (int i = 0; i < _data.Reward_Item.Length; ++i)
                     {
                         DataForm.Reward_Item rewardItem = _data.Reward_Item[i];
                         if (rewardItem == null)
                             continue;
                         if (rewardItem.Reward_Item_Idx == 0)
                             continue;
                         rewardItemIdx.Add(rewardItem.Reward_Item_Idx);
                         rewardItemCount.Add(rewardItem.Reward_Item_Cnt);
                     }

                     rewardPop._RewardModel.SetItem(rewardItemIdx.ToArray(), rewardItemCount.ToArray());

                 }
                 , _data.Quest_Idx.ToString());
            }
           );
        }

        #endregion

        #region :  Event

        public void OnClickGo()
        {
            // Jumps to the quest's battle mode with its value, passing null as the second
            // argument.
            SingletonScene<ShortCutManager>.Instance.ShortCut((eBattleModeType)_data.Battle_Mode_Type_Idx, null, _data.Battle_Mode_Type_Value);
        }
        #endregion

        /// <summary>
        /// Searches the scene only while the cache is null, then reuses the first UI_Pop_QuestBase
        /// it found.
        /// </summary>
        private UI_Pop_QuestBase GetPopUpBase()
        {
            if (null == _popQuest)
            {
                _popQuest = UI_Pop_QuestBase.FindObjectOfType<UI_Pop_QuestBase>();
            }

            return _popQuest;
        }

        #endregion
        #endregion
    }
}
