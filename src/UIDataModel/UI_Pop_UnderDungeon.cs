/*
 * Drives the under-dungeon popup: a grid of floors, the selected floor's rewards, buffs and
 * recommended power, the saved three-hero team, and a timed treasure search. Start plays the lobby
 * music, calls Create, then Setup, which fills the grid, selects a row through OnClick and builds
 * the panels. Most panels read _selectedElement, so a row must be selected before they run. Search
 * state is read from QueryData._UnderDungeonInfo, and IEnum_StateCheck polls it once a second,
 * with _isStarted recording whether the end time has been seeded. A finished search feeds a paged
 * reward popup that calls itself again on close until no items remain, then rebuilds the UI.
 */
using UnityEngine;
using DataForm;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using Model;
using DataTable;
using DataTypes;
using Network;
using QueryForm;
using Underdungeon_Clear_Reward = Model.Underdungeon_Clear_Reward;
using Underdungeon_Cleanup_Reward = DataTable.Underdungeon_Cleanup_Reward;
using Underdungeon_Base = Model.Underdungeon_Base;

namespace UIDataModel
{
    public class UI_Pop_UnderDungeon : UIBaseModel
    {
        public UIBaseGrid _baseGrid;
        /// <summary>
        /// Fixed slot arrays: reward rows fill them from index 0 in table order, and unused slots
        /// stay hidden.
        /// </summary>
        public UIItemObject[] _clearItems;
        public UIItemObject[] _searchItems;

        /// <summary>
        /// UpdateSearchUI shows either _default or _search, depending on whether a search is
        /// running. Inside _search it shows _searching or _searched, depending on completion.
        /// </summary>
        public GameObject _default;
        public GameObject _search;
        public GameObject _searching;
        public GameObject _searched;

        public UIButtonToogle _btnSearching;
        public UIButtonToogle _btnComplete;
        public UIButtonToogle _btnGo;
        public UIButtonToogle _btnTreasure;

        /// <summary>
        /// Matched by position to _playerSlots in PlayerSetting, so it needs at least as many
        /// entries as there are hero slots.
        /// </summary>
        public List<UnitIconModelBase> _PlayerHeroInfos;
        public UILabel _lblFloor;
        public UILabel _lblReqPower;
        public UILabel _lblPower;
        public UILabel _lblRemainTime;

        public UISprite _spr_statusType;
        public UISprite[] _sprEnemyBuffIcons;

        public Animator _animOpen;
        public GameObject _btnStart;
        public UITargetTo _target;

        public GameObject _center;

        /// <summary>
        /// Holds the Stage_Idx of the selected table row, not its floor number. It keys the reward
        /// tables and is compared with clear_stage_idx + 1.
        /// </summary>
        private int _selectStage = 0;

        /// <summary>
        /// Hero choices in slot order; eUnitName.none or any lower value marks an empty slot.
        /// SetSavedHero reloads it from saved data, and it is passed by ref to the hero selection
        /// popup.
        /// </summary>
        private List<eUnitName> _playerSlots = new List<eUnitName>();

        UI_Element_UnderDungeon _selectedElement = null;
        /// <summary>
        /// Tooltip texts keyed by the buff slot index from GetSkillIndex. SetBuffs clears and
        /// refills them on each selection.
        /// </summary>
        private Dictionary<int, string> _buffName = new Dictionary<int, string>();
        private Dictionary<int, string> _buffDesc = new Dictionary<int, string>();
        private UI_Pop_BuffInfo _buffToolTip;

        public GameObject _toolTipFrefab;
        public GameObject _toolTipAnchor;
        /// <summary>
        /// Cursor for the paged reward popup: the index of the next reward item to show.
        /// </summary>
        private int _curShowItemIdx = 0;
        public GameObject _clearMark;
        /// <summary>
        /// A clear_stage_idx equal to this means no stage has been cleared yet.
        /// </summary>
        private const int _zeroStageIdx = 0;
        /// <summary>
        /// Runs parallel to _searchItems; each filled search slot hides its mark.
        /// </summary>
        public GameObject[] _vipMark;
        public UILabel[] _vipLabel;
        public UILabel[] _lblSearChBtn;

        // Danger Color
        public List<WarGapColor> _warGapColorList;

        public SpringPanel _springPanel;

        /// <summary>
        /// Returns early until IEnum_StateCheck has set _isStarted, so the first enable, which
        /// comes before Start, does nothing. Later re-enables restart the timer if a search is
        /// running.
        /// </summary>
        public void OnEnable()
        {
            if (!_isStarted)
            {
                return;
            }
            
            RefreshRemainTime();
        }

        private void Start()
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Lobby, 1);
            Create();
            Setup();
        }

        public override void RefreshUI()
        {
            // Besides the base refresh, this reloads the saved team and recalculates the power
            // labels.
            base.RefreshUI();
            UpdatePlayerInfo();
        }

        public void ClearUIInfo()
        {
            if (_selectedElement == null)
            {
                return;
            }

            // Only removes the highlight; _selectedElement stays set.
            _selectedElement.ShowHightLight(false);
        }

        void UpdateSearchUI()
        {
            // The remaining-time label is written only while a search is running and incomplete;
            // otherwise it keeps its last text.
            bool searching = IsSearching();
            bool complete = QueryData._UnderDungeonInfo.IsSearchComplete();
            
            if (searching && !complete)
            {
                _lblRemainTime.text = QueryData._UnderDungeonInfo.GetRemainTime();
            }
            
            BLUtils.SetGameObjectActive(_search, searching);
            BLUtils.SetGameObjectActive(_default, !searching);
            BLUtils.SetGameObjectActive(_searched, searching && complete);
            BLUtils.SetGameObjectActive(_searching, searching && !complete);
        }
        
        private void UpdateDungeonInfoUI()
        {
            // Needs _selectedElement set by OnClick. The floor number replaces the <>Value<> token
            // in the localized string.
            _lblFloor.text = DataString.GetUIString("Under_Floor", new[] { "<>Value<>", _selectedElement._Data.Stage_Floor.ToString() });
            UpdateRecommendWarPoint();
            
            BLUtils.SetupHeroRoleIcon(_spr_statusType, (eUnitRole)_selectedElement._Data.Recommend_Hero_Role_Idx);
            SetAllSlotSprBuffIcon();
            SetBuffs();

            // Button Setting
            _btnGo.Setup(IsCurrentFloor());
            _btnTreasure.Setup(IsAbleFindTreasure());

            int underDungeonSearchEnableCount = GameData.GetBalanceTableValueByInt("Underdungeon_Cleanup_Number");
            // The label pairs the remaining search count from the server (value1) with the
            // balance-table cleanup number (value2), and is written to every search button label.
            int extraDungeonSearchEnableCount = QueryData._UnderDungeonInfo._UnderDungeonSearchInfo.search_enable_count;

            string totalViewString = DataString.GetUIString("Under_Cleanup", 
                new[]
                {
                    "<>value1<>", extraDungeonSearchEnableCount.ToString(),
                    "<>value2<>", underDungeonSearchEnableCount.ToString()
                });

            BLUtils.SetGameObjectActive(_clearMark, _selectedElement.IsClearedDungeon());
            
            for (int ii = 0; ii < _lblSearChBtn.Length; ++ii)
            {
                _lblSearChBtn[ii].text = totalViewString;
            }
        }

        private void UpdateRecommendWarPoint()
        {
            // Compares the table's recommended combat power with the summed power of the current
            // slots. The label colour comes from _warGapColorList.
            int requireWarPoint = (int)_selectedElement._Data.Recommend_Combatpw;
            int heroWarPoint = BLUtils.GetHerosWarPoint(_playerSlots);

            BLUtils.SetRecommendWarPoint(requireWarPoint, heroWarPoint, _warGapColorList, _lblReqPower);
        }

        private void UpdateRewardInfoUI(int selectStage)
        {
            SetClearRewardItem(selectStage);
            SetSearchRewardItem(selectStage);
        }

        private void SetSelectStage()
        {
            _selectedElement.ShowHightLight(true);
            _selectStage = _selectedElement._Data.Stage_Idx;
            BLUtils.SetGameObjectActive(_lblFloor.gameObject, true);
        }

        private void UpdatePlayerInfo()
        {
            SetPlayers();
            SetWarPoint();
            UpdateRecommendWarPoint();
        }

        private void SetWarPoint()
        {
            int curPlayerPower = BLUtils.GetHerosWarPoint(_playerSlots);
            _lblPower.text = BLUtils.SetCommaString(curPlayerPower);
        }

        private void SetPlayers()
        {
            // Reloads the slots from save and refreshes the icons. If at least one hero was found,
            // it registers the selected stage, the first hero's number and the team with GameData.
            SetSavedHero();
            List<QueryForm.HeroInfoData> playList = PlayerSetting(_playerSlots);

            if (playList != null && playList.Count > 0)
            {
                GameData.SetupGameInfo(_selectStage, playList[0]._heroInfo.hero_no, playList);
            }
        }

        bool IsAbleFindTreasure()
        {
            // True only when some stage is cleared and the server still allows a search. For
            // example, clear_stage_idx 0 or search_enable_count 0 each gives false.
            return QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx != _zeroStageIdx && _zeroStageIdx != QueryData._UnderDungeonInfo._UnderDungeonSearchInfo.search_enable_count;
        }

        private bool IsCurrentFloor() // 클리어 시 currentIdx+1 && selectStage = currentIdx
        {
            int currentClearStageIdx = QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx;

            // With nothing cleared, floor 1 is the entry floor.
            if (_selectedElement._Data.Stage_Floor == 1 && currentClearStageIdx == _zeroStageIdx)
            {
                return true;
            }

            // Otherwise the stage after the last cleared one is current. For example,
            // clear_stage_idx 5 enables only the row whose Stage_Idx is 6.
            int currentFloorIdx = currentClearStageIdx + 1;
            
            return _selectStage == currentFloorIdx;
        }

        private int GetCurrentFloorIdx()
        {
            // Returns the Stage_Floor of the last cleared stage, looked up by clear_stage_idx, or
            // 0 when nothing is cleared.
            int idx = QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx;

            if (idx == 0)
            {
                return 0;
            }
            
            DataTable.Underdungeon_Base underDungeonBase = GameData.GetTable<DataTable.Underdungeon_Base>();
            Model.Underdungeon_Base model = underDungeonBase.GetTable(idx);

            return model.Stage_Floor;
        }

        private int GetLastClearStageIdx()
        {
            return QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx;    
        }

        private void SetSavedHero()
        {
            _playerSlots = BLUtils.LoadUnitList(ConstValues.FileSave._file_save_select_UnderDungeon_Hero_Key);
            
            // With no saved team, three empty slots are created so the icon loop has entries.
            // IsSelectedAllPlayer then fails until every slot is chosen.
            if (_playerSlots.Count == 0)
            {
                _playerSlots.Add(eUnitName.none);
                _playerSlots.Add(eUnitName.none);
                _playerSlots.Add(eUnitName.none);
            }
        }
        
        private void Setup()
        {
            // Order matters: SetGrid fills the grid, then SetCurrentFloor picks a row through
            // OnClick, so _selectedElement is set before SetUpUI reads it. The scroll coroutine is
            // stopped first so only one run is pending.
            SetGrid();
            SetCurrentFloor();
            RefreshRemainTime();
            SetUpUI();
            StopCoroutine("IEnum_ScrollOverFloor");
            StartCoroutine("IEnum_ScrollOverFloor");
        }

        private void SetGrid()
        {
            // Routes every grid item click to OnClick and clears all highlights before the floor
            // data is loaded.
            _baseGrid._onClickActionGameObject = OnClick;
            List<UIGridBaseItem> items = _baseGrid.GetAllItemObject();
            items.ForEach(data => (data as UI_Element_UnderDungeon).ShowHightLight(false));
            UpdateGrid();
        }

        void SetCurrentFloor()
        {
            const int halfVisiableCount = 2; // 한화면에 5개이니까 2개

            // The scroll target is the current floor, capped at the last floor minus 4.
            int maxline = GetLastFloor() - 4;
            int moveFloorY = Mathf.Min(maxline, GetCurrentFloorIdx());
            int selectSlot = moveFloorY;

            // Picks the row to select: moveFloorY 1 keeps 1, 0 or below gives 0, and anything
            // higher gives 2. For example, with last floor 30 and current floor 10, moveFloorY is
            // 10, selectSlot is 2, and GoToFloor gets 8.
            if (moveFloorY == 1)
            {
            }
            else if (moveFloorY <= 1)
            {
                selectSlot = 0;
            }
            else
            {
                selectSlot = halfVisiableCount; // 한화면에 5개이니까 2개
            }

            // Near the last floor, GetOverFloor returns a nonzero row index, which replaces the
            // choice above.
            if (0 != GetOverFloor())
            {
                selectSlot = GetOverFloor();
            }

            // Scrolls so the current floor sits two rows below the top, never before row 0.
            _baseGrid.GoToFloor(Mathf.Max((moveFloorY - halfVisiableCount), 0));
            selectSlot = Mathf.Max(selectSlot, 0);
            // Selection goes through OnClick, so the same updates as a user tap run, including the
            // click sound.
            OnClick(_baseGrid.GetAllItemObject()[selectSlot].gameObject);
        }

        private int GetLastFloor()
        {
            return GameData.GetBalanceTableValueByInt("UnderDungeon_LastFloor");
        }

        IEnumerator IEnum_ScrollOverFloor()
        {
            // Waits for two frame ends after Setup before reading the row's localPosition. It
            // scrolls only when GetOverFloor returns a nonzero row.
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            
            if (0 != GetOverFloor())
            {
                _baseGrid.MoveScrollY(_baseGrid.GetAllItemObject()[GetOverFloor()].gameObject.transform.localPosition);
            }
        }

        private int GetOverFloor()
        {
            // With last floor L, floors from L - 11 upward map to floor - (L - 11) + 3, capped at
            // 13; lower floors give 0. For example, with L = 30: floor 18 gives 0, floor 19 gives
            // 3, floor 25 gives 9, and floor 30 gives 14, capped to 13.
            const int halfVisiableCount = 11;
            DataTable.Underdungeon_Base underDungeonBase = GameData.GetTable<DataTable.Underdungeon_Base>();
            int lastFloor = GetLastFloor() - halfVisiableCount;
            int selectSlot = 0;
            if (GetCurrentFloorIdx() >= lastFloor)
            {
                selectSlot = GetCurrentFloorIdx() - lastFloor + 3;
            }

            selectSlot = Mathf.Min(selectSlot, 13);

            return selectSlot;
        }

        private void RefreshRemainTime()
        {
            // Restarts the per-second timer only while a search is running; otherwise the labels
            // are left as they are.
            if (IsSearching())
            {
                ResetAndBeginStateCheck();
            }
        }

        private void OnClick(GameObject obj)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1);
            // Clearing every highlight first leaves at most one row highlighted.
            _baseGrid.GetAllItemObject().ForEach(data => (data as UI_Element_UnderDungeon).ShowHightLight(false));

            _selectedElement = obj.GetComponent<UI_Element_UnderDungeon>();
            // If the object has no UI_Element_UnderDungeon, _selectedElement becomes null and no
            // panel is updated.
            if (_selectedElement)
            {
                // Stores the chosen floor in the shared QueryData dungeon info.
                QueryData._UnderDungeonInfo.selectedFloor = _selectedElement._Data.Stage_Floor;

                SetSelectStage();
                UpdateRewardInfoUI(_selectStage);
                UpdateDungeonInfoUI();
            }
        }

        public void SetClearRewardItem(int selectStage)
        {
            DataTable.Underdungeon_Clear_Reward underDungeonClearReward = GameData.GetTable<DataTable.Underdungeon_Clear_Reward>();
            List<Underdungeon_Clear_Reward> rewardList = underDungeonClearReward.GetTables(selectStage);
            int clearItemIndex = 0;
            HideObjects(ref _clearItems);
            // The lambda captures clearItemIndex and advances it once per reward row, so rows fill
            // the slots in table order.
            rewardList.ForEach(obj => InitRewardItem(obj.Clear_Item_Idx, obj.Clear_Item_Cnt, ref _clearItems[clearItemIndex++]));
        }

        public void SetSearchRewardItem(int selectStage)
        {
            DataTable.Underdungeon_Cleanup_Reward underDungeonSearchReward = GameData.GetTable<Underdungeon_Cleanup_Reward>();
            List<Model.Underdungeon_Cleanup_Reward> sRewardList = underDungeonSearchReward.GetTables(selectStage);
            int searchItemIndex = 0;
            HideObjects(ref _searchItems);
            // Each row fills the next search slot and hides that slot's VIP mark.
            sRewardList.ForEach(obj =>
                {
                    InitRewardItem(obj.Cleanup_Item_Idx, obj.Cleanup_Item_Cnt, ref _searchItems[searchItemIndex]);
                    BLUtils.SetGameObjectActive(_vipMark[searchItemIndex], false);
                    searchItemIndex++;
                });
        }

        private void InitRewardItem(int itemIdx, int itemCnt, ref UIItemObject itemObject)
        {
            ItemHeader itemHeader = ItemHeader.GetItemHeader(itemIdx);

            // Slots whose item index has no ItemHeader stay hidden. The others get the common icon
            // style and a tooltip.
            if (itemHeader == null )
            {
                itemObject.gameObject.SetActive(false);
                return;
            }

            itemObject.gameObject.SetActive(true);

            itemObject.SetCommonStyle(itemIdx, itemCnt);
            itemObject.SetUseToolTip();
        }

        private void HideObjects(ref UIItemObject[] itemObjects)
        {
            foreach (var itemObject in itemObjects)
            {
                itemObject.gameObject.SetActive(false);
            }
        }

        public void SetUpUI()
        {
            // Needs a selected element. UpdateDungeonInfoUI computes recommended power with the
            // current slots, then UpdatePlayerInfo reloads the saved team and recomputes it, so
            // the final label reflects the saved team.
            UpdateSearchUI();
            SetSelectStage();
            UpdateRewardInfoUI(_selectStage);
            UpdateDungeonInfoUI();
            UpdatePlayerInfo();
        }

        bool IsSearching()
        {
            // search_status goes through Convert.ToBoolean; for a numeric status, any nonzero
            // value counts as searching.
            return Convert.ToBoolean(QueryData._UnderDungeonInfo._UnderDungeonSearchInfo.search_status);
        }

        public void UpdateGrid()
        {
            ArrayList dungeonDatas = new ArrayList();

            DataTable.Underdungeon_Base underDungeonBase = GameData.GetTable<DataTable.Underdungeon_Base>();
            // Rows are taken in the table's stored order. The first row above the last floor ends
            // the loop, so any later rows are left out. A null table gives an empty grid.
            List<Underdungeon_Base> elementLst = underDungeonBase.GetTable();

            if (elementLst != null)
            {
                foreach (var element in elementLst)
                {
                    if (element.Stage_Floor > GetLastFloor())
                    {
                        break;
                    }

                    dungeonDatas.Add(element);
                }
            }

            _baseGrid.SetData(dungeonDatas);
        }

        // 버튼 이벤트 함수 
        public void onClickStartGame(GameObject go)
        {
            // Blocks the start until every slot holds a hero, showing the error dialog instead.
            if (!IsSelectedAllPlayer())
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Under_Hero__Error_Info_Text"));
                return;
            }

            MoveScene(GetBattleModeType());
        }

        bool IsSelectedAllPlayer()
        {
            // Counts slots at or below eUnitName.none; any such slot means the team is incomplete.
            return _playerSlots.Count(unitIndex => unitIndex <= eUnitName.none) == 0;
        }

        protected void MoveScene(eBattleModeType mode)
        {
            List<QueryForm.HeroInfoData> playList = new List<QueryForm.HeroInfoData>();

            GameData._heroInfoList.ForEach(startPlayer =>
            {
                QueryForm.HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(finder => finder._heroInfo.hero_no == startPlayer._heroInfo.hero_no);
                playList.Add(heroInfo);
            });

            // Loads the battle scene for the mode, then releases the popups, clears the popup
            // stack and resets the back key handling.
            SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
            UIManager._Instance.ReleasePops();
            UIPopUpStack.AllClearPopUps();
            AndroidBackKeyManager.Instance.ResetBackKey();
        }

        public void OnClickFindTreasure()
        {
            // The notice text depends on whether the current floor equals the last floor.
            string msgString = IsAllClear() ? DataString.GetUIString("Under_MaxCleanup_popup_notice") : DataString.GetUIString("Under_Cleanup_popup_notice");

            BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, msgString, DataString.GetUIString("stage_star_reaward_ok_button"), DataString.GetUIString("stage_star_reaward_cancel_button"), result =>
            {
                if (result)
                {
                    // Runs only on confirmation. The server callback records one cleanup for quest
                    // progress and starts the per-second state check.
                    ServerControl._RealServer.UnderDungeonSearchStart(obj =>
                    {
                        QuestProcessMgr.Check_UnderDungeon_CleanUp(1);
                        ResetAndBeginStateCheck();
                    });
                }
            });
        }

        public bool IsAllClear()
        {
            int lastFloor = GetLastFloor();
            // GetCurrentFloorIdx returns a floor number, so this compares the last cleared floor
            // with the balance table's last floor.
            return GetCurrentFloorIdx() == lastFloor;
        }

        public void OnClickFindTreasureDisable()
        {
            // Explains why the search is unavailable: either no stage is cleared, or the dialog
            // quotes the balance-table cleanup count.
            if (QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx == _zeroStageIdx)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Under_Cleanup__nonclear_error"));
                return;
            }

            int underDungeonSearchEnableCount = GameData.GetBalanceTableValueByInt("Underdungeon_Cleanup_Number");

            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Under_Cleanup_error", new[] { "<>value<>", underDungeonSearchEnableCount.ToString() }));
        }

        public void OnClickGetTreasure()
        {
            ServerControl._RealServer.UnderDungeonSearchComplete(result =>
            {
                // Clearing _isStarted makes the next state check seed a fresh end time. Rewards
                // come from the last cleared stage.
                _isStarted = false;
                CreatePopTreasureList(GetSearChRewardList());
            });
        }

        public void CreatePopTreasureList(List<DataForm.Reward_Item> itemLst)
        {
            // Restarts paging at the first item.
            _curShowItemIdx = 0;

            CheckContinueGetPackageItem(itemLst);
        }

        private void CheckContinueGetPackageItem(List<DataForm.Reward_Item> itemList)
        {
            String title = DataString.GetUIString("Under_Cleanup_Complete");
            String okLabel = DataString.GetUIString("common_pop_button_ok_button");

            List<int> q_reward_ids = new List<int>();
            List<int> q_reward_counts = new List<int>();
            // Pages hold at most six items. For example, eight items show 0 to 5, then 6 and 7;
            // the third call finds nothing and rebuilds the UI.
            int countMaxIndex = itemList.Count <= _curShowItemIdx + 6 ? itemList.Count : _curShowItemIdx + 6;

            for (int ii = _curShowItemIdx; ii < countMaxIndex; ++ii)
            {
                if (itemList[ii] == null)
                {
                    continue;
                }

                ItemHeader itemHeader = ItemHeader.GetItemHeader(itemList[ii].Reward_Item_Idx);
                // The cursor moves past an item even when its header is missing, so that item is
                // dropped rather than shown.
                ++_curShowItemIdx;

                if (itemHeader == null)
                {
                    continue;
                }
                q_reward_ids.Add(itemList[ii].Reward_Item_Idx);
                q_reward_counts.Add(itemList[ii].Reward_Item_Cnt);
            }

            // When no items are left, the popup is rebuilt and the top menu refreshed, ending the
            // chain.
            if (q_reward_ids.Count == 0)
            {
                SetUpUI();
                UIManager._Instance.UpdateTopMenu();
                return;
            }

            // Closing this popup calls back with the same list, which shows the next page starting
            // at _curShowItemIdx.
            UIPopRewardGet getReward = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, () => CheckContinueGetPackageItem(itemList));
            getReward._RewardModel.SetRewardComment(title, string.Empty, string.Empty);
            getReward._RewardModel.SetItem(q_reward_ids.ToArray(), q_reward_counts.ToArray());
            getReward._RewardModel.SetBtnLabel(okLabel);
        }

        public List<Reward_Item> GetSearChRewardList()
        {
            List<Reward_Item> rewardList = new List<Reward_Item>();

            // Rewards are keyed by clear_stage_idx; if that stage has no cleanup rows, the method
            // returns null.
            int lastFloor = GetLastClearStageIdx();
            Underdungeon_Cleanup_Reward underDungeonSearchReward = GameData.GetTable<Underdungeon_Cleanup_Reward>();
            List<Model.Underdungeon_Cleanup_Reward> sRewardList = underDungeonSearchReward.GetTables(lastFloor);

            if (sRewardList == null || sRewardList.Count == 0)
            {
                return null;
            }

            foreach (var element in sRewardList)
            {
                Reward_Item rewardItem = new Reward_Item();
                rewardItem.Reward_Item_Idx = element.Cleanup_Item_Idx;
                rewardItem.Reward_Item_Type_Idx = element.Cleanup_Item_Type_Idx;
                rewardItem.Reward_Item_Cnt = element.Cleanup_Item_Cnt;

                // Rows with the same item index merge by summing counts, keeping the first row's
                // type. For example, item 100 x5 and item 100 x3 become item 100 x8.
                Reward_Item findItem = rewardList.Find(val => val.Reward_Item_Idx == rewardItem.Reward_Item_Idx);

                if (findItem == null)
                {
                    rewardList.Add(rewardItem);
                }
                else
                {
                    findItem.Reward_Item_Cnt += rewardItem.Reward_Item_Cnt;
                }
            }

            return rewardList;
        }

        public void OnClickSearchComplete()
        {
            // 젬 보유 확인
            int needCost = QueryData._UnderDungeonInfo.GetNeedJamCount();
            // needCost is read once for the dialog text, while the gem check in the callback asks
            // GetNeedJamCount again at confirmation time.
            string bodyText = DataString.GetUIString("Under_Cleanup_Popup_InstantlyComplete");
            ItemHeader header = ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free);

            BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2,
                DataString.GetUIString("Dialogue_popup_notice"),
                bodyText,
                DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), header, needCost.ToString(),
                isYes =>
                {
                    if (isYes)
                    {
                        // With too few gems, this opens the gem shortage popup and stops without
                        // calling the server.
                        if (!IsAbleFill())
                        {
                            UIContentChecker.EnoughtGemLessGemCreatePop(QueryData._UnderDungeonInfo.GetNeedJamCount(), DataString.GetUIString("Jam_Lack_Popup"));
                            return;
                        }

                        // Sends the gem-paid completion, then clears _isStarted so a later state
                        // check re-reads the server's remaining time.
                        RunSerchComplete(needCost);
                        _isStarted = false;
                    }
                });
        }

        private void RunSerchComplete(int needCost)
        {
            ServerControl._RealServer.UnderDungeonSearchComplete(result =>
            {
                // The callback refreshes the currency in the top menu, shows the reward pages,
                // then redraws the search state and floor info.
                UIManager._Instance.UpdateTopMenu();
                CreatePopTreasureList(GetSearChRewardList());
                UpdateSearchUI();
                UpdateDungeonInfoUI();
            }, eUnderDungeonSearchType.eUnderDungeon_Gem);
        }

        private bool IsAbleFill()
        {
            // An equal gem count is enough.
            return QueryData._HeroInfo._MemberInfo.gem >= QueryData._UnderDungeonInfo.GetNeedJamCount();
        }


        /// <summary>
        /// Set by the first state check after this flag was cleared. It gates OnEnable and decides
        /// whether the end time is taken from remain_time.
        /// </summary>
        bool _isStarted = false;
        private void ResetAndBeginStateCheck()
        {
            // Stopping by name first keeps a single timer running.
            StopCoroutine("IEnum_StateCheck");
            StartCoroutine("IEnum_StateCheck");
        }

        IEnumerator IEnum_StateCheck()
        {
            // One WaitForSeconds instance is reused for every tick.
            WaitForSeconds wait = new WaitForSeconds(1);

            // Only the first run after _isStarted is cleared seeds the end time from the server's
            // remain_time; later restarts keep the existing deadline.
            if (_isStarted == false)
            {
                _isStarted = true;
                QueryData._UnderDungeonInfo.SetFindEndTime(QueryData._UnderDungeonInfo._UnderDungeonSearchInfo.remain_time);
            }

            UpdateSearchUI();

            // Updates the remaining-time label once a second until the shared info reports
            // completion.
            while (QueryData._UnderDungeonInfo.IsSearchComplete() == false)
            {
                yield return wait;
                _lblRemainTime.text = QueryData._UnderDungeonInfo.GetRemainTime();
            }

            // Resets the end time to 0 and redraws so the completed state shows.
            QueryData._UnderDungeonInfo.SetFindEndTime(0);
            UpdateSearchUI();
        }

        public void BtnHeroSelect()
        {
            // Hides this popup while the hero selection popup edits _playerSlots through the ref
            // parameter.
            gameObject.SetActive(false);

            UIManager._Instance.CreateUnderDungeonSelectHero(ref _playerSlots, () =>
            {
                // After selection, this redraws the team, asks the server for fresh dungeon info,
                // then restarts the timer if a search is running.
                UpdatePlayerInfo();

                ServerControl._RealServer.UnderDungeonInfo(result => RefreshRemainTime());
            });
        }

        private List<QueryForm.HeroInfoData> PlayerSetting(List<eUnitName> _playList)
        {
            List<QueryForm.HeroInfoData> playersList = new List<QueryForm.HeroInfoData>();

            // Icon i is shown only for a chosen hero whose hero_seq equals the slot's eUnitName
            // value. The returned list holds the found heroes in slot order, without empty or
            // unknown slots.
            for (int i = 0; i < _playList.Count; ++i)
            {
                UnitIconModelBase playerIcon = _PlayerHeroInfos[i];
                eUnitName currentSelectHero = _playList[i];
                playerIcon.gameObject.SetActive(currentSelectHero != eUnitName.none);

                if (currentSelectHero == eUnitName.none)
                {
                    continue;
                }

                QueryForm.HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)_playList[i]);
                if (heroInfo == null)
                {
                    playerIcon.gameObject.SetActive(false);
                    continue;
                }
                // UnitStatus supplies the promotion, star index and level shown on the icon.
                UnitStatus status = new UnitStatus(heroInfo, currentSelectHero);
                playerIcon.Setup(_playList[i], status._promotion, status._starIndex, status._level.ToString(), false);
                playerIcon.SetHeroFaceAni(_playList[i], true);
                playersList.Add(heroInfo);
            }

            return playersList;
        }

        #region BuffUIProcess

        private void SetAllSlotSprBuffIcon()
        {
            // The stage's two buff indexes go to the icon slots chosen by GetSkillIndex.
            SetSprBuffIcon(_selectedElement._Data.Stage_buff_Idx_1, GetSkillIndex(eSkillSlot.slot01));
            SetSprBuffIcon(_selectedElement._Data.Stage_buff_Idx_2, GetSkillIndex(eSkillSlot.slot02));
        }
        
        private void SetSprBuffIcon(int buffIdx, int slotIdx)
        {
            DataForm.Buff buff = GameData.GetTable<DataTable.Buff>().GetData(buffIdx);
            // Buff index 0 means no buff: the icon is hidden and its sprite left unchanged.
            BLUtils.SetGameObjectActive(_sprEnemyBuffIcons[slotIdx].gameObject, 0 != buffIdx);

            if ( buffIdx == 0 )
            {
                return;
            }

            BLUtils.NGUISpriteChange(_sprEnemyBuffIcons[slotIdx], buff._HeadUpIconName);
        }
        
        private void SetEventListener(int slotIndex, UIEventListener.BoolDelegate onPress)
        {
            // Assigning onPress replaces any earlier handler, so calling this on each selection
            // leaves one handler per icon.
            UIEventListener.Get(_sprEnemyBuffIcons[slotIndex].gameObject).onPress = onPress;
        }

        public void SetBuffs()
        {
            SetEventListener(GetSkillIndex(eSkillSlot.slot01), Click_Slot1);
            SetEventListener(GetSkillIndex(eSkillSlot.slot02), Click_Slot2);
            SetAllSlotSprBuffIcon();

            // A new tooltip instance is copied from the prefab under the anchor and starts hidden.
            _buffToolTip = CreateToolTip();
            _buffToolTip.Hide();
            // Dictionary.Add throws on a duplicate key, so both maps are cleared before the two
            // slots are added again.
            _buffDesc.Clear();
            _buffName.Clear();

            AddToolTipString(GetSkillIndex(eSkillSlot.slot01), _selectedElement._Data.Stage_buff_Idx_1);
            AddToolTipString(GetSkillIndex(eSkillSlot.slot02), _selectedElement._Data.Stage_buff_Idx_2);
        }

        void AddToolTipString(int idx, int buffIdx)
        {
            // The description comes from the buff active-text string table; the name is stored as
            // an empty string.
            string desc = DataString._BaseString.GetString(eStringTableName.String_Buff_Active_Text, buffIdx);
            _buffDesc.Add(idx, desc);
            _buffName.Add(idx, string.Empty);
        }

        private UI_Pop_BuffInfo CreateToolTip()
        {
            GameObject toolTipCreated = BLUtils.CopyGameObjectWithParent( _toolTipFrefab, _toolTipAnchor);
            return toolTipCreated.GetComponent<UI_Pop_BuffInfo>();
        }

        public void Click_Slot1(GameObject obj, bool isPress)
        {
            SkillClick(isPress, GetSkillIndex(eSkillSlot.slot01));
        }

        public void Click_Slot2(GameObject obj, bool isPress)
        {
            SkillClick(isPress, GetSkillIndex(eSkillSlot.slot02));
        }

        private void SkillClick(bool isPress, int slotIdx)
        {
            // Releasing hides the tooltip; pressing shows that slot's stored name and description.
            if (!isPress)
            {
                _buffToolTip.Hide();
                return;
            }

            if (null == _buffToolTip)
            {
                return;
            }
            
            _buffToolTip.SetSkillLabel(_buffName[slotIdx], _buffDesc[slotIdx]);
            _buffToolTip.Show();
        }

        private int GetSkillIndex(eSkillSlot slot)
        {
            // The enum value minus one indexes the icon array and tooltip maps, so a slot whose
            // value is 1 maps to index 0.
            return (int)slot - 1; // 토템 제외
        }
        #endregion
    }
}
