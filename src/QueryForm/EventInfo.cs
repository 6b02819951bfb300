/*
 * Caches event data read from Parser. The Set methods pull fresh packets and either replace whole
 * collections or merge per-event groups into dictionaries keyed by event_idx. The getters hand out
 * the live cached collections. The lookup methods filter those caches by event type, battle mode,
 * rank or day, and return null, empty or -1 when nothing matches. A lookup only sees data once the
 * matching Set method has run. The daily-mission lookups also depend on both the mission info and
 * the daily list having been set.
 */
using System.Collections.Generic;
using StaticFunction;

namespace QueryForm
{
    public class EventInfo
    {
        /// <summary>
        /// The list fields are swapped for new references by their Set methods, so a caller that
        /// kept an earlier list through a getter keeps the old data after a refresh.
        /// </summary>
        List<PacketModel.EventBaseInfo> _eventBaseInfo = new List<PacketModel.EventBaseInfo>();
        List<PacketModel.EventRewardList> _eventRewardList = new List<PacketModel.EventRewardList>();
        List<PacketModel.EventDoubleContentsInfo> _eventDoubleContentsInfo = new List<PacketModel.EventDoubleContentsInfo>();
        List<PacketModel.EventConnectTimeInfo> _eventConnectTimeInfo = new List<PacketModel.EventConnectTimeInfo>();
        List<PacketModel.EventAccLoginInfo> _eventAccLoginInfo = new List<PacketModel.EventAccLoginInfo>();
        List<PacketModel.EventPowerRankList> _eventPowerRankList = new List<PacketModel.EventPowerRankList>();
        List<PacketModel.EventPowerRankRewardInfo> _eventPowerRankRewardInfo = new List<PacketModel.EventPowerRankRewardInfo>();
        List<PacketModel.EventFestivalData> _eventFestivalData = new List<PacketModel.EventFestivalData>();
        List<PacketModel.EventLuckyInfo> _eventLuckyInfo = new List<PacketModel.EventLuckyInfo>();
        List<PacketModel.EventLuckyData> _eventLuckyData  = new List<PacketModel.EventLuckyData>();
        List<PacketModel.EventSpendRankList> _eventSpendRankList = new List<PacketModel.EventSpendRankList>();
        List<PacketModel.EventSpendRankRewardInfo> _eventSpendRankRewardInfo = new List<PacketModel.EventSpendRankRewardInfo>();
        List<PacketModel.EventSimpleMissionRewardInfo> _eventSimpleMissionRewardInfo = new List<PacketModel.EventSimpleMissionRewardInfo>();
        List<PacketModel.CouponRewardItemList> _couponRewardItemList = new List<PacketModel.CouponRewardItemList>();

        /// <summary>
        /// Keyed by event_idx. Each Set call adds or overwrites only the one entry for the packet
        /// it reads, so prices for other events stay cached.
        /// </summary>
        Dictionary<int, PacketModel.EventPriceInfo> _eventPriceInfo = new Dictionary<int, PacketModel.EventPriceInfo>();
        /// <summary>
        /// Each key holds every row of one event_idx from the latest batch that carried that index.
        /// An index missing from a later batch keeps its old rows, unless the Set method clears the
        /// whole dictionary when the batch is empty.
        /// </summary>
        Dictionary<int, List<PacketModel.EventSimpleMissionInfo>> _eventSimpleMissionInfo = new Dictionary<int, List<PacketModel.EventSimpleMissionInfo>>();
        Dictionary<int, List<PacketModel.EventSimpleMissionData>> _eventSimpleMissionData = new Dictionary<int, List<PacketModel.EventSimpleMissionData>>();
        Dictionary<int, List<PacketModel.EventSimpleDailyMissionList>> _eventSimpleDailyMissionList = new Dictionary<int, List<PacketModel.EventSimpleDailyMissionList>>();
        Dictionary<int, List<PacketModel.EventSimpleDailyMissionData>> _eventSimpleDailyMissionData = new Dictionary<int, List<PacketModel.EventSimpleDailyMissionData>>();
        Dictionary<int, List<PacketModel.EventShopInfo>> _eventShopInfo = new Dictionary<int, List<PacketModel.EventShopInfo>>();
        Dictionary<int, List<PacketModel.EventShopListInfo>> _eventShopListInfo = new Dictionary<int, List<PacketModel.EventShopListInfo>>();
        Dictionary<int, List<PacketModel.EventShopData>> _eventShopData = new Dictionary<int, List<PacketModel.EventShopData>>();

        /// <summary>
        /// Single-object caches that start as empty instances and are replaced whole by their Set
        /// methods.
        /// </summary>
        PacketModel.EventFestivalInfo _eventFestivalInfo = new PacketModel.EventFestivalInfo();
        PacketModel.EventSpendMyRankData _eventSpendMyRankData = new PacketModel.EventSpendMyRankData();
        

        #region GetData
        /// <summary>
        /// The properties return the cached collection itself, not a copy, so changes a caller
        /// makes to it also change this cache.
        /// </summary>
        public List<PacketModel.EventBaseInfo> _EventBaseInfo
        {
            get { return _eventBaseInfo; }
        }

        public List<PacketModel.EventRewardList> _EventRewardList
        {
            get { return _eventRewardList; }
        }

        public List<PacketModel.EventDoubleContentsInfo> _EventDoubleContentsInfo
        {
            get { return _eventDoubleContentsInfo; }
        }

        public List<PacketModel.EventConnectTimeInfo> _EventConnectTimeInfo
        {
            get { return _eventConnectTimeInfo; }
        }

        public List<PacketModel.EventAccLoginInfo> _EventAccLoginInfo
        {
            get { return _eventAccLoginInfo; }
        }


        public List<PacketModel.EventPowerRankList> _EventPowerRankList
        {
            get { return _eventPowerRankList; }
        }

        public List<PacketModel.EventPowerRankRewardInfo> _EventPowerRankRewardInfo
        {
            get { return _eventPowerRankRewardInfo; }
        }
        public Dictionary<int, PacketModel.EventPriceInfo> _EventPriceInfo
        {
            get { return _eventPriceInfo; }
        }

        public PacketModel.EventFestivalInfo _EventFestivalInfo
        {
            get { return _eventFestivalInfo; }
        }


        public List<PacketModel.EventFestivalData> _EventFestivalData
        {
            get { return _eventFestivalData; }
        }

        public List<PacketModel.EventLuckyInfo> _EventLuckyInfo
        {
            get { return _eventLuckyInfo; }
        }

        public List<PacketModel.EventLuckyData> _EventLuckyData
        {
            get { return _eventLuckyData; }
        }

        public PacketModel.EventSpendMyRankData _EventSpendMyRankData
        {
            get { return _eventSpendMyRankData; }
        }

        public List<PacketModel.EventSpendRankList> _EventSpendRankList
        {
            get { return _eventSpendRankList; }
        }

        public List<PacketModel.EventSpendRankRewardInfo> _EventSpendRankRewardInfo
        {
            get { return _eventSpendRankRewardInfo; }
        }

        public Dictionary<int, List<PacketModel.EventShopInfo>> _EventShopInfo
        {
            get { return _eventShopInfo; }
        }

        public Dictionary<int, List<PacketModel.EventShopListInfo>> _EventShopListInfo
        {
            get { return _eventShopListInfo; }
        }

        public Dictionary<int, List<PacketModel.EventShopData>> _EventShopData
        {
            get { return _eventShopData; }
        }

        public List<PacketModel.CouponRewardItemList> _CouponRewardItemList
        {
            get { return _couponRewardItemList; }
        }

        public Dictionary<int, List<PacketModel.EventSimpleMissionInfo>> _EventSimpleMissionInfo
        {
            get { return _eventSimpleMissionInfo; }
        }

        public Dictionary<int, List<PacketModel.EventSimpleDailyMissionList>> _EventSimpleDailyMissionList
        {
            get { return _eventSimpleDailyMissionList; }
        }

        public Dictionary<int, List<PacketModel.EventSimpleDailyMissionData>> _EventSimpleDailyMissionData
        {
            get { return _eventSimpleDailyMissionData; }
        }

        public Dictionary<int, List<PacketModel.EventSimpleMissionData>> _EventSimpleMissionData
        {
            get { return _eventSimpleMissionData; }
        }

        public List<PacketModel.EventSimpleMissionRewardInfo> _EventSimpleMissionRewardInfo
        {
            get { return _eventSimpleMissionRewardInfo; }
        }
        #endregion

        #region SetData
        /// <summary>
        /// 패키지 이벤트리스트
        /// </summary>
        public void SetEventBaseInfo()
        {
            _eventBaseInfo = Parser.GetEventBaseInfo();
        }
        /// <summary>
        /// 우편판넬 하단에 있는 패키지 보상획득
        /// </summary>
        public void SetEventRewardList(bool updateAll = false)
        {
            // The list is refreshed before the notices are updated, so each notice update runs
            // after the new reward list is in place.
            _eventRewardList = Parser.GetEventRewardList();
            if(updateAll)
            {
                // With updateAll, pop types 1 through 29 are probed and a notice update is sent
                // for each one that EventController has data for. Example: data for types 3 and 7
                // gives two UpdateEventNoti calls.
                for(int i = 1; i < 30; i++)
                {
                    if(SingletonMono<EventController>.Instance.GetData(i) != null)
                    {
                        SingletonMono<EventNoticeManager>.Instance.UpdateEventNoti((EventSystem.eventPopType)i);
                    }
                }
            }
            else
            {
                // Without updateAll, only the pop type EventController currently holds is
                // refreshed.
                SingletonMono<EventNoticeManager>.Instance.UpdateEventNoti(SingletonMono<EventController>.Instance._eventPopType);
            }
        }

        /// <summary>
        /// 보상획득 오즈가 2배가 될것인지를 알려줌.
        /// </summary>
        public void SetEventDoubleContentsInfo()
        {
            _eventDoubleContentsInfo = Parser.GetEventDoubleContentsInfo();
        }

        /// <summary>
        /// 접속 n시간 누적 보상
        /// </summary>
        public void SetEventConnectTimeInfo()
        {
            _eventConnectTimeInfo = Parser.GetEventConnectTimeInfo();
        }

        /// <summary>
        /// 누적 출석 n일 달성  보상
        /// </summary>
        public void SetEventAccLoginInfo()
        {
            _eventAccLoginInfo = Parser.GetEventAccLoginInfo();
        }

        /// <summary>
        /// 전 유저 대상 투기장 랭킹 이벤트
        /// </summary>
        public void SetEventPowerRankList()
        {
            _eventPowerRankList = Parser.GetEventPowerRankList();
        }

        public void SetEventPowerRankRewardInfo()
        {
            _eventPowerRankRewardInfo = Parser.GetEventPowerRankRewardInfo();
        }

        /// <summary>
        /// 가격정보 (offerwall 가격정보 포함)
        /// </summary>
        public void SetEventPriceInfo()
        {
            // A null packet leaves the price cache untouched. The parser is then read a second
            // time for the actual value.
            if (Parser.GetEventPriceInfo() == null)
                return;


            PacketModel.EventPriceInfo eventPriceInfo = Parser.GetEventPriceInfo();
            // Removing first turns Add into a replace. Dictionary.Add alone would throw
            // ArgumentException when a second price packet arrives for the same event_idx.
            if (_eventPriceInfo.ContainsKey(eventPriceInfo.event_idx))
            {
                _eventPriceInfo.Remove(eventPriceInfo.event_idx);
            }

            _eventPriceInfo.Add(eventPriceInfo.event_idx, eventPriceInfo);
        }

        /// <summary>
        /// 축제(event) 이벤트 목록
        /// </summary>
        public void SetEventFestivalInfo()
        {
            _eventFestivalInfo = Parser.GetEventFestivalInfo();
        }

        public void SetEventFestivalData()
        {
            _eventFestivalData = Parser.GetEventFestivalData();
            // The festival table initialisation is called only after the new festival data has
            // been stored.
            GameData.GetTable<DataTable.Festival_Event_Table>().InitFestivalList();
        }
        /// <summary>
        /// REW_GODS 코드를 치환할 때 쓰는 것
        /// 
        /// ex)복권
        /// </summary>
        public void SetCouponRewardItemList()
        {
            _couponRewardItemList = Parser.GetCouponRewardItemList();
        }

        public void SetEventLuckyInfo()
        {
            _eventLuckyInfo = Parser.GetEventLuckyInfo();
        }

        public void SetEventLuckyData()
        {
            _eventLuckyData = Parser.GetEventLuckyData();
        }

        public void SetEventSpendMyRankData()
        {
            _eventSpendMyRankData = Parser.GetEventSpendMyRankData();
        }

        public void SetEventSpendRankList()
        {
            _eventSpendRankList = Parser.GetEventSpendRankList();
        }

        public void SetEventSpendRankRewardInfo()
        {
            _eventSpendRankRewardInfo = Parser.GetEventSpendRankRewardInfo();
        }

        public void SetEventShopInfo()
        {
            // An empty batch returns at once, so previously cached shops stay as they were.
            if (Parser.GetEventShopInfo().Count == 0)
                return;

            List<PacketModel.EventShopInfo> eventShopInfos = Parser.GetEventShopInfo();
            // Every row rebuilds the group for its own event_idx. An index with n rows is
            // therefore replaced n times with the same result. Example: indexes [5, 5, 8] store
            // key 5 twice with both rows and key 8 once.
            for (int i = 0; i < eventShopInfos.Count; i++)
            {
                if (_eventShopInfo.ContainsKey(eventShopInfos[i].event_idx))
                {
                    _eventShopInfo.Remove(eventShopInfos[i].event_idx);
                }

                // The lambda captures i, but FindAll runs immediately, so it always compares
                // against the current row's index.
                _eventShopInfo.Add
                    (eventShopInfos[i].event_idx, 
                        eventShopInfos.FindAll(o => o.event_idx == eventShopInfos[i].event_idx));
            }
        }

        public void SetEventShopListInfo()
        {
            if (Parser.GetEventShopListInfo().Count == 0)
                return;

            List<PacketModel.EventShopListInfo> eventShopListInfos = Parser.GetEventShopListInfo();
            // Unlike SetEventShopInfo, a group is stored only at the last row of each run of equal
            // event_idx. This relies on the parser returning rows grouped by index.
            int lastIndex = eventShopListInfos.Count - 1;

            for (int i = 0; i < eventShopListInfos.Count; i++)
            {
                // The i == lastIndex test short-circuits, so the last row never reads
                // eventShopListInfos[i + 1] past the end. Example: [2, 2, 4] stores key 2 at i =
                // 1, where 2 differs from 4, and key 4 at i = 2.
                if (i == lastIndex || eventShopListInfos[i].event_idx != eventShopListInfos[i + 1].event_idx)
                {
                    if (_eventShopListInfo.ContainsKey(eventShopListInfos[i].event_idx))
                    {
                        _eventShopListInfo.Remove(eventShopListInfos[i].event_idx);
                    }

                    // FindAll gathers every row with the index, not just the current run. An index
                    // split across two runs gets the full set, stored twice.
                    _eventShopListInfo.Add
                        (eventShopListInfos[i].event_idx,
                            eventShopListInfos.FindAll(o => o.event_idx == eventShopListInfos[i].event_idx));
                }
            }
        }

        public void SetEventShopData()
        {
            // Same merge as SetEventShopInfo: an empty batch keeps the cache, and each row
            // replaces the whole group for its event_idx.
            if (Parser.GetEventShopData().Count == 0)
                return;

            List<PacketModel.EventShopData> eventShopData = Parser.GetEventShopData();
            for (int i = 0; i < eventShopData.Count; i++)
            {
                if (_eventShopData.ContainsKey(eventShopData[i].event_idx))
                {
                    _eventShopData.Remove(eventShopData[i].event_idx);
                }

                _eventShopData.Add
                    (eventShopData[i].event_idx,
                    eventShopData.FindAll(o => o.event_idx == eventShopData[i].event_idx));
            }
        }

        /// <summary>
        /// 돌격상인 데이터
        /// </summary>
        public void SetEventSimpleMissionInfo()
        {
            // An empty batch clears every cached mission, unlike the shop setters, which keep old
            // data on empty input.
            if (Parser.GetEventSimpleMissionInfo().Count == 0)
            {
                _eventSimpleMissionInfo.Clear();
                return;
            }

            List<PacketModel.EventSimpleMissionInfo> eventSimpleMissionInfos = Parser.GetEventSimpleMissionInfo();
            int lastIndex = eventSimpleMissionInfos.Count - 1;

            // Same run-end grouping as SetEventShopListInfo. A group is written only when the next
            // row has a different event_idx or the list ends.
            for (int i = 0; i < eventSimpleMissionInfos.Count; i++)
            {
                if (i == lastIndex || eventSimpleMissionInfos[i].event_idx != eventSimpleMissionInfos[i + 1].event_idx)
                {
                    if (_eventSimpleMissionInfo.ContainsKey(eventSimpleMissionInfos[i].event_idx))
                    {
                        _eventSimpleMissionInfo.Remove(eventSimpleMissionInfos[i].event_idx);
                    }

                    _eventSimpleMissionInfo.Add
                        (eventSimpleMissionInfos[i].event_idx,
                            eventSimpleMissionInfos.FindAll(o => o.event_idx == eventSimpleMissionInfos[i].event_idx));
                }
            }
        }

        public void SetEventSimpleMissionRewardInfo()
        {
            // On empty input the current list is cleared in place, so callers holding that list
            // reference see it emptied too. Otherwise the reference is replaced and they keep the
            // previous rows.
            if (Parser.GetEventSimpleMissionRewardInfo().Count == 0)
            {
                _eventSimpleMissionRewardInfo.Clear();
                return;
            }

            _eventSimpleMissionRewardInfo = Parser.GetEventSimpleMissionRewardInfo();
        }

        /// <summary>
        /// 돌격상인 데이터
        /// </summary>
        public void SetEventSimpleMissionData()
        {
            // Empty input clears all progress entries. Otherwise each row replaces the whole group
            // for its event_idx, as in SetEventShopData.
            if (Parser.GetEventSimpleMissionData().Count == 0)
            {
                _eventSimpleMissionData.Clear();
                return;
            }

            List<PacketModel.EventSimpleMissionData> eventSimpleMissionDatas = Parser.GetEventSimpleMissionData();
            for (int i = 0; i < eventSimpleMissionDatas.Count; i++)
            {
                if (_eventSimpleMissionData.ContainsKey(eventSimpleMissionDatas[i].event_idx))
                {
                    _eventSimpleMissionData.Remove(eventSimpleMissionDatas[i].event_idx);
                }

                _eventSimpleMissionData.Add
                    (eventSimpleMissionDatas[i].event_idx,
                    eventSimpleMissionDatas.FindAll(o => o.event_idx == eventSimpleMissionDatas[i].event_idx));
            }
        }


        /// <summary>
        /// 매일미션 리스트 데이터
        /// </summary>
        public void SetEventSimpleDailyMissionList()
        {
            // Empty input leaves the cached daily lists as they were, so a later lookup can still
            // find a list from an earlier batch.
            if (Parser.GetEventSimpleDailyMissionList().Count == 0)
                return;

            List<PacketModel.EventSimpleDailyMissionList> eventSimpleDailyMissions = Parser.GetEventSimpleDailyMissionList();
            for (int i = 0; i < eventSimpleDailyMissions.Count; i++)
            {
                if (_eventSimpleDailyMissionList.ContainsKey(eventSimpleDailyMissions[i].event_idx))
                {
                    _eventSimpleDailyMissionList.Remove(eventSimpleDailyMissions[i].event_idx);
                }

                _eventSimpleDailyMissionList.Add
                    (eventSimpleDailyMissions[i].event_idx,
                        eventSimpleDailyMissions.FindAll(o => o.event_idx == eventSimpleDailyMissions[i].event_idx));
            }
        }

        /// <summary>
        /// 매일미션 정보 데이터
        /// </summary>
        public void SetEventSimpleDailyMissionData()
        {
            if (Parser.GetEventSimpleDailyMissionData().Count == 0)
                return;

            List<PacketModel.EventSimpleDailyMissionData> eventSimpleDailyMissions = Parser.GetEventSimpleDailyMissionData();
            int lastIndex = eventSimpleDailyMissions.Count - 1;

            // Run-end grouping again. Rows sharing an event_idx are expected next to each other,
            // though FindAll still collects every matching row.
            for (int i = 0; i < eventSimpleDailyMissions.Count; i++)
            {
                if (i == lastIndex || eventSimpleDailyMissions[i].event_idx != eventSimpleDailyMissions[i + 1].event_idx)
                {
                    if (_eventSimpleDailyMissionData.ContainsKey(eventSimpleDailyMissions[i].event_idx))
                    {
                        _eventSimpleDailyMissionData.Remove(eventSimpleDailyMissions[i].event_idx);
                    }

                    _eventSimpleDailyMissionData.Add
                        (eventSimpleDailyMissions[i].event_idx,
                            eventSimpleDailyMissions.FindAll(o => o.event_idx == eventSimpleDailyMissions[i].event_idx));
                }
            }
        }

        

        #endregion
        /// <summary>
        /// Returns false during a no-event tutorial. Otherwise it maps the screen mode to the mode
        /// events are registered under and reports whether any double-contents entry exists for it,
        /// whatever its reward_inc_type.
        /// </summary>
        public bool IsExistBonusEvent(eBattleModeType ebattleMode)
        {
            if (SingletonMono<TutorialManager>.Instance.IsNoEventTutorial())
                return false;

            eBattleModeType applyBattleMode = InToOutBattleModeType(ebattleMode);

            return _EventDoubleContentsInfo.Find(o => o.battle_mode_type_idx == (int)applyBattleMode) != null;
        }

        /// <summary>
        /// 화면의 전투 모드를 보상 이벤트가 적용되는 전투 모드로 변환한다.
        /// </summary>
        private eBattleModeType InToOutBattleModeType(eBattleModeType ebattleMode)
        {

            // Modes with no rule fall through unchanged, so an event registered directly under
            // such a mode still matches.
            switch (ebattleMode)
            {
                case eBattleModeType.Adventure:
                case eBattleModeType.Stage_Info:
                    return eBattleModeType.Story_Normal;
                case eBattleModeType.Hero_Get_Info:
                    return eBattleModeType.Hero_Dungeon;
                case eBattleModeType.Survival_Main:
                    // Survival_Main maps to Guild_Survival only while the scene loader targets the
                    // guild survival result or lobby scene. From any other scene it stays
                    // Survival_Main.
                    if (SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.GuildSurvivalResult
                        || SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.GuildSurvivalLobby)
                    {
                        return eBattleModeType.Guild_Survival;
                    }
                    return ebattleMode;
                default:
                    {
                        // The numeric range is inclusive on both ends. Example: a mode whose value
                        // is 213 maps to Hero_Dungeon, while 220 is returned unchanged.
                        if((int)ebattleMode >= 210 && (int)ebattleMode <= 219)
                        {
                            return eBattleModeType.Hero_Dungeon;
                        }

                        return ebattleMode;
                    }
            }
        }

        /// <summary>
        /// 던전에 따라 보상 몇배
        /// </summary>
        /// <param name="battleType"></param>
        /// <returns></returns>
        public string GetOutputString(eBattleModeType battleType, EventSystem.Reward_Inc_Type incType)
        {
            // An empty string, not null, signals that no event applies, so callers can display the
            // result directly.
            PacketModel.EventDoubleContentsInfo eventInfo = GetDoubleEventInfo(battleType, incType);
            if(eventInfo == null)
            {
                return string.Empty;
            }

            // val_type_idx is cast to eMathType to choose how val_type_value is formatted.
            return StaticFunction.StatMath.GetOutputString((eMathType)eventInfo.val_type_idx, eventInfo.val_type_value);
        }

        public PacketModel.EventDoubleContentsInfo GetDoubleEventInfo(eBattleModeType battleType, EventSystem.Reward_Inc_Type incType)
        {
            // The mode is first mapped the same way as in IsExistBonusEvent, so both methods agree
            // on which entries apply to a screen.
            eBattleModeType applyBattleType = InToOutBattleModeType(battleType);
            List<PacketModel.EventDoubleContentsInfo> eventInfo = _EventDoubleContentsInfo.FindAll(obj => obj.battle_mode_type_idx == (int)applyBattleType);

            // Among the entries for that mode, the first with the requested reward_inc_type wins.
            // Null is returned when there is none.
            return eventInfo.Find(vex => vex.reward_inc_type == (int)incType);
        }

        public PacketModel.EventDoubleContentsInfo GetDoubleEventInfo(EventSystem.eventPopType eventType)
        {
            // Matches the pop type against event_idx and returns the first hit, or null.
            return _EventDoubleContentsInfo.Find(obj => obj.event_idx == (int)eventType);
        }

        /// <summary>
        /// 이벤트 전용 투기장 유저 데이터 얻어옴
        /// </summary>
        public PacketModel.EventPowerRankList GetEventPowerRankList(int rank)
        {
            // Returns the first row with exactly this rank, or null when the rank is not in the
            // cached list.
            return _eventPowerRankList.Find(obj => obj.rank == rank);
        }

        public int GetEventPowerRankRewardInfo()
        {
            // Reads the first reward row only. An empty list makes the indexer throw
            // ArgumentOutOfRangeException, so SetEventPowerRankRewardInfo must have delivered at
            // least one row.
            return _eventPowerRankRewardInfo[0].rank;
        }

        /// <summary>
        /// 축제(pvp) 보상 가격정보 (offerwall 가격정보...)
        /// </summary>
        public PacketModel.EventPriceInfo GetEventPriceInfo(EventSystem.eventPopType type)
        {
            // Null here means no price packet has arrived for this event since the cache was
            // built.
            if (!_EventPriceInfo.ContainsKey((int)type))
                return null;

            return _EventPriceInfo[(int)type];
        }

        /// <summary>
        /// 돌격상인 ( 한개의 돌격상인은 데일리 미션으로 이루어질 수 도 있어서 리스트로 가져옴)
        /// </summary>
        public List<PacketModel.EventSimpleMissionInfo> GetAllDaySimpleMissionInfo(EventSystem.eventPopType type)
        {
            // The dictionary lookup already yields one event's rows. The event_idx filter keeps
            // only rows whose index equals the pop type's value.
            List<PacketModel.EventSimpleMissionInfo> eventSimpleMissionInfos = !_EventSimpleMissionInfo.ContainsKey((int)type) ? null
                : _EventSimpleMissionInfo[(int)type].FindAll(o => o.event_idx == (int)type);

            if (eventSimpleMissionInfos == null)
                return null;

            // Returns a separate list holding the same element objects, so callers may add or
            // remove entries without altering the cached group.
            List<PacketModel.EventSimpleMissionInfo> eventSimpleMissionInfoClone = new List<PacketModel.EventSimpleMissionInfo>();
            foreach (PacketModel.EventSimpleMissionInfo eventSimpleMissionInfo in eventSimpleMissionInfos)
            {
                eventSimpleMissionInfoClone.Add(eventSimpleMissionInfo);
            }


            return eventSimpleMissionInfoClone;
        }

        /// <summary>
        /// 해당 날짜에 맞는 미션정보를 리턴한다. (ex1일차면 1일차 정보 리턴)
        /// </summary>
        public PacketModel.EventSimpleMissionInfo GetTodaySimpleDailyMissionInfo(EventSystem.eventPopType type)
        {
            List<PacketModel.EventSimpleMissionInfo> totalSimpleMissionInfos = GetAllDaySimpleMissionInfo(type); //어떤 미션이건 등록된 총 일수
            if (totalSimpleMissionInfos == null || totalSimpleMissionInfos.Count == 0)
                return null;

            // order 숫자가 ( MissionList에서 등록된 총 마지막 데이터 // 오늘). 전체 보상의 정보
            PacketModel.EventSimpleMissionInfo totalSimpleMissionInfo = totalSimpleMissionInfos[totalSimpleMissionInfos.Count - 1];
            // GetTodaySimpleDailyMissionList can return null when the event has mission info but
            // no daily list. In that case the total-reward entry is returned.
            PacketModel.EventSimpleDailyMissionList todaySimpleDailyMissionList = GetTodaySimpleDailyMissionList(type);
            if (todaySimpleDailyMissionList == null)
                return totalSimpleMissionInfo;
            // The row whose mission_order equals the daily list's cur_day is today's mission.
            // Example: orders 1 to 7 with cur_day 3 give the order 3 row, while cur_day 9 matches
            // nothing and falls back to the last row.
            PacketModel.EventSimpleMissionInfo lastSimpleMissionInfo = totalSimpleMissionInfos.Find(o => o.mission_order == todaySimpleDailyMissionList.cur_day);
            return lastSimpleMissionInfo != null ? lastSimpleMissionInfo : totalSimpleMissionInfo;
            
           
        }

        /// <summary>
        /// 돌격상인의 마지막 정보를 가져온다. 모든 미션을 달성했을 경우 최종주간 리턴
        /// </summary>
        public PacketModel.EventSimpleMissionInfo GetTotalSimpleMissionInfo(EventSystem.eventPopType type)
        {
            // Both the indexer and the last-element read throw when the event has no cached
            // mission info. Unlike GetAllDaySimpleMissionInfo, there is no null check here.
            List<PacketModel.EventSimpleMissionInfo> eventSimpleMissionInfos = _EventSimpleMissionInfo[(int)type]
                .FindAll(o => o.event_idx == (int)type);

            return eventSimpleMissionInfos[eventSimpleMissionInfos.Count - 1];
        }


        /// <summary>
        /// 돌격상인 여부에 대한 정보
        /// </summary>
        public PacketModel.EventSimpleDailyMissionList GetTodaySimpleDailyMissionList(EventSystem.eventPopType type)
        {
            // Null when no daily list has been cached for the event, or when none of its rows
            // carries the pop type's index.
            if (!_EventSimpleDailyMissionList.ContainsKey((int)type))
                return null;


            return _EventSimpleDailyMissionList[(int)type].Find(o => o.event_idx == (int)type);

        }

        /// <summary>
        /// 돌격상인 정보
        /// </summary>
        public PacketModel.EventSimpleDailyMissionData GetTodaySimpleDailyMissionData(EventSystem.eventPopType type)
        {
            // Both caches must hold the event. The daily data row is chosen by matching its
            // mission_order to the current day from the daily list.
            if (!_EventSimpleDailyMissionData.ContainsKey((int)type))
                return null;

            PacketModel.EventSimpleDailyMissionList eventSimpleDailyMissionList = GetTodaySimpleDailyMissionList(type);
            if (eventSimpleDailyMissionList == null)
                return null;

            return _EventSimpleDailyMissionData[(int)type].Find(o => o.mission_order == eventSimpleDailyMissionList.cur_day);
        }

        /// <summary>
        /// 미션의 현재 달성 상황
        /// </summary>
        public PacketModel.EventSimpleMissionData GetCurrentSimpleMissionData(EventSystem.eventPopType type)
        {
            // Returns the first progress row for the event, or null when no progress is cached.
            return !_EventSimpleMissionData.ContainsKey((int)type) ? null : _EventSimpleMissionData[(int)type]
                .Find(o => o.event_idx == (int)type);
        }

        /// <summary>
        /// 복권 각 날짜에 맞는 보상 정보리턴.
        /// </summary>
        public List<PacketModel.EventLuckyInfo> GetEventLuckyInfo()
        {
            // Returns the live cached list, not a copy.
            return _EventLuckyInfo;
        }

        /// <summary>
        /// 현재 보상 정보 리턴
        /// </summary>
        public PacketModel.EventLuckyInfo GetCurrentEventLuckyInfo(int count)
        {
            // Picks the first reward row whose try_count equals count. Null means no reward is
            // defined for that attempt number.
            return _EventLuckyInfo.Find(o => o.try_count == count);
        }

        public PacketModel.EventLuckyData GetEventLuckyData(EventSystem.eventPopType type)
        {
            // First lucky-data row whose event_idx equals the pop type's value, or null.
            return _EventLuckyData.Find(o => o.event_idx == (int)type);
        }

        /// <summary>
        /// 현재 이벤트 상인의 idx
        /// </summary>
        public PacketModel.EventShopInfo GetEventShopInfo(EventSystem.eventPopType type)
        {
            // Only the first shop info row of the event is returned, even when several share the
            // index.
            return !_EventShopInfo.ContainsKey((int)type) ? null : _EventShopInfo[(int)type]
                .Find(o => o.event_idx == (int)type);
        }

        /// <summary>
        /// 현재 이벤트 상인의 아이템리스트
        /// </summary>
        public List<PacketModel.EventShopListInfo> GetEventShopListInfo(EventSystem.eventPopType type)
        {
            // Unlike the single-row shop lookups, all item rows are returned, as a new list built
            // by FindAll.
            return !_EventShopListInfo.ContainsKey((int)type) ? null : _EventShopListInfo[(int)type]
                .FindAll(o => o.event_idx == (int)type);
        }

        /// <summary>
        /// 현재 이벤트 상인의 구매정보
        /// </summary>
        public PacketModel.EventShopData GetEventShopData(EventSystem.eventPopType type)
        {
            // First purchase row for the event, or null when none is cached.
            return !_EventShopData.ContainsKey((int)type) ? null : _EventShopData[(int)type]
                .Find(o => o.event_idx == (int)type);
        }


        #region GetEventSpendRank
        /// <summary>
        /// Returns the position in _EventSpendRankRewardInfo of the first tier that covers the
        /// player, or -1. Rank 0 is treated as unranked and returns -1 before any tier is checked.
        /// </summary>
        public int FindEventSpendRankIdx(int rank, float rankPer)
        {
            if (rank == 0)
                return -1;

            List<PacketModel.EventSpendRankRewardInfo> eventSpendRankRewardInfos = _EventSpendRankRewardInfo;
            // Tiers are checked in list order and the first match wins, so overlapping tiers
            // resolve to the earlier one.
            for (int i = 0; i < eventSpendRankRewardInfos.Count; i++)
            {
                if(eventSpendRankRewardInfos[i].rank_type == 1) // 랭킹 순위
                {
                    if (eventSpendRankRewardInfos[i].rank_max - eventSpendRankRewardInfos[i].rank_min == 0) // 1위 단위면
                    {
                        if (eventSpendRankRewardInfos[i].rank_max == rank)
                        {
                            return i;
                        }
                    }
                    else  //1위보다 높을 경우
                    {
                        // Walking j from rank_min to rank_max gives the same result as an
                        // inclusive range test on rank.
                        for (int j = eventSpendRankRewardInfos[i].rank_min; j <= eventSpendRankRewardInfos[i].rank_max; j++)
                        {
                            if (j == rank)
                            {
                                return i;
                            }
                        }
                    }
                }
                else // 랭킹 퍼센트
                {
                    // Non-1 rank types compare the percentile against the inclusive range instead
                    // of the rank. Example: with tiers [type 1, 1–1], [type 1, 2–10] and [type 2,
                    // 0–30], rank 5 returns 1. Rank 50 with rankPer 12.5 returns 2, and rank 50
                    // with rankPer 40 returns -1.
                    if (eventSpendRankRewardInfos[i].rank_min <= rankPer &&
                        eventSpendRankRewardInfos[i].rank_max >= rankPer)
                    {
                        return i;
                    }
                }
                
            }

            return -1;
        }

        #endregion

        #region About Simple Mission

        public int GetCurVal(EventSystem.eventPopType type)
        {
            // The team level package measures progress by the member level from QueryData rather
            // than by cached mission data.
            if (type == EventSystem.eventPopType.Team_Level_Package)
            {
                return QueryData._HeroInfo._MemberInfo.level;
            }

            PacketModel.EventSimpleMissionData data = GetCurrentSimpleMissionData(type);
            // Events with no cached progress report 0 instead of null.
            return data != null ? GetCurrentSimpleMissionData(type).cur_value : 0;
        }
        #endregion
    }
}
