/*
 * Caches the player's stage progress from server responses: per-stage clear records, area chest
 * rewards, cleared scenarios, drop items, and the current stage and ticket count. Response
 * handlers call Parser.SetupData and then pull lists from Parser. SetStageClearInfo replaces the
 * clear list outright, while SetStageClear and its variants merge records one stage at a time.
 * Query methods search _stageClearInfo by Stage_Idx and join it with the StageInfo and AreaInfo
 * tables to decide entry rules, star totals and the next stage. IsNoti combines chest availability
 * with new-stage availability for the normal and elite area lists.
 */
using DataForm;
using DataTable;
using Newtonsoft.Json;
using PacketModel;
using System.Collections.Generic;
using System.Linq;
using static PacketModel.StageDropInfo;

namespace QueryForm
{
    /// <summary>
    /// 스테이지 정보 리스트( 서버에서 받아오는 데이터)
    /// </summary>
    public class StageInfoList
    {
        /// <summary>
        /// 현재 훈련 모드 티켓 - 인대버그 수정
        /// </summary>
        public int _ticketCurrent;
        /// <summary>
        /// 스테이지 클리어 정보 리스트
        /// </summary>
        public List<StageClearInfo> _stageClearInfo = new List<StageClearInfo>();
        /// <summary>
        /// 스테이지 시작시 필요한 내 멤버 정보
        /// </summary>
        public List<SubMemberHeroInfo> _memberHeroList = new List<SubMemberHeroInfo>();
        /// <summary>
        /// 아이템 정보
        /// </summary>
        public Dictionary<int, SubItemInfo> _itemInfoDic = new Dictionary<int, SubItemInfo>();
        /// <summary>
        /// 스테이지 드랍 아이템 리스트
        /// </summary>
        public List<DropItem> _stageDropItemList = new List<DropItem>();
       /// <summary>
       /// 스테이지 드랍 정보
       /// </summary>
        public StageDropInfo _stageDropInfo = new StageDropInfo();
        /// <summary>
        /// 스테이지 에어리어 보상 리스트
        /// </summary>
        public List<StageReward> _stageRewardList = new List<StageReward>();
        /// <summary>
        /// 스테이지 시나리오
        /// </summary>
        public List<MemberScenario> _clearScenarios = new List<MemberScenario>();
        /// <summary>
        /// 현재 스테이지 정보
        /// </summary>
        public DataForm.StageInfo _stageCurrent = new DataForm.StageInfo();

        /// <summary>
        /// 스테이지 클리어 정보 셋팅
        /// </summary>
        /// <param name="data"></param>
        public void SetStageClearInfo(string data)
        {
            Parser.SetupData(data);

            // Passes whatever SetCurrentStageInfo last stored in _stageCurrent and _ticketCurrent
            // into the hero info.
            UpdateMaemberInfo();

            // The three lists are replaced outright, so records added locally by UpdateStageInfo
            // or SetStageReward give way to the response.
            _stageClearInfo = Parser.GetStageClearInfoList();
            _stageRewardList = Parser.GetStageRewardList();
            _clearScenarios = Parser.GetScenarioClearList();
            
            DevCheatStage.SetupActiveStageAllOpen();
        }

        private void UpdateMaemberInfo()
        {
            QueryData._HeroInfo.UpdateMemberInfo(_stageCurrent, _ticketCurrent);
        }

        public void UpdateDropItemInfo()
        {
            // Reads Parser's current data, so it depends on a SetupData call made before it, as in
            // SetStageStart.
            _stageDropItemList = Parser.GetDropItemList();
        }

        public void SetStageClearInfo(List<StageClearInfo> list)
        {
            _stageClearInfo = list;
        }

        /// <summary>
        /// Adds a local one-star record for a stage that has none and leaves existing records
        /// unchanged. Hero_Dungeon_Book stages start with the daily play number minus one
        /// remaining, so a balance value of 3 gives 2. Other modes get 0.
        /// </summary>
        public void UpdateStageInfo(int stageIdx)
        {
            StageClearInfo findStageClearInfo = _stageClearInfo.Find(obj => obj.Stage_Idx == stageIdx);
            if (findStageClearInfo == null)
            {
                // 클리어 별 갯수 이력이 없을 시 추가
                DataForm.StageInfo stageinfo = GameData.GetTable<DataTable.StageInfo>().GetData(stageIdx);
                int totalTicketValue = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);
                int tempRemainderCount = stageinfo.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book ? totalTicketValue - 1 : 0;

                _stageClearInfo.Add(new StageClearInfo {
                    Clear_Star = 1,
                    Remainder_Count = tempRemainderCount,
                    Stage_Idx = stageIdx
                });
            }
        }

        /// <summary>
        /// Replaces the first record with the same Stage_Idx or appends one, so the list keeps one
        /// record per stage as long as it started that way.
        /// </summary>
        private void UpdateStageClearInfo(StageClearInfo info)
        {
            bool isNew = true;

            for (int i = 0; i < _stageClearInfo.Count; i++)
            {
                if (_stageClearInfo[i].Stage_Idx == info.Stage_Idx)
                {
                    _stageClearInfo[i] = info;
                    isNew = false;
                    break;
                }
            }

            if (isNew)
            {
                _stageClearInfo.Add(info);
            }
        }

        /// <summary>
        /// Matches on sc_idx alone, with no sc_type threshold, unlike ScenarioInfo.IsClearScenario.
        /// </summary>
        public bool IsClearScenario(int libraryIndex)
        {
            return _clearScenarios.Find(obj => obj.sc_idx == libraryIndex) != null;
        }

        public bool IsClearStage(int stageIdx)
        {
            return _stageClearInfo.Find(obj => obj.Stage_Idx == stageIdx) != null;
        }
        /// <summary>
        /// 입장 스테이지 가능 여부
        /// </summary>
        /// <param name="stageIdx"></param>
        /// <returns></returns>
        public bool IsAbleEnterStage(int stageIdx)
        {
            const int STAGE_INTERVAL = 100;
            
            // Entry needs the previous stage cleared, so 205 needs 204. When stageIdx - 1 is a
            // multiple of 100, it is treated as an area boundary. 101 is always allowed. 201 looks
            // up the area keyed 100, and if its Area_Stage_Max_Cnt is 10, stage 110 must be
            // cleared.
            int beforeStageIdx = stageIdx - 1;
            if (beforeStageIdx % STAGE_INTERVAL == 0)   // 100스테이지 단위일 경우 이전 에리어의 마지막 스테이지를 가져와야한다.
            {
                if (beforeStageIdx == STAGE_INTERVAL)
                {
                    return true;
                }
                else
                {
                    int checkbeforeStageIdx = beforeStageIdx - STAGE_INTERVAL;
                    DataTable.AreaInfo tableAreaInfo = GameData.GetTable<DataTable.AreaInfo>();
                    DataForm.AreaInfo beforeAreaInfo = tableAreaInfo.GetData(checkbeforeStageIdx);
                    beforeStageIdx = checkbeforeStageIdx + beforeAreaInfo._tableInfo.Area_Stage_Max_Cnt;
                }
            }

            return _stageClearInfo.Find(obj => obj.Stage_Idx == beforeStageIdx) != null;
        }

        /// <summary>
        /// 스테이지 입장
        /// </summary>
        /// <param name="data"></param>
        public void SetStageStart(string data)
        {
            Parser.SetupData(data);

            UpdateMaemberInfo();

            // 드랍 아이템 셋팅
            UpdateDropItemInfo();
        }

        /// <summary>
        /// 스테이지 클리어
        /// </summary>
        /// <param name="data"></param>
        public void SetStageClear(string data)
        {
            Parser.SetupData(data);

            UpdateMaemberInfo();

            // Items and hero lists are replaced. Clear records are merged per stage, so stages
            // absent from the response keep their records.
            _itemInfoDic = Parser.GetItemDic();
            _memberHeroList = Parser.GetMemberHeroInfoList();

            List<StageClearInfo> list = Parser.GetStageClearInfoList();
            for (int i = 0; i < list.Count; i++)
            {
                UpdateStageClearInfo(list[i]);
            }
        }

        public void SetStageClearForTutorial(string data)
        {
            Parser.SetupData(data);

            // Member info is skipped while the tutorial manager's IsNonTopMenuUpdate returns true.
            // Everything else matches SetStageClear.
            if (!SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate())
            {
                UpdateMaemberInfo();
            }

            _itemInfoDic = Parser.GetItemDic();
            _memberHeroList = Parser.GetMemberHeroInfoList();

            List<StageClearInfo> list = Parser.GetStageClearInfoList();
            for (int i = 0; i < list.Count; i++)
            {
                UpdateStageClearInfo(list[i]);
            }
        }

        public void SetStageClearForTicket(string data)
        {
            Parser.SetupData(data);

            UpdateMaemberInfo();
            // Ticket clears keep the drop list and drop info and hand the response's items to
            // HeroInfo as a reward, rather than caching them in _itemInfoDic.
            _stageDropItemList = Parser.GetDropItemList();
            _stageDropInfo = Parser.GetDropInfo();

            List<StageClearInfo> list = Parser.GetStageClearInfoList();
            for (int i = 0; i < list.Count; i++)
            {
                UpdateStageClearInfo(list[i]);
            }

            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public StageClearInfo GetStageClearInfo(int stageIndex)
        {
            return _stageClearInfo.Find(finder => finder.Stage_Idx == stageIndex);
        }

        public int GetStageClearStarCount(int stageIndex)
        {
            foreach (StageClearInfo stageClearInfo in _stageClearInfo)
            {
                if (stageClearInfo.Stage_Idx == stageIndex)
                {
                    return stageClearInfo.Clear_Star;
                }
            }

            // Zero when the stage has no record. IsNewStage relies on this to spot unplayed
            // stages.
            return 0;
        }

        /// <summary>
        /// Null when the area has no reward record yet.
        /// </summary>
        public StageReward GetStageReward(int areaIndex)
        {
             return _stageRewardList.Find(finder => finder.area_idx == areaIndex);
        }

        /// <summary>
        /// 스테이지 에리어 보상 수령
        /// </summary>
        /// <param name="data"></param>
        public void SetStageChestOpen(string data)
        {
            Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo();

            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        /// <summary>
        /// 부활 
        /// </summary>
        /// <param name="data"></param>
        public void Revival(string data)
        {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
        }

        public int GetNextStage()
        {
            // The start stage is a balance-table float truncated to int. The loop raises nextStage
            // to the highest cleared Stage_Idx, while tmpStage keeps the start value for a first
            // play. Otherwise the result is the table's Next_Stage of that highest index. Example:
            // start 101 with records 101 and 102 returns Next_Stage of 102.
            int nextStage = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage);
            int tmpStage = nextStage;

            foreach (StageClearInfo stageClearInfo in _stageClearInfo)
            {
                if (stageClearInfo.Stage_Idx > nextStage)
                {
                    nextStage = stageClearInfo.Stage_Idx;
                }
            }

            if (!AmIFirstPlay())
            {
                DataForm.StageInfo stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(nextStage);
                tmpStage = stageInfo.Next_Stage;
            }

            return tmpStage;
        }
        /// <summary>
        /// 스테이지 에리어 보상 수령 세팅
        /// </summary>
        /// <param name="areaIdx"></param>
        /// <param name="openBoxCount"></param>
        public void SetStageReward(int areaIdx, int openBoxCount)
        {
            // Stores the given count as the new total rather than adding to it. A missing area
            // gets a new record.
            StageReward findStageReward = _stageRewardList.Find(item => item.area_idx == areaIdx);
            if (findStageReward == null)
            {
                findStageReward = new StageReward();
                findStageReward.area_idx = areaIdx;
                findStageReward.open_box_count = openBoxCount;
                _stageRewardList.Add(findStageReward);
            }
            else
            {
                findStageReward.open_box_count = openBoxCount;
            }            
        }
        /// <summary>
        /// 시작하는 스테이지 셋팅을 위해 stage_clear_info 체크
        /// </summary>
        /// <returns></returns>
        public bool AmIFirstPlay()
        {
            // Any record at all, including one added locally by UpdateStageInfo, means this is not
            // a first play.
            return _stageClearInfo.Count == 0;
        }
        /// <summary>
        /// 에리어 별로 스테이지 총 별 갯수
        /// </summary>
        /// <param name="areaIndex"></param>
        /// <returns></returns>
        public int GetTotalClearStarCount(int areaIndex)
        {
            // Sums Clear_Star over records whose stage is in the area, leaving out
            // Hero_Dungeon_Book stages. Each record's stage is looked up in the StageInfo table.
            int count = 0;

            _stageClearInfo.ForEach(obj =>
            {
                DataTable.StageInfo tableStageInfo = GameData.GetTable<DataTable.StageInfo>();
                DataForm.StageInfo tempStageInfo = tableStageInfo.GetData(obj.Stage_Idx);
                if (areaIndex == tempStageInfo.Area_Idx && tempStageInfo.Battle_Mode_Type_Idx != eBattleModeType.Hero_Dungeon_Book)
                    count += obj.Clear_Star;
            });
            return count;
        }

        public Dictionary<int,int> GetAreaStarList() // <에리어 별로 갯수 총합>
        {
            // Groups only Story_Normal records by Area_Idx. Example: two area 201 records with 3
            // and 2 stars give 201 mapped to 5. Unlike GetTotalClearStarCount, every other mode is
            // excluded.
            Dictionary<int, int> dicStarCount = new Dictionary<int, int>();

            _stageClearInfo.ForEach(obj =>
            {
                DataTable.StageInfo tableStageInfo = GameData.GetTable<DataTable.StageInfo>();
                DataForm.StageInfo tempStageInfo = tableStageInfo.GetData(obj.Stage_Idx);
                // 스토리 모드만
                if(tempStageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal)
                {
                    var isFind = dicStarCount.TryGetValue(tempStageInfo.Area_Idx, out int OutStarTotal);

                    if (isFind)
                    {
                        dicStarCount[tempStageInfo.Area_Idx] += obj.Clear_Star;
                    }
                    else
                    {
                        dicStarCount.Add(tempStageInfo.Area_Idx, obj.Clear_Star);
                    }
                }
            });

            return dicStarCount;
        }

        public bool IsOpenNewArea(DataForm.StageInfo lastMap)
        {
            // True only for the first stage of an area whose Area_Idx is 200 or more that has no
            // clear record.
            return lastMap.Area_Idx >= 200 && lastMap.Area_Stage_Idx == 1 && IsClearStage(lastMap.Stage_Idx) == false;
        }

        public bool IsOpenNewHeroDungeon(DataForm.StageInfo lastStage)
        {
            // Finds the next hero dungeon after the stage preceding lastStage, within that stage's
            // area. Returns false when there is none, when its Stage_Idx is in the locally saved
            // opened-effect list, or when it is already cleared.
            DataTable.StageInfo tableStageInfo = GameData.GetTable<DataTable.StageInfo>();

            DataForm.StageInfo previousStage = tableStageInfo.GetPreviousStage(lastStage.Stage_Idx);
            DataForm.StageInfo nextHeroDungeonStageInfo = tableStageInfo.GetNextHeroDungeon(previousStage.Area_Idx, previousStage.Stage_Idx);
            if (nextHeroDungeonStageInfo == null)
            {
                return false;
            }

            List<int> openedHeroDungeonFileList = LoadList(ConstValues.FileSave._file_save_HeroDungeonOpenEffect);
            if (openedHeroDungeonFileList.Contains(nextHeroDungeonStageInfo.Stage_Idx))
            {
                return false;
            }

            return IsClearStage(nextHeroDungeonStageInfo.Stage_Idx) == false;
        }

        private List<int> LoadList(string key)
        {
            // Saved text is read as a JSON array of ints. With no saved text, the result is an
            // empty list.
            List<int> result = new List<int>();
            string txt = BLUtils.LoadUserDataIndependence(key);
            if (txt != null)
                result = JsonConvert.DeserializeObject<List<int>>(txt);

            return result;
        }

        public DataForm.StageInfo FindLastClearModeStage(DataForm.StageInfo stageInfo)
        {
            // Keeps the highest Stage_Idx of the same mode at or above the given stage, and ties
            // go to the later record. Example: from 203 with same-mode records 201, 205 and 204,
            // the result is 205. With no match, the given stage is returned.
            int checkStageIdx = stageInfo.Stage_Idx;

            DataForm.StageInfo findStageInfo = null;

            _stageClearInfo.ForEach(obj =>
            {
                DataTable.StageInfo tableStage = GameData.GetTable<DataTable.StageInfo>();
                DataForm.StageInfo clearStage = tableStage.GetData(obj.Stage_Idx);
                // 탐색할 스테이지와 같은 모드이며, 최근 스테이지 순서
                if (clearStage.Battle_Mode_Type_Idx == stageInfo.Battle_Mode_Type_Idx && clearStage.Stage_Idx >= checkStageIdx)
                {
                    findStageInfo = clearStage;
                    checkStageIdx = clearStage.Stage_Idx;
                }
            });

            return findStageInfo != null ? findStageInfo : stageInfo;
        }

        public DataForm.StageInfo FindLastClearModeStage(int stageIdx)
        {
            DataTable.StageInfo stageTable = GameData.GetTable<DataTable.StageInfo>();
            DataForm.StageInfo curStage = stageTable.GetData(stageIdx);

            // Null only when the index is not in the StageInfo table.
            if (null == curStage)
                return null;

            return FindLastClearModeStage(curStage);
        }

        /// <summary>
        /// Read back by UpdateMaemberInfo in the stage response handlers.
        /// </summary>
        public void SetCurrentStageInfo(DataForm.StageInfo curStage, int cntTicket)
        {
            _stageCurrent = curStage;
            _ticketCurrent = cntTicket;
        }
        /// <summary>
        /// 노티 체크
        /// </summary>
        /// <returns></returns>
        public bool IsNoti()
        {
            // 단계별 클리어 보상 선물상자 있음
            List<int> normalList = BLUtils.GetClearNormalAreaList();
            List<int> eliteList = BLUtils.GetClearEliteAreaList();
            // The four checks run in order and stop at the first true one. Only the normal list
            // gets the team-level rule in IsNewStage.
            return IsCanAreaReward(normalList) || IsCanAreaReward(eliteList) || IsNewStage(normalList,true) || IsNewStage(eliteList,false);
        }

        /// <summary>
        /// 노말, 엘리트 모드 내 최초 스테이지 진입 가능한 에리어 체크 - 에리어 보상
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IsCanAreaReward(List<int> data)
        {
            // True when an area has reached the star threshold of its next unopened chest.
            // rewardCount is the number of opened boxes, so only chest index rewardCount is
            // tested. Example: one box opened, chest 1 needs 6 stars and the area has 7, so the
            // result is true.
            for (int i = 0; i < data.Count; i++)
            {
                DataForm.AreaInfo areaInfo = BLUtils.GetAreaData(data[i]);
                int rewardCount = GetStageReward(areaInfo._tableInfo.Area_Idx) != null ? GetStageReward(areaInfo._tableInfo.Area_Idx).open_box_count : 0;
                for (int j = 0; j < areaInfo._StarChestList.Count; j++)
                {
                    if ((GetTotalClearStarCount(areaInfo._tableInfo.Area_Idx) >= areaInfo._StarChestList[j].Open_Value_Count) && rewardCount == j)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 새로운 스테이지 입장 가능 여부
        /// </summary>
        private bool IsNewStage(List<int> data,bool isNormals)
        {
            DataTable.StageInfo stageTable = GameData.GetTable<DataTable.StageInfo>();
            // Scans areas in list order and their stages in table order. The first stage with no
            // stars whose Before_Stage is cleared decides the result.
            int lastAreaIdx = data.Count - 1;
            for (int i = 0; i < data.Count; i++)
            {
                List<DataForm.StageInfo> stageList = stageTable.GetDataList(BLUtils.GetAreaData(data[i])._tableInfo.Area_Idx);
                for (int j = 0; j < stageList.Count; j++)
                {
                    int stageIdx = stageList[j].Stage_Idx;
                    int beforeStage = stageList[j].Before_Stage;

                    if (GetStageClearStarCount(stageIdx) < 1 && IsClearStage(beforeStage))
                    {
                        // In normal mode, a stage more than one index past its Before_Stage
                        // reports false when the last area in the list fails
                        // IsOpenContentsBaseTeamLevel. Every other case reports true. Example: 205
                        // after 204 is a gap of 1 and always counts.
                        return (isNormals && ((stageIdx - beforeStage) > 1) && !BLUtils.IsOpenContentsBaseTeamLevel(BLUtils.GetAreaData(data[lastAreaIdx]))) ? false : true; // 낮은 레벨에서 진입하지 못하는 스테이지 
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 원소 던전 구분
        /// </summary>
        /// <param name="battleModeType"></param>
        /// <returns></returns>
        public bool IsElementStage(eBattleModeType battleModeType)
        {
            // Only these two daily dungeon types count as element stages.
            return battleModeType == eBattleModeType.Daily_Dungeon_DeathRoom || battleModeType == eBattleModeType.Daily_Dungeon_Destroyer;
        }
    }
}
