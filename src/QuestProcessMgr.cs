/*
 * Turns gameplay results such as gacha pulls, battle outcomes, purchases, currency changes and
 * lobby entry into quest and festival-event progress, then reports that progress to the server.
 * The static Check_ methods push clear-type counts into the CheckUpdateEvent singleton. The
 * singleton forwards each count to two queues: CheckUpdateEvent_Quest for regular quests and
 * CheckUpdateEvent_Event for the festival event table. Counts wait there as CheckUpdate entries
 * until SendUpdateList drains them in requests of up to 30 entries. Many Check_ methods also
 * forward the same counts to EventController missions through the AddEventMission overloads.
 * StringParser builds quest titles and descriptions from string tables.
 */
using System;
using System.Collections.Generic;
using DataForm;
using UnityEngine;
using DataTable;
using Network;
using Model;
using QueryForm;

/// <summary>
/// The class holds no state of its own. All pending progress lives in the CheckUpdateEvent
/// singleton's two queues, so the Check_ methods here can be called from any screen without setup,
/// apart from the scene-started gate applied at flush time.
/// </summary>
public static class QuestProcessMgr
{
    #region 가챠 퀘스트
    /// <summary>
    /// Each gacha kind raises both its lifetime counter and its daily counter by nAddValue, then
    /// flushes. For example, a ten-pull on Normal queues 10 for Normal_Gacha_Cnt and 10 for
    /// Daily_Normal_Gacha.
    /// </summary>
    public static void Check_Gacha_Complete(eGachaType style, int nAddValue)
    {
        if (style == eGachaType.Normal)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Normal_Gacha_Cnt, nAddValue);
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Normal_Gacha, nAddValue);
        }
        else if (style == eGachaType.Rare)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.High_Gacha_Cnt, nAddValue);
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_High_Gacha, nAddValue);
		}
		else if (style == eGachaType.SimpleMission)
		{
			// SimpleMission pulls feed only this one counter. The gacha AddEventMission overload
			// has no SimpleMission case, so these pulls add nothing to event missions either.
			SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Tier_Class_TutoGacha_Cnt, nAddValue);
		}

		// The flush happens before event missions are updated. If the target scene hasn't started,
		// CheckUpdateEvent.SendUpdateList returns early and the queued entries wait for a later
		// flush.
		SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(style, nAddValue);
    }
    #endregion 가챠 퀘스트

    #region 우정 QUEST
    /// <summary>
    /// Friend points count toward both the lifetime and the daily acquisition counters. Only the
    /// quest and festival queues are updated here; no event mission is raised.
    /// </summary>
    public static void Check_FriendPoint_Complete(int nAddValue)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Friendpoint_Acquisition_Cnt, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Friendpoint_Acquisition, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }
    #endregion 우정 QUEST

    #region 일일 퀘스트
    /// <summary>
    /// Runs after a quest reward is claimed, and only for the Daily tab. It keeps the daily "all
    /// quests complete" progress in step with the number of daily rewards already taken, or records
    /// one more accumulated day when that quest itself is claimed.
    /// </summary>
    public static void Check_QuestRewardBtnClick_Complete(int questTabtype, int questCleartype, int OldDailyRewardCount, Action actRefresh)
    {
        if (questTabtype != (int)eQuestTabType.Daily)
            return;

        // Claiming the all-complete quest counts one finished day toward Daily_Quest_Accumulate.
        // The refresh callback isn't passed on this path, so the UI isn't refreshed from here.
        if (questCleartype == (int)eQuestClearType.Daily_All_Quest_Complete)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Quest_Accumulate, 1);
            SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
        }
        else
        {
            // Finds the in-use Daily_All_Quest_Complete quest in the Daily tab. If none is in use,
            // there is nothing to update.
            DataForm.Quest_Base temp = SingletonMono<CheckUpdateEvent>.Instance._QueCheckUpdateQuest.GetQuest((eQuestTabType)questTabtype, (int)eQuestClearType.Daily_All_Quest_Complete);
            if (temp == null)
                return;

            // The new progress is the total number of daily rewards claimed, as reported by the
            // quest info. Check_Complete_CurrentVal then queues only the increase over the quest's
            // stored cur_value.
            int nRewardCount = QueryData._QuestInfo.GetQuestRewardCount((eQuestTabType)questTabtype);
            // Updates only while the count before this claim was within the quest's target. For
            // example, with Clear_Value_Max 5 and OldDailyRewardCount 4, a new count of 5 queues
            // +1 against a cur_value of 4. With an old count of 6, nothing is queued.
            if (OldDailyRewardCount <= temp.Clear_Value_Max)
            {
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Daily_All_Quest_Complete, nRewardCount);
                // actRefresh runs after the server answers, or right away if nothing was queued.
                // If the scene gate in CheckUpdateEvent stops the flush, actRefresh doesn't run at
                // all.
                SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList(actRefresh);
            }
        }
    }

    /// <summary>
    /// Mirrors the gacha counts into EventController missions for Normal and Rare pulls only. Any
    /// other gacha kind falls through the switch and changes nothing.
    /// </summary>
    private static void AddEventMission(eGachaType type, int val)
    {
        switch(type)
        {
            case eGachaType.Normal:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Normal_Gacha, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Normal_Gacha_Cnt, val);
                break;
            case eGachaType.Rare:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_High_Gacha, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.High_Gacha_Cnt, val);
                break;
        }
    }
    #endregion 일일 퀘스트

    #region 영웅 QUEST

    #region 각성
    /// <summary>
    /// Awakening is counted as Hero_Gearup. Its daily counterpart from GetClearType is not applied
    /// here, unlike in Check_HeroUpgrade_Complete.
    /// </summary>
    public static void Check_HeroGearAwkenCnt_Complete(int nAddValue)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Hero_Gearup, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }
    #endregion 각성

    #region 업그레이드
    /// <summary>
    /// nClearType is a raw eQuestClearType value. It is credited once as given and once through its
    /// daily counterpart, so a Hero_Skillup of 1 also adds 1 to Daily_Hero_Skillup.
    /// </summary>
    public static void Check_HeroUpgrade_Complete(int nAddValue, int nClearType)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(nClearType, nAddValue);
        // For clear types that GetClearType doesn't map, this second call targets
        // eQuestClearType.non instead.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)GetClearType((eQuestClearType)nClearType), nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }

    /// <summary>
    /// Maps each of the five hero growth clear types to its daily twin. Anything else returns non,
    /// which callers pass on as the clear type.
    /// </summary>
    public static eQuestClearType GetClearType(eQuestClearType type)
    {
        switch (type)
        {
            case eQuestClearType.Hero_Levelup:
                return eQuestClearType.Daily_Hero_Levelup;
            case eQuestClearType.Hero_Skillup:
                return eQuestClearType.Daily_Hero_Skillup;
            case eQuestClearType.Hero_Gearup:
                return eQuestClearType.Daily_Hero_Gearup;
            case eQuestClearType.Hero_Buildup:
                return eQuestClearType.Daily_Hero_Buildup;
            case eQuestClearType.Hero_Evolutionup:
                return eQuestClearType.Daily_Hero_Evolutionup;
            default:
                return eQuestClearType.non;
        }
    }
    #endregion 업그레이드
    #endregion 각성 QUEST


    #region CheckUpdate
    /// <summary>
    /// Shared storage for the two pending-report queues. Each derived class keeps its own list, and
    /// entries leave it only when a SendUpdateList flush serialises them.
    /// </summary>
    public class CheckUpdateEventBase
    {
        /// <summary>
        /// Pending reports in insertion order. Flushes read entries from the front, so the oldest
        /// reports are sent first.
        /// </summary>
        protected List<CheckUpdate> _queCheckUpdate = new List<CheckUpdate>();

        /// <summary>
        /// Treats two reports as duplicates when clear value and clear type both match. The quest
        /// id isn't compared, so two different quests with the same type and value share one slot.
        /// </summary>
        protected bool IsExist(CheckUpdate checkUpdate)
        {
            return null != _queCheckUpdate.Find(obj =>
            {
                return (obj._clearVal == checkUpdate._clearVal && obj._clearType == checkUpdate._clearType);
            });
        }
    }

    /// <summary>
    /// Pending progress queue for the festival event table. Every public entry point first checks
    /// EventController.IsUseEvent(6), so nothing is queued or sent while that event is off.
    /// </summary>
    public class CheckUpdateEvent_Event : CheckUpdateEventBase
    {
        #region 저장 및 실행
        /// <summary>
        /// New reports are dropped while the event is off and when IsExist already finds a pending
        /// entry. The first report for a clear-type and clear-value pair wins until the next flush.
        /// </summary>
        public void AddCheckComplete(CheckUpdate checkUpdate)
        {
            if (false == SingletonMono<EventController>.Instance.IsUseEvent(6))
                return;

            if (IsExist(checkUpdate))
                return;

            _queCheckUpdate.Add(checkUpdate);
        }

        /// <summary>
        /// Sends pending event progress to the server. With no entries it just runs actRefresh.
        /// With more than 30 entries it sends the first 30 and then sends the rest from the
        /// response callback through SendUpdateListRef.
        /// </summary>
        public void SendUpdateList(Action actRefresh = null)
        {
            if (false == SingletonMono<EventController>.Instance.IsUseEvent(6))
                return;

            // An empty queue still runs the caller's refresh, so UI callbacks fire even when there
            // was nothing to report.
            if (_queCheckUpdate.Count <= 0)
            {
                if (null != actRefresh)
                    actRefresh();
                return;
            }

            // Example: with 45 entries, one request carries entries 0 to 29 and a second carries
            // the remaining 15. With 75 entries, the second request carries all 45 that remain,
            // because SendUpdateListRef doesn't split again.
            if (_queCheckUpdate.Count > 30)
            {
                string strUpdate = string.Empty;
                for (int i = 0; i < 30; ++i)
                {
                    string strTemp = string.Empty;
                    // Each event entry is written as clearType-clearVal-addValue. For example,
                    // clear type 301, clear value 0 and add value 2 become "301-0-2", and entries
                    // are joined with commas.
                    strTemp = string.Format("{0}-{1}-{2}", _queCheckUpdate[i]._clearType, _queCheckUpdate[i]._clearVal, _queCheckUpdate[i]._addValue);
                    strUpdate += strTemp;
                    if (i < 29)
                        strUpdate += ",";
                }

                // The sent entries are removed before the request starts. Reports queued while it
                // is in flight are picked up by the follow-up send in the callback.
                _queCheckUpdate.RemoveRange(0, 30);
                // actRefresh isn't run here. It runs only once the follow-up SendUpdateListRef
                // completes or finds nothing left.
                ServerControl._RealServer.EventFestivalUpdate((results) =>
                {
                    SendUpdateListRef(actRefresh);
                }, strUpdate);
            }
            else
            {
                SendUpdateListRef(actRefresh);
            }
        }

        /// <summary>
        /// Serialises and sends every entry left in the queue in one request, then runs actRefresh
        /// from the server callback.
        /// </summary>
        public void SendUpdateListRef(Action actRefresh = null)
        {
            string strUpdate = string.Empty;
            for (int i = 0; i < _queCheckUpdate.Count; ++i)
            {
                string strTemp = string.Empty;
                strTemp = string.Format("{0}-{1}-{2}", _queCheckUpdate[i]._clearType, _queCheckUpdate[i]._clearVal, _queCheckUpdate[i]._addValue);
                strUpdate += strTemp;
                if (i < _queCheckUpdate.Count - 1)
                    strUpdate += ",";
            }

            // An empty string means the queue was empty. The refresh runs right away and no
            // request is made.
            if (string.IsNullOrEmpty(strUpdate))
            {
                if (null != actRefresh)
                    actRefresh();
                return;
            }

            // The queue is cleared before the request, so the same entries can't be sent twice by
            // an overlapping flush. Entries added afterwards wait for the next flush.
            _queCheckUpdate.Clear();
            ServerControl._RealServer.EventFestivalUpdate((results) =>
            {
                if (null != actRefresh)
                    actRefresh();
            }, strUpdate);
        }
        #endregion 저장 및 실행

        #region Event Database Search
        /// <summary>
        /// Collects the event rows whose clear type matches, using the festival table's own lookup
        /// by clear type.
        /// </summary>
        public List<int> GetQuestIndexList(eQuestTabType eTabType, int ClearType)
        {
            DataTable.Festival_Event_Table eventTable = GameData.GetTable<DataTable.Festival_Event_Table>();

            return eventTable.GetDataListNum((eQuestClearType)ClearType);
        }

        /// <summary>
        /// Reads one festival event row by its index. The row carries the target (Clear_Value_Max),
        /// the filter value (Clear_Value) and the current progress (cur_value).
        /// </summary>
        private DataForm.Festival_Event_Table GetQuest(int nQuestIdx, int nTabType)
        {
            var questTable = GameData.GetTable<DataTable.Festival_Event_Table>();
            var res = questTable.GetData(nQuestIdx);
            return res;
        }

        /// <summary>
        /// Festival rows have no chain, so the target is the row's own Clear_Value_Max.
        /// </summary>
        private int GetMaxCount(DataForm.Festival_Event_Table questbase)
        {
            return questbase.Clear_Value_Max;
        }
        #endregion Event Database Search

        #region Complete
        /// <summary>
        /// Queues +AddValue for each festival row of this clear type that still has room.
        /// ClearValue 0 matches any row; a non-zero ClearValue must equal the row's Clear_Value.
        /// </summary>
        public void Check_Complete_AddVal(int ClearType, int AddValue, int ClearValue = 0)
        {
            // The tab is looked up before the event gate. It is only used to tag the queued entry
            // and to pass to the row lookup.
            eQuestTabType eTabType = GameData.GetTable<DataTable.Quest_Clear_Type>().GetTabIdx(ClearType);
            if (false == SingletonMono<EventController>.Instance.IsUseEvent(6))
                return;

            List<int> queQuestIdx = GetQuestIndexList(eTabType, ClearType);
            if (queQuestIdx.Count == 0)
                return;

            for (int i = 0; i < queQuestIdx.Count; ++i)
            {
                var quest = GetQuest(queQuestIdx[i], (int)eTabType);
                if (quest == null)
                    continue;

                // A zero increment would carry no progress, so nothing is queued. Negative values
                // are not filtered and would be queued as they are.
                if (AddValue == 0)
                    continue;

                // Example: Check_Complete_AddVal(Hero_Index_Level, 1, 7) skips every row whose
                // Clear_Value is not 7, while ClearValue 0 keeps them all.
                if (0 != ClearValue && quest.Clear_Value != ClearValue)
                    continue;

                // Rows already at or above their target take no more progress. Only this check
                // happens client-side; the server receives the raw increment.
                if (quest.cur_value >= GetMaxCount(quest))
                    continue;

                // The caller's ClearValue, possibly 0, is what goes into the queued entry, not the
                // row's Clear_Value. IsExist dedupes on that value.
                Add_Check_Complete(eTabType, ClearType, ClearValue, queQuestIdx[i], AddValue);
            }
        }

        /// <summary>
        /// Same as Check_Complete_AddVal, but CurVal is an absolute total. Only the amount by which
        /// it exceeds each row's cur_value is queued.
        /// </summary>
        public void Check_Complete_CurrentVal(int ClearType, int CurVal, int ClearValue = 0)
        {
            eQuestTabType eTabType = GameData.GetTable<DataTable.Quest_Clear_Type>().GetTabIdx(ClearType);
            if (false == SingletonMono<EventController>.Instance.IsUseEvent(6))
                return;

            List<int> queQuestIdx = GetQuestIndexList(eTabType, ClearType);
            if (queQuestIdx.Count == 0)
                return;

            for (int i = 0; i < queQuestIdx.Count; ++i)
            {
                var quest = GetQuest(queQuestIdx[i], (int)eTabType);
                if (quest == null)
                    continue;

                // Example: CurVal 7 with cur_value 4 queues +3. CurVal 4 or lower gives a
                // difference of zero or less and the row is skipped, so totals never move progress
                // backwards.
                int nAddValue = CurVal - quest.cur_value;
                if (0 >= nAddValue)
                    continue;

                if (0 != ClearValue && quest.Clear_Value != ClearValue)
                    continue;

                if (quest.cur_value >= GetMaxCount(quest))
                    continue;

                Add_Check_Complete(eTabType, ClearType, ClearValue, queQuestIdx[i], nAddValue);
            }
        }
        #endregion Complete

        /// <summary>
        /// Wraps the values in a CheckUpdate and queues it. If the festival table isn't initialised
        /// yet, it first asks the server for festival info and queues from that callback instead.
        /// </summary>
        public void Add_Check_Complete(eQuestTabType eTabType, int clearType, int clearVal, int questID, int addValue)
        {
            if (false == SingletonMono<EventController>.Instance.IsUseEvent(6))
                return;

            // On the uninitialised path the entry is queued only after the server answers. A
            // SendUpdateList called right after this method won't include it.
            if (false == GameData.GetTable<DataTable.Festival_Event_Table>()._InitComplete)
            {
                ServerControl._RealServer.EventFestivalInfo((results) =>
                {
                    CheckUpdate checkUpdate = new CheckUpdate(eTabType, clearType, clearVal, questID, addValue, false);
                    AddCheckComplete(checkUpdate);
                });
            }
            else
            {
                CheckUpdate checkUpdate = new CheckUpdate(eTabType, clearType, clearVal, questID, addValue, false);
                AddCheckComplete(checkUpdate);
            }
        }
    }

    /// <summary>
    /// Pending progress queue for regular quests. Unlike the event queue it has no on/off gate, and
    /// it dedupes per quest id as well.
    /// </summary>
    public class CheckUpdateEvent_Quest : CheckUpdateEventBase
    {
        #region 저장 및 실행
        public void AddCheckComplete(CheckUpdate checkUpdate)
        {
            // A report is dropped only when a pending one has the same clear value, clear type and
            // quest id. Two reports for the same quest before a flush aren't summed; the first
            // addValue stays.
            if (_queCheckUpdate.Exists(obj => obj._clearVal == checkUpdate._clearVal && obj._clearType == checkUpdate._clearType && obj._questID == checkUpdate._questID))
                return;

            _queCheckUpdate.Add(checkUpdate);
        }

        /// <summary>
        /// Same batching as the event queue. The first 30 entries go in one QuestUpdate request,
        /// and everything else goes in a second request from its callback.
        /// </summary>
        public void SendUpdateList(Action actRefresh = null)
        {
            // With nothing pending, the refresh runs immediately and no request is made.
            if (_queCheckUpdate.Count <= 0)
            {
                if (null != actRefresh)
                    actRefresh();
                return;
            }

            if (_queCheckUpdate.Count > 30)
            {
                string strUpdate = string.Empty;
                for (int i = 0; i < 30; ++i)
                {
                    string strTemp = string.Empty;
                    // Quest entries carry only the quest id and the increment. For example, quest
                    // 1201 with +3 becomes "1201-3", and the entries are comma-joined.
                    strTemp = string.Format("{0}-{1}", _queCheckUpdate[i]._questID, _queCheckUpdate[i]._addValue);
                    strUpdate += strTemp;
                    if (i < 29)
                        strUpdate += ",";
                }

                // The batch is removed before sending, so entries added during the request go into
                // the follow-up call.
                _queCheckUpdate.RemoveRange(0, 30);
                ServerControl._RealServer.QuestUpdate((results) =>
                {
                    SendUpdateListRef(actRefresh);
                }, strUpdate);
            }
            else
            {
                SendUpdateListRef(actRefresh);
            }
        }

        /// <summary>
        /// Sends everything still queued in one QuestUpdate call and runs actRefresh when the
        /// server answers, or right away if the queue was empty.
        /// </summary>
        public void SendUpdateListRef(Action actRefresh = null)
        {
            string strUpdate = string.Empty;
            for (int i = 0; i < _queCheckUpdate.Count; ++i)
            {
                string strTemp = string.Empty;
                strTemp = string.Format("{0}-{1}", _queCheckUpdate[i]._questID, _queCheckUpdate[i]._addValue);
                strUpdate += strTemp;
                if (i < _queCheckUpdate.Count - 1)
                    strUpdate += ",";
            }

            if (string.IsNullOrEmpty(strUpdate))
            {
                if (null != actRefresh)
                    actRefresh();
                return;
            }

            // Clearing before the request keeps an overlapping flush from resending these entries.
            _queCheckUpdate.Clear();
            ServerControl._RealServer.QuestUpdate((results) =>
            {
                if (null != actRefresh)
                    actRefresh();
            }, strUpdate);
        }
        #endregion 저장 및 실행

        #region Quest Database Search
        /// <summary>
        /// Checks tab 1 (cast to eQuestTabType) for any quest flagged IsNoti, then falls back to
        /// the quest-point check.
        /// </summary>
        public bool IsNotiQuest()
        {
            for (int i = 1; i < 2; ++i)
            {
                eQuestTabType questTabType = (eQuestTabType)i;
                bool bNoti = IsNoti(questTabType);
                if (bNoti)
                    return true;
            }

            return IsNotiQuestPoint();
        }

        /// <summary>
        /// Reports whether a Single quest-point reward can be claimed. This is true when current
        /// points have reached the maximum and the last claimed point hasn't.
        /// </summary>
        public bool IsNotiQuestPoint()
        {
            var data = GameData.GetTable<DataTable.Quest_Point_Reward>().GetData(eQuestType.Single);

            // Once the last claimed point is at or past the maximum, the reward counts as taken
            // and no notice is shown.
            if (QueryData._QuestInfo.GetLastQuestPoint(eQuestType.Single) >= QueryData._QuestInfo.GetMaxQuestPoint(eQuestType.Single))
                return false;

            return QueryData._QuestInfo.GetCurrentQuestPoint(eQuestType.Single) >= QueryData._QuestInfo.GetMaxQuestPoint(eQuestType.Single);
        }

        /// <summary>
        /// Scans tabs 2 through 5 and returns true at the first quest flagged IsNoti. It returns
        /// false when none are flagged.
        /// </summary>
        public bool IsNotiAchievement()
        {
            for (int i = 2; i < 6; ++i)
            {
                eQuestTabType questTabType = (eQuestTabType)i;
                bool bNoti = IsNoti(questTabType);
                if (bNoti)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when any quest in the given tab has IsNoti set. A tab with no quest list counts as
        /// having nothing to show.
        /// </summary>
        public bool IsNoti(eQuestTabType questTabType)
        {
            DataTable.Quest_Base questBase = GameData.GetTable<DataTable.Quest_Base>();
            var queQuestlist = questBase.FindQuestListbyType((int)questTabType);
            if (null == queQuestlist)
                return false;

            // The tab's quests are read through a non-generic dictionary enumerator, so each value
            // is cast back to DataForm.Quest_Base.
            System.Collections.IDictionaryEnumerator iterQuest = queQuestlist.GetEnumerator();
            while (iterQuest.MoveNext())
            {
                DataForm.Quest_Base tempQuestBase = (DataForm.Quest_Base)iterQuest.Value;
                if (tempQuestBase.IsNoti)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the Quest_Idx of each in-use quest in the tab whose Clear_Type_Idx matches, in
        /// dictionary order. It expects FindQuestListbyType to return a dictionary for the tab.
        /// </summary>
        public List<int> GetQuestIndexList(eQuestTabType eTabType, int ClearType)
        {
            DataTable.Quest_Base questBase = GameData.GetTable<DataTable.Quest_Base>();
            List<int> queQuestIdx = new List<int>();
			Dictionary<int, DataForm.Quest_Base> temp;
			temp = questBase.FindQuestListbyType((int)eTabType);

			System.Collections.IDictionaryEnumerator iterQuest = temp.GetEnumerator();
			while (iterQuest.MoveNext())
			{
				DataForm.Quest_Base tempQuestBase = (DataForm.Quest_Base)iterQuest.Value;
				if (tempQuestBase.Clear_Type_Idx != ClearType)
					continue;

				if (false == tempQuestBase.IsUse)
					continue;

				queQuestIdx.Add(tempQuestBase.Quest_Idx);
			}

		    return queQuestIdx;
        }

        /// <summary>
        /// Returns the first in-use quest of the tab with this clear type, in dictionary
        /// enumeration order, or null when none is in use.
        /// </summary>
        public DataForm.Quest_Base GetQuest(eQuestTabType eTabType, int ClearType)
        {
            DataTable.Quest_Base questBase = GameData.GetTable<DataTable.Quest_Base>();
            List<int> queQuestIdx = new List<int>();
            Dictionary<int, DataForm.Quest_Base> temp;
            temp = questBase.FindQuestListbyType((int)eTabType);

            System.Collections.IDictionaryEnumerator iterQuest = temp.GetEnumerator();
            while (iterQuest.MoveNext())
            {
                DataForm.Quest_Base tempQuestBase = (DataForm.Quest_Base)iterQuest.Value;
                if (tempQuestBase.Clear_Type_Idx != ClearType)
                    continue;

                if (tempQuestBase.IsUse)
                    return tempQuestBase;

                queQuestIdx.Add(tempQuestBase.Quest_Idx);
            }

            return null;
        }

        /// <summary>
        /// Looks up one quest by index within a tab. It returns whatever FindQuest gives, which
        /// callers treat as possibly null.
        /// </summary>
        private DataForm.Quest_Base GetQuest(int nQuestIdx, int nTabType)
        {
            var questTable = GameData.GetTable<DataTable.Quest_Base>();
            var result = questTable.FindQuest(nQuestIdx, nTabType);
            return result;
        }

        /// <summary>
        /// Finds the progress ceiling for a quest. Quests of Quest_Type_Idx 1 use their own
        /// Clear_Value_Max. Other quests walk the Next_Quest_Idx chain and take the maximum of the
        /// last reachable, in-use quest.
        /// </summary>
        private int GetMaxCount(DataForm.Quest_Base questbase)
        {
            int nMax = 0;

            // Type-1 quests stand alone, so their own target is the ceiling and no chain is
            // followed.
            if (questbase.Quest_Type_Idx == 1)
            {
                nMax = questbase.Clear_Value_Max;
            }
            else
            {
                // Example: A (max 10) links to B (max 20), which links to C (max 50, next 0),
                // giving 50. If C fails IsUseQuest or can't be found, the walk stops with B's 20.
                // A quest with next 0 gives its own max.
                DataForm.Quest_Base TempBase = questbase;
                while (true)
                {
                    nMax = TempBase.Clear_Value_Max;

                    if (TempBase.Next_Quest_Idx == 0)
                        break;

                    TempBase = GetQuest(TempBase.Next_Quest_Idx, TempBase.Quest_Tab_Idx);
                    if (TempBase == null)
                        break;

                    // nMax was set from the previous quest at the top of the loop. Breaking here
                    // leaves the ceiling at the last usable link, so a quest that isn't in use
                    // doesn't raise it.
                    if (false == TempBase.IsUseQuest())
                        break;
                }
            }

            return nMax;
        }
        #endregion Quest Database Search

        #region Complete
        /// <summary>
        /// Queues +AddValue for each in-use quest of this clear type that is still under its
        /// chain-wide ceiling. ClearValue 0 matches every quest; any other value must equal the
        /// quest's Clear_Value.
        /// </summary>
        public void Check_Complete_AddVal(int ClearType, int AddValue, int ClearValue = 0)
        {
            eQuestTabType eTabType = GameData.GetTable<DataTable.Quest_Clear_Type>().GetTabIdx(ClearType);
            List<int> queQuestIdx = GetQuestIndexList(eTabType, ClearType);
            if (queQuestIdx.Count == 0)
                return;

            for (int i = 0; i < queQuestIdx.Count; ++i)
            {
                var quest = GetQuest(queQuestIdx[i], (int)eTabType);
                if (quest == null)
                    continue;

                // A zero increment makes no progress, so nothing is queued for that quest.
                if (AddValue == 0)
                    continue;

                // Lets one clear type cover many targets. For example, Story_StageClear_Index
                // reports pass the stage index, and only quests tied to that stage match.
                if (0 != ClearValue && quest.Clear_Value != ClearValue)
                    continue;

                // The ceiling comes from GetMaxCount. For chained quests, progress keeps being
                // queued until the chain's final target rather than this step's target.
                if (quest.cur_value >= GetMaxCount(quest))
                    continue;

                Add_Check_Complete(eTabType, ClearType, ClearValue, queQuestIdx[i], AddValue);
            }
        }

        /// <summary>
        /// Absolute-total form of Check_Complete_AddVal. Each quest gets CurVal minus its
        /// cur_value, and only when that is positive.
        /// </summary>
        public void Check_Complete_CurrentVal(int ClearType, int CurVal, int ClearValue = 0)
        {
            eQuestTabType eTabType = GameData.GetTable<DataTable.Quest_Clear_Type>().GetTabIdx(ClearType);
            List<int> queQuestIdx = GetQuestIndexList(eTabType, ClearType);
            if (queQuestIdx.Count == 0)
                return;

            for (int i = 0; i < queQuestIdx.Count; ++i)
            {
                var quest = GetQuest(queQuestIdx[i], (int)eTabType);
                if (quest == null)
                    continue;

                // Example: a team level of 12 against cur_value 9 queues +3. If the team level is
                // 9, nothing is queued.
                int nAddValue = CurVal - quest.cur_value;
                if (0 >= nAddValue)
                    continue;

                if (0 != ClearValue && quest.Clear_Value != ClearValue)
                    continue;

                if (quest.cur_value >= GetMaxCount(quest))
                    continue;

                Add_Check_Complete(eTabType, ClearType, ClearValue, queQuestIdx[i], nAddValue);
            }
        }
        #endregion Complete

        /// <summary>
        /// Queues the report right away if quest info is initialised. Otherwise it first requests
        /// the quest list from the server and queues from the response, so that report misses any
        /// flush made before the response arrives.
        /// </summary>
        public void Add_Check_Complete(eQuestTabType eTabType, int clearType, int clearVal, int questID, int addValue)
        {
            if (false == QueryData._QuestInfo._InitComplete)
            {
                ServerControl._RealServer.QuestList((results) =>
                {
					CheckUpdate checkUpdate = new CheckUpdate(eTabType, clearType, clearVal, questID, addValue, false);
					AddCheckComplete(checkUpdate);
				});
            }
            else
            {
                CheckUpdate checkUpdate = new CheckUpdate(eTabType, clearType, clearVal, questID, addValue, false);
                AddCheckComplete(checkUpdate);
            }
        }

        /// <summary>
        /// Debug entry point that runs the same filtering as Check_Complete_AddVal. The tab is
        /// passed in by the caller instead of being looked up from the clear-type table.
        /// </summary>
        public void Cheat_Check_Complete(Action<int> action, eQuestTabType eTabType, eQuestClearType ClearType, int AddValue, int ClearValue)
        {
            List<int> queQuestIdx = GetQuestIndexList(eTabType, (int)ClearType);
            if (queQuestIdx.Count == 0)
                return;

            for (int i = 0; i < queQuestIdx.Count; ++i)
            {
                var quest = GetQuest(queQuestIdx[i], (int)eTabType);
                if (quest == null)
                    continue;

                if (AddValue == 0)
                    continue;

                if (0 != ClearValue && quest.Clear_Value != ClearValue)
                    continue;

                if (quest.cur_value >= GetMaxCount(quest))
                    continue;

                Add_Check_Complete(eTabType, (int)ClearType, ClearValue, queQuestIdx[i], AddValue);
            }
        }
    }

    /// <summary>
    /// One pending progress report. The quest queue sends _questID and _addValue, while the event
    /// queue sends _clearType, _clearVal and _addValue.
    /// </summary>
    public class CheckUpdate
    {
        public eQuestTabType _eTabType;
        public int _clearType;
        /// <summary>
        /// The clear value given by the caller, with 0 meaning no specific target. Both queues
        /// compare it when deduping.
        /// </summary>
        public int _clearVal;
        public int _questID;
        public int _addValue;
        /// <summary>
        /// Every construction shown here passes false.
        /// </summary>
        public bool _bUpdated;

        public CheckUpdate(eQuestTabType eTabType, int clearType, int clearVal, int questID, int addValue, bool bUpdated)
        {
            _eTabType = eTabType;
            _clearType = clearType;
            _clearVal = clearVal;
            _questID = questID;
            _addValue = addValue;

            _bUpdated = bUpdated;
        }
    }

    /// <summary>
    /// Scene-level front door for progress reports. Each AddVal or CurrentVal call goes to the
    /// quest queue first and then to the festival queue. SendUpdateList flushes both.
    /// </summary>
    public class CheckUpdateEvent : SingletonMono<CheckUpdateEvent>
    {
        private CheckUpdateEvent_Event _queCheckUpdateEvent = new CheckUpdateEvent_Event();
        private CheckUpdateEvent_Quest _queCheckUpdateQuest = new CheckUpdateEvent_Quest();

        public CheckUpdateEvent_Event _QueCheckUpdateEvent { get { return _queCheckUpdateEvent; } }
        public CheckUpdateEvent_Quest _QueCheckUpdateQuest { get { return _queCheckUpdateQuest; } }

        /// <summary>
        /// Flushes the quest queue and then the festival queue. actRefresh is handed to both, so it
        /// can run once per queue whose flush reaches the refresh step.
        /// </summary>
        public void SendUpdateList(System.Action actRefresh = null)
        {
            // Nothing is sent before the target scene reports the game as started. Queued entries
            // stay in place and actRefresh doesn't run.
            if (false == SingletonMono<SceneLoader>.Instance.IsGameStarted(SingletonMono<SceneLoader>.Instance.GetTargetScene()))
                return;

            // The two flushes aren't chained. Each starts its own server requests, and their
            // callbacks may arrive in either order.
            _queCheckUpdateQuest.SendUpdateList(actRefresh);
            _queCheckUpdateEvent.SendUpdateList(actRefresh);
        }

        /// <summary>
        /// The same clear type and value are offered to both queues. Each queue applies its own
        /// filtering and ceiling, and the festival queue does nothing while its event is off.
        /// </summary>
        public void Check_Complete_AddVal(int ClearType, int AddValue, int ClearValue = 0)
        {
            _queCheckUpdateQuest.Check_Complete_AddVal(ClearType, AddValue, ClearValue);
            _queCheckUpdateEvent.Check_Complete_AddVal(ClearType, AddValue, ClearValue);
        }

        /// <summary>
        /// Both queues compute their own positive difference against their own stored cur_value for
        /// the same absolute total.
        /// </summary>
        public void Check_Complete_CurrentVal(int ClearType, int CurVal, int ClearValue = 0)
        {
            _queCheckUpdateQuest.Check_Complete_CurrentVal(ClearType, CurVal, ClearValue);
            _queCheckUpdateEvent.Check_Complete_CurrentVal(ClearType, CurVal, ClearValue);
        }
    }

    #endregion CheckUpdate

    #region Parser
    /// <summary>
    /// Builds display text for quests from string tables. The descriptions fill placeholder tokens
    /// with values formatted for the clear type.
    /// </summary>
    public class StringParser
    {
        /// <summary>
        /// Takes the description template for the clear type and replaces the
        /// &lt;&gt;Value1&lt;&gt; and &lt;&gt;Value2&lt;&gt; tokens.
        /// </summary>
        public static string GetQuestMeno(eQuestClearType clearTypeIdx, int value1, int value2)
        {
            string tableString  = DataString._BaseString.GetString(eStringTableName.String_Event_Quest_ClearType, (int)clearTypeIdx);
            string value1String = GetValue1String(clearTypeIdx, value1);
            string value2String = GetValue2String(clearTypeIdx, value2);

            // A zero value leaves its placeholder token unreplaced in the returned text. Both
            // value strings are still computed beforehand.
            if (value1 != 0)
                tableString = tableString.Replace("<>Value1<>", value1String);


            if (value2 != 0)
                tableString = tableString.Replace("<>Value2<>", value2String);

            return tableString;
        }
        /// <summary>
        /// Formats value1 according to what the clear type's value means. For example, a hero index
        /// becomes the hero's name and a tier becomes the tier label. Unmapped types print the
        /// number.
        /// </summary>
        private static string GetValue1String(eQuestClearType clearType, int value1)
        {
            switch(clearType)
            {
                case eQuestClearType.Grade_Hero_Get:	    return DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, value1);
                case eQuestClearType.Hero_Get_Index:	    return DataString._BaseString.GetString(eStringTableName.String_Hero_Name, value1);
                case eQuestClearType.Hero_Index_Level:	    return DataString._BaseString.GetString(eStringTableName.String_Hero_Name, value1);
                case eQuestClearType.Hero_Tier_Get:	        return BLUtils.GetTierString((eUnitTier)value1);
                case eQuestClearType.Hero_Element_Get:	    return BLUtils.GetElementString((eUnitElement)value1);
                case eQuestClearType.Hero_Role_Get:	        return BLUtils.GetRoleString((eUnitRole)value1);
                // Story area entry quests show the area index computed from the scenario value,
                // not a name string.
                case eQuestClearType.Story_AreaEnter_Index: return DataForm.Scenario_List.GetAreaIdx(value1).ToString();
                case eQuestClearType.Story_StageClear_Index:   return DataString._BaseString.GetString(eStringTableName.String_Adventure_StageTitle, value1);
                case eQuestClearType.DailyDungeon_Tower_Index: 
                {
                    // The value 210 takes a UI string key instead of the content-title table entry
                    // that every other tower index uses.
                    if(value1 == 210)
                    return DataString.GetUIString("Daily_Dungeon_Tower_Easy"); // 초보.
                
                    return DataString._BaseString.GetString(eStringTableName.String_Content_Title, value1);
                }    
                default:
                    return value1.ToString();
            }
        }
        /// <summary>
        /// value2 has no per-type formatting and is always printed as a plain number.
        /// </summary>
        private static string GetValue2String(eQuestClearType clearType, int value2)
        {
            return value2.ToString();
        }

        /// <summary>
        /// The title is the tab label followed directly by the table title, with no separator added
        /// here.
        /// </summary>
        public static string GetQuestTitle(int titleStringIdx, eQuestTabType tabType)
        {
            return GetQestType(tabType) + DataString._BaseString.GetString(eStringTableName.String_Event_Quest_Title, titleStringIdx);
        }

        /// <summary>
        /// Maps the five listed tabs to their UI label keys.
        /// </summary>
        private static string GetQestType(eQuestTabType questTabType)
        {
            switch (questTabType)
            {
                case eQuestTabType.Adventure:
                    return DataString.GetUIString("Quest_Adventure_Tab");
                case eQuestTabType.Daily:
                    return DataString.GetUIString("Quest_Daily_Tab");
                case eQuestTabType.Hero:
                    return DataString.GetUIString("Quest_Hero_Tab");
                case eQuestTabType.PVP:
                    return DataString.GetUIString("Quest_PVP_Tab");
                case eQuestTabType.Special:
                    return DataString.GetUIString("Quest_Special_Tab");
            }
            // Any other tab gets an empty prefix, so the title is just the table string.
            return string.Empty;
        }
    }
    #endregion Parser

    #region 스토리, 월드 시나리오 퀘스트
    /// <summary>
    /// Mirrors battle results into EventController missions. Tower difficulties share one set of
    /// counters, and each mode feeds a lifetime counter and, where present, a daily one.
    /// </summary>
    private static void AddEventMission(eBattleModeType type, int val, eStage_Type stageType)
    {
        switch(type)
        {
            case eBattleModeType.Daily_Dungeon_Tower_Main:
            case eBattleModeType.Daily_Dungeon_Tower_Normal:
            case eBattleModeType.Daily_Dungeon_Tower_Hard:
            case eBattleModeType.Daily_Dungeon_Tower_VeryHard:
            case eBattleModeType.Daily_Dungeon_Tower_Hell:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.DailyDungeon_Tower, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.DailyDungeon_Tower_Index, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_DailyDungeon_Tower, val);
                break;
            case eBattleModeType.Daily_Dungeon_DeathRoom:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.DailyDungeon_DeathRoom, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_DailyDungeon_DeathRoom, val);
                break;
            case eBattleModeType.Hero_Dungeon_Book:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Adv_HeroDungeon_Clear_Cnt, val);
                break;
            case eBattleModeType.Daily_Dungeon_Destroyer:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.DailyDungeon_Destroyer, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_DailyDungeon_Destroyer, val);
                break;
            case eBattleModeType.Survival_Main:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Survival_Battle, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Survival_Battle_Accumulate, val);
                break;
            case eBattleModeType.Adventure:
                // Adventure wins also credit the stage-type counter from GetClearType. For stage
                // types without a mapping this is clear type 0.
                SingletonMono<EventController>.Instance.EventMissionAddClearData((eQuestClearType)GetClearType(stageType), val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Story_Battle, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Story_Battle, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Story_StageClear_Index, val);
                break;
        }
    }
    #endregion 스토리, 월드 시나리오 퀘스트

    #region 입장 퀘스트
    /// <summary>
    /// Runs every snapshot-style check on lobby entry, then flushes once. The checks only queue
    /// reports, and actRefresh fires through the single SendUpdateList at the end.
    /// </summary>
    public static void Check_EnterMainLobby_Complete(Action actRefresh)
    {
        Check_Complete_Friend();                            //    501
        Check_Connect_Complete();                           //    101    
        Check_Complete_TeamLevel();                         //    212    
        Check_Complete_Star_Hero_Get();                     //    304    
        Check_Complete_Story_AreaClear_GetStar();           //    203    
        Check_CallHero_Complete();                          //    301, 302, 315, 316
        Check_HeroUpgrade_Level_Complete();                 //    303
        Check_Grade_Hero_Get_Complete();                    //    305
        Check_HeroInfo_Complete();                          //    312, 313, 314

        // This single flush sends everything queued by the checks above. If the scene gate blocks
        // it, the entries wait and actRefresh isn't run.
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList(actRefresh);
    }

    #region 친구
    private static void Check_Complete_Friend()
    {
        // Uses the friend list size as an absolute total, so re-entering the lobby with the same
        // count queues nothing new.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Friend_Get_Cnt, FriendControll._Instance._FriendSystem._FriendList.Count);
    }
    #endregion 친구

    #region 팀 레벨
    private static void Check_Complete_TeamLevel()
    {
        // The team level is reported as a total, so only levels above each quest's cur_value
        // produce an increment.
        int nLevel = QueryData._HeroInfo._MemberInfo.level;
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Team_Level, nLevel);
    }
    #endregion 팀 레벨

    #region 영웅 스타 보유 개수
    /// <summary>
    /// Counts owned heroes by star rank and reports cumulative totals. The figure sent for star j
    /// is the number of heroes with j or more stars.
    /// </summary>
    private static void Check_Complete_Star_Hero_Get()
    {
		// 한번 돌면서 골라내는게 더 빠를듯.
        Dictionary<int, int> dicHeroStar = new Dictionary<int, int>();
        int nStar = 0;
        int nCount = 0;

        int nMaxStar = 0;

        // Walks every hero id from jordy up to Max and looks each one up in the owned list.
        // Unowned ids are skipped.
        for (eUnitName i = eUnitName.jordy; i < eUnitName.Max; ++i)
        {
            HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
            if (heroInfo != null)
            {
                int nHeroStarIdx = heroInfo._heroInfo.hero_star;
                // The hero's stored star field is an index into the star info table. The displayed
                // star count comes from that row.
                var starInfo = GameData.GetStarInfoTable().GetData(nHeroStarIdx);

                nStar = starInfo.Star;

                nCount = 0;
                // TryGetValue is used only to test for the key here. Its output is discarded and
                // the count is bumped in place.
                bool bRet = dicHeroStar.TryGetValue(nStar, out nCount);
                if (bRet)
                    dicHeroStar[nStar] += 1;
                else
                    dicHeroStar.Add(nStar, 1);
                
                nMaxStar = Mathf.Max(nMaxStar, nStar);
            }
        }
        int nAcCount = 0;

        // No owned heroes means nothing is reported.
        if(dicHeroStar.Count == 0)
        {
            return;
        }
        // Example: one 5-star and two 4-star heroes report 1 for star 5, then 3 for star 4, 3, 2
        // and 1. A missing key reads as 0, so the running total carries through gaps.
        for (int j = nMaxStar; j > 0; --j)
        {
            nStar = j;
            dicHeroStar.TryGetValue(j, out nCount);
            nAcCount += nCount;
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Hero_Star_Get, nAcCount, nStar);
        }
    }
    #endregion 영웅 스타 보유 개수

    #region 영웅 등급 보유 개수
    /// <summary>
    /// Same cumulative scheme as the star check, but keyed by hero_grade directly. The total for
    /// grade j counts every hero at grade j or above.
    /// </summary>
    private static void Check_Grade_Hero_Get_Complete()
    {
		// 한번 돌면서 골라내는게 더 빠를듯.
		Dictionary<int, int> dicHeroGrade = new Dictionary<int, int>();
        int nGrade = 0;
        int nCount = 0;

        int nMaxGrade = 0;

        for (eUnitName i = eUnitName.jordy; i < eUnitName.Max; ++i)
        {
            HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
            if (heroInfo != null)
            {
                nGrade = heroInfo._heroInfo.hero_grade;

                nCount = 0;
                bool bRet = dicHeroGrade.TryGetValue(nGrade, out nCount);
                if (bRet)
                    dicHeroGrade[nGrade] += 1;
                else
                    dicHeroGrade.Add(nGrade, 1);
                
                nMaxGrade = Mathf.Max(nMaxGrade, nGrade);
            }
        }
        int nAcCount = 0;

        if (dicHeroGrade.Count == 0)
        {
            return;
        }
        // Walks down from the highest grade held. TryGetValue yields 0 for grades nobody has, so
        // each report is the count at that grade or above.
        for (int j = nMaxGrade; j > 0; --j)
        {
            nGrade = j;
            dicHeroGrade.TryGetValue(j, out nCount);
            nAcCount += nCount;
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Grade_Hero_Get, nAcCount, nGrade);
        }
    }
    #endregion 영웅 등급 보유 개수
    #region 스토리 지역 보유 개수
    /// <summary>
    /// For each area with star data, reports progress 1 on Story_AreaClear_GetStar, tagged with the
    /// world area index. This happens only when the world area is open at the current team level
    /// and the area's last stage is cleared.
    /// </summary>
    private static void Check_Complete_Story_AreaClear_GetStar()
    {

        var AreaStarList = QueryData._StageInfo.GetAreaStarList();

        foreach(var info in AreaStarList)
        {
            int nAreaIndex = info.Key;

            // The world area index is derived by adding 100 to the story area index, for example
            // area 5 gives 105. An area whose world counterpart has no data is skipped.
            int nWorldAreaIndex = nAreaIndex + 100;
            var areaInfo = BLUtils.GetAreaData(nAreaIndex);
            if (areaInfo == null || areaInfo._tableInfo == null)
                continue;

            var worldAreaInfo = BLUtils.GetAreaData(nWorldAreaIndex);
            if (worldAreaInfo == null)
                continue;

            bool bOpenWorld = BLUtils.IsOpenContentsBaseTeamLevel(worldAreaInfo);
            // The last stage index is the area index plus the area's stage count. For example,
            // area 1000 with Area_Stage_Max_Cnt 10 checks stage 1010.
            int lastBossStageIndex = areaInfo._tableInfo.Area_Stage_Max_Cnt + nAreaIndex;
            bool bClearBossStage = QueryData._StageInfo.IsClearStage(lastBossStageIndex);

            // Both conditions must hold. An open world area with an uncleared last stage reports
            // nothing.
            if (bOpenWorld)
            {
                if (bClearBossStage)
                {
					int nValue = 1;
					SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Story_AreaClear_GetStar, nValue, nWorldAreaIndex);
				}
            }
        }

    }
    #endregion   스토리 지역 보유 개수

    #region 접속
    /// <summary>
    /// Adds one connection each time the lobby is entered. As an increment, re-entering the lobby
    /// adds again.
    /// </summary>
    private static void Check_Connect_Complete()
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Connect_Count, 1);
    }
    #endregion 접속

    #region 소환 영웅 개수
    /// <summary>
    /// Walks every owned hero and reports three things: an increment on clear type 301 tagged with
    /// the hero id, the total owned on 302, and separate totals for man and woman heroes.
    /// </summary>
    private static void Check_CallHero_Complete()
    {
        int nTotalHero = 0;
        int manHeroCount = 0;
        int womanHeroCount = 0;
        for (eUnitName i = eUnitName.jordy; i < eUnitName.Max; ++i)
        {
            HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
            if (heroInfo != null)
            {
                // Gender comes from the hero's base stats row. Heroes of any other gender add to
                // the total but to neither gender count.
                var stats = GameData.GetTable<DataTable.Stats>().GetData(i);
                if (stats.Gender_Idx == eUnitGender.Type_Man)
                    manHeroCount++;
                if (stats.Gender_Idx == eUnitGender.Type_Woman)
                    womanHeroCount++;

                ++nTotalHero;
                // The hero id is the clear value, so only quests tied to that hero match. Quests
                // already at their ceiling skip it.
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(301, 1, (int)i);
            }
        }

        // Reported as an absolute total, so only growth since the quest's last stored value is
        // queued.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal(302, nTotalHero);

        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Istrian_Get, manHeroCount);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Fulgria_Get, womanHeroCount);
    }
    #endregion 소환 영웅 개수

    #region 영웅 레벨
    /// <summary>
    /// Reports each owned hero's level as an absolute total, tagged with the hero id, so each
    /// hero-specific level quest sees only its own hero.
    /// </summary>
    private static void Check_HeroUpgrade_Level_Complete()
    {
        for (eUnitName i = eUnitName.jordy; i < eUnitName.Max; ++i)
        {
            HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
            if (heroInfo == null)
                continue;

            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Hero_Index_Level, heroInfo._heroInfo.hero_level, (int)i);
        }
    }
    #endregion 영웅 레벨

    #region 영웅 티어 / 속성 / 포지션 보유 개수
    /// <summary>
    /// Counts owned heroes by tier, element and role from their base stats, then reports each count
    /// as a total with the category value as the clear value. Categories with no heroes aren't
    /// reported.
    /// </summary>
    private static void Check_HeroInfo_Complete()
    {
        Dictionary<eUnitTier, int> dicTier = new Dictionary<eUnitTier, int>();
        Dictionary<eUnitElement, int> dicElement = new Dictionary<eUnitElement, int>();
        Dictionary<eUnitRole, int> dicRole = new Dictionary<eUnitRole, int>();

        for (eUnitName i = eUnitName.jordy; i < eUnitName.Max; ++i)
        {
            HeroInfoData heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)i);
            if (heroInfo == null)
                continue;

            BaseStats baseStats = GameData.GetTable<DataTable.Stats>().GetData(i);
            if (false == dicTier.ContainsKey(baseStats.Tier))
                dicTier.Add(baseStats.Tier, 0);
            dicTier[baseStats.Tier] += 1;

            if (false == dicElement.ContainsKey(baseStats.Element))
                dicElement.Add(baseStats.Element, 0);
            dicElement[baseStats.Element] += 1;

            if (false == dicRole.ContainsKey(baseStats.Role_Idx))
                dicRole.Add(baseStats.Role_Idx, 0);
            dicRole[baseStats.Role_Idx] += 1;
            
        }

        // Each tier is sent separately. For example, 4 heroes of one tier become
        // CurrentVal(Hero_Tier_Get, 4, that tier).
        foreach (var item in dicTier)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Hero_Tier_Get, item.Value, (int)item.Key);
        }
        foreach (var item in dicElement)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Hero_Element_Get, item.Value, (int)item.Key);
        }
        foreach (var item in dicRole)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_CurrentVal((int)eQuestClearType.Hero_Role_Get, item.Value, (int)item.Key);
        }
    }
    #endregion 영웅 티어 / 속성 / 포지션 보유 개수
    #endregion 입장 퀘스트

    #region 영웅던전 퀘스트
    /// <summary>
    /// A hero dungeon win credits the shared play count, monster kills when a spawner is given, and
    /// the dungeon quest count. It flushes before the event mission update.
    /// </summary>
    public static void Check_HeroDungeon_Win_Complete(int stageIndex, MonsterSpawnerBase monsterSpawner, int addVal = 1)
    {
        Check_HeroDungeon_Common_Complete(stageIndex, addVal);
        
        // Without a spawner, no kill progress is recorded for this win.
        if (null != monsterSpawner)
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Total_Monster_Kill, monsterSpawner._waveMonsterTotal);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Hero_Dungeon_Quest_Count, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();


        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Hero_Dungeon_Book, addVal, eStage_Type.None);
    }


    /// <summary>
    /// A loss still counts as a play through the common check, but earns nothing else.
    /// </summary>
    public static void Check_HeroDungeon_Lose_Complete(int stageIndex)
    {
        Check_HeroDungeon_Common_Complete(stageIndex);

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }

    /// <summary>
    /// Raises clear type 103 by addVal for both wins and losses.
    /// </summary>
    private static void Check_HeroDungeon_Common_Complete(int stageIndex, int addVal=1)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(103, addVal);
    }
    #endregion  영웅던전 퀘스트

    #region 일일던전  퀘스트

    /// <summary>
    /// A loss counts only as a play of the matching daily dungeon. Battle types outside the listed
    /// cases queue nothing, but the flush still runs.
    /// </summary>
    public static void Check_DailyDungeon_Lose_Complete(eBattleModeType battleType)
    {
        switch (battleType)
        {
            case eBattleModeType.Daily_Dungeon_Tower_Main:
            case eBattleModeType.Daily_Dungeon_Tower_Normal:
            case eBattleModeType.Daily_Dungeon_Tower_Hard:
            case eBattleModeType.Daily_Dungeon_Tower_VeryHard:
            case eBattleModeType.Daily_Dungeon_Tower_Hell:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Tower_Play, 1);
                break;
            case eBattleModeType.Daily_Dungeon_DeathRoom:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_DeathRoom_Play, 1);
                break;
            case eBattleModeType.Daily_Dungeon_Destroyer:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Destroyer_Play, 1);
                break;
        }
        
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }

    /// <summary>
    /// A win counts a play as well as a win. Event missions are updated only for the modes
    /// AddEventMission lists.
    /// </summary>
    public static void Check_DailyDungeon_Win_Complete(eBattleModeType battleType)
    {
        switch (battleType)
        {
            case eBattleModeType.Daily_Dungeon_Tower_Main:
            case eBattleModeType.Daily_Dungeon_Tower_Normal:
            case eBattleModeType.Daily_Dungeon_Tower_Hard:
            case eBattleModeType.Daily_Dungeon_Tower_VeryHard:
            case eBattleModeType.Daily_Dungeon_Tower_Hell:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Tower_Win, 1);
                // The battle type itself is the clear value, so each tower difficulty has its own
                // win quests.
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Tower_Win_StageIndex, 1, (int)battleType);
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Tower_Play, 1);
                break;
            case eBattleModeType.Daily_Dungeon_DeathRoom:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_DeathRoom_Win, 1);
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_DeathRoom_Play, 1);
                break;
            case eBattleModeType.Daily_Dungeon_Destroyer:
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Destroyer_Win, 1);
                SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Dungeon_Destroyer_Play, 1);
                break;
        }

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(battleType, 1, eStage_Type.None);
    }
    #endregion 일일던전 퀘스트

    #region 생존형 던전
    /// <summary>
    /// Feeds both the lifetime and the daily survival play counters by nAddValue, then mirrors them
    /// to event missions through the Survival_Main case.
    /// </summary>
    public static void Check_Survival_Complete(int nAddValue)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Survival_Dungeon_Play, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Survival_Dungeon_Play, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Survival_Main, nAddValue, eStage_Type.None);
    }
    #endregion 생존형 던전

    #region 지하 던전
    //지하던전 청소 횟수
    public static void Check_UnderDungeon_CleanUp(int nAddValue)
    {
        // Clears of this dungeon raise the hard-dungeon play counters, lifetime and daily, by
        // nAddValue.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Hard_Dungeon_Play, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Hard_Dungeon_Play, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }

    // 지하 추가보상 전투 횟수
    public static void Check_Survival_Battle_Plus_Reward_Complete(int nAddValue)
    {
        // Extra-reward battles are counted on clear type 214 alone, with no daily counterpart.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(214, nAddValue);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }
    #endregion 지하 던전

    #region 스토리, 월드 시나리오 퀘스트
    /// <summary>
    /// A story win credits the stage-type counter, plays, stage clears and the per-stage clear
    /// tagged with stageIndex. Kills are added when a spawner is present, then everything is
    /// flushed.
    /// </summary>
    public static void Check_Adventure_Win_Complete(int stageIndex, eStage_Type stageType, int nGetStar, MonsterSpawnerBase monsterSpawner, int addVal = 1)
    {
        var stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(stageIndex);
        bool bBoss = (stageInfo.Stage_Type_Idx == eStage_Type.Single_BossRoom);
        // For stage types that GetClearType doesn't map, this reports clear type 0.
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(GetClearType(stageType), addVal);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Adventure_Play, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Story_AreaEnter_StageClear, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Story_StageClear_Index, addVal, stageIndex);

        if (monsterSpawner)
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Total_Monster_Kill, monsterSpawner._waveMonsterTotal);

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Adventure, addVal, stageType);
    }

    /// <summary>
    /// A loss counts only as an adventure play. Stage and star arguments aren't reported.
    /// </summary>
    public static void Check_Adventure_Lose_Complete(int stageIndex, eStage_Type stageType, int nGetStar, int addVal = 1)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Adventure_Play, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }

    /// <summary>
    /// Maps the four single-player stage kinds to their clear types and returns 0 for every other
    /// stage type.
    /// </summary>
    private static int GetClearType(eStage_Type type)
    {
        switch(type)
        {
            case eStage_Type.Single_Survive:
                return (int)eQuestClearType.Survival_Type_StageClear;
            case eStage_Type.Single_Escort:
                return (int)eQuestClearType.Escort_Type_StageClear;
            case eStage_Type.Single_Destruction:
                return (int)eQuestClearType.Destroy_Type_StageClear;
            case eStage_Type.Single_BossRoom:
                return (int)eQuestClearType.Boss_Type_StageClear;
        }

        return 0;
    }
    #endregion 스토리, 월드 시나리오 퀘스트

    #region Pvp
    #region Deatch Match
    /// <summary>
    /// Every death match counts as a PvP play and a death match play. Deaths and revenge kills are
    /// always counted, while kill and streak counts are skipped during a tutorial.
    /// </summary>
    public static void Check_DeathMatch_Complete(PVP.ScoreData scoreData)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Play, 1);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_DeathMatch_Play, 1);

        // Kill and streak progress isn't earned while a tutorial is playing.
        if (!SingletonMono<TutorialManager>.Instance.IsPlaying())
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_DeathMatch_Mokill_Cnt, scoreData.killCount);
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_DeathMatch_ContinuityKill_Cnt, (int)scoreData.continuousKill);
        }

        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_DeathMatch_deathCount, scoreData.deathCount);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_DeathMatch_RevengeKill_Cnt, (int)scoreData.revenge);

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Arena_DeathMatch, 1);
    }
    #endregion //Deatch Match

    #region Team
    /// <summary>
    /// Counts the match and its win or loss, then adds general PvP and team stats. Both helpers
    /// flush on their own, so this path makes several SendUpdateList calls, each sending whatever
    /// is pending at that moment.
    /// </summary>
    public static void Check_TeamMatch_AttDef_Complete(bool bWin, PVP.ScoreData scoreData)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_AttDef_Play, 1);
        if (bWin)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_AttDef_Win, 1);    
        }
        else
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_AttDef_Lose, 1);        
        }

        // This also raises the free-match event mission through Check_PvPBattle_Complete, on top
        // of the league mission added below.
        Check_PvPBattle_Complete();
        Check_TeamMatch_Complete(scoreData);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Warrior_Hall_League_AttDef, 1);
    }

    /// <summary>
    /// Same flow as the attack and defence match, but for domination counters and the domination
    /// event mission.
    /// </summary>
    public static void Check_TeamMatch_Domin_Complete(bool bWin, PVP.ScoreData scoreData)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_Dominate_Play, 1);
        if (bWin)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_Dominate_Win, 1);
        }
        else
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_Dominate_Lose, 1);
        }

        Check_PvPBattle_Complete();
        Check_TeamMatch_Complete(scoreData);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Warrior_Hall_League_Domin, 1);
    }
    #endregion

    #region Normal
    /// <summary>
    /// Counts the tag-match win or loss and the play, then flushes and raises the tag-match event
    /// mission.
    /// </summary>
    public static void Check_TagMatch_Complete(bool bWin)
    {
        if (bWin)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Normal_TagMatch_Win, 1);
        }
        else
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Normal_TagMatch_Lose, 1);
        }

        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Normal_TagMatch_Play, 1);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();


        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Arena_TagMatch, 1);
    }
    #endregion

    #region Battel
    /// <summary>
    /// Shared by both team modes: one battle play, a flush and the free-match event mission.
    /// </summary>
    private static void Check_PvPBattle_Complete()
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Battle_Play, 1);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();

        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Warrior_Hall_FreeMatch_Main, 1);
    }
    #endregion

    #region Team
    /// <summary>
    /// Adds the team match kill and death counts from the score, then flushes.
    /// </summary>
    private static void Check_TeamMatch_Complete(PVP.ScoreData scoreData)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_Mokill_Cnt, scoreData.killCount);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Pvp_Team_deathCount, scoreData.deathCount);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }
    #endregion

    #region Arena
    /// <summary>
    /// Counts an arena play on both the lifetime and the daily counters, then raises the arena
    /// event missions.
    /// </summary>
    public static void Check_Arena_Complete()
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Arena_Play, 1);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Daily_Arena_Play, 1);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();


        // 이벤트 미션 처리.
        AddEventMission(eBattleModeType.Arena_Main, 1);
    }
    #endregion

    #region 이벤트 미션 처리.
    /// <summary>
    /// Maps PvP and arena modes to event mission counters. Modes not listed add nothing.
    /// </summary>
    private static void AddEventMission(eBattleModeType type, int val)
    {
        switch (type)
        {
            case eBattleModeType.Warrior_Hall_League_AttDef:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Pvp_Team_Attdef, val);
                break;
            case eBattleModeType.Warrior_Hall_League_Domin:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Pvp_Team_Domin, val);
                break;
            case eBattleModeType.Arena_DeathMatch:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Pvp_DeathMatch, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Pvp_DeathMatch, val);
                break;
            case eBattleModeType.Arena_TagMatch:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Pvp_TagMatch, val);
                break;
            case eBattleModeType.Warrior_Hall_FreeMatch_Main:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Pvp_Battle, val);
                break;
            case eBattleModeType.Arena_Main:
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Arena_Battle_1, val);
                SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Arena_Battle_1, val);
                break;
        }
    }
    #endregion 이벤트 미션 처리.
    #endregion //Pvp

    /// <summary>
    /// Adds addVal composed crests to the special-tab counter and flushes.
    /// </summary>
    public static void Check_Crest_Compose(int addVal)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Special_Crest_Compose, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList();
    }
    /// <summary>
    /// Currency deltas are signed: a negative gem value is spending and a negative gold value is
    /// spending, while positive gold is income. This method doesn't flush; the entries go out with
    /// the next SendUpdateList.
    /// </summary>
    public static void Check_UseMoney_Complete(int nUseGem, int nUseGold, int nUseStamina)
    {
        // The branches are exclusive. When gems were spent, gold changes in the same call aren't
        // counted toward quests, though the event mission call below still sees both.
        if (nUseGem < 0)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Total_Gem_Use, -nUseGem);
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Use_Accumulate_Gem, -nUseGem);
        }
        else if (nUseGold < 0)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Total_Gold_Use, -nUseGold);
        }
        else if (nUseGold > 0)
        {
            SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.Total_Get_Gold, nUseGold);
        }

        // The cash argument is 0 here, so only gem and gold missions can be raised from this path.
        AddEventMission(nUseGem, nUseGold, 0);
    }

    public static void Check_UseCash_Complete(int useCash)
    {
    }
    #region 재화구매 퀘스트
    /// <summary>
    /// Store purchases of gold or stamina count toward the matching daily clear type. Other
    /// categories map to non.
    /// </summary>
    public static void Check_BuyMoney_Complete(eStoreCategory type, int addVal, bool updateQuestUI=false)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)GetClearType(type), addVal);
        System.Action uiUpdateAction = null;
        // With updateQuestUI, the open quest popup is redrawn once the server answers, or right
        // away if nothing was pending.
        if (updateQuestUI)
            uiUpdateAction = UpdateQuestUI;

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList(uiUpdateAction);
    }

    /// <summary>
    /// Redraws an open quest popup after a flush. If no UI_Pop_QuestBase exists in the scene,
    /// nothing happens.
    /// </summary>
    private static void UpdateQuestUI()
    {
        // FindObjectOfType searches the loaded scene for an active instance, so a closed popup is
        // simply not found.
        var questUI = UnityEngine.Object.FindObjectOfType<UI_Pop_QuestBase>();
        if(null == questUI)
        {
            return;
        }
        questUI.UpdateUI();
        // The grid is rebuilt for the tab the popup is currently showing.
        questUI.UpdateGrid(questUI.ETabType);
    }

    /// <summary>
    /// Only the Gold and Stamina store categories have quest counters; every other category returns
    /// non.
    /// </summary>
    private static eQuestClearType GetClearType(eStoreCategory type)
    {
        switch (type)
        {
            case eStoreCategory.Gold:
                return eQuestClearType.Daily_Get_Gold;
            case eStoreCategory.Stamina:
                return eQuestClearType.Daily_Get_Stamina;
            default:
                return eQuestClearType.non;
        }
    }
    /// <summary>
    /// A normal-shop purchase adds addVal to normal_shop_Cnt and to clear type 522, then flushes,
    /// with an optional popup refresh.
    /// </summary>
    public static void Check_BuyNormalShop_Complete(int addVal, bool updateQuestUI = false)
    {
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal((int)eQuestClearType.normal_shop_Cnt, addVal);
        SingletonMono<CheckUpdateEvent>.Instance.Check_Complete_AddVal(522, addVal);
        System.Action uiUpdateAction = null;
        if (updateQuestUI)
            uiUpdateAction = UpdateQuestUI;

        SingletonMono<CheckUpdateEvent>.Instance.SendUpdateList(uiUpdateAction);
    }

    #endregion

    // 이벤트 미션 처리.
    private static void AddEventMission(int nUseGem, int nUseGold, int useCash)
    {
        // Event-mission side of currency changes. Each currency is handled on its own, and
        // positive versus negative values pick income or spending counters.
        if (useCash > 0)
        {
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Cash_Buy, useCash);
        }

        // A positive gem value counts as gems bought. A negative one is turned positive and counts
        // as gems used on both the lifetime and the daily counters.
        if (nUseGem > 0)
        {
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Gem_Buy, nUseGem);
        }
        else if (nUseGem < 0)
        {
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Use_Accumulate_Gem, -nUseGem);
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Daily_Use_Accumulate_Gem, -nUseGem);
        }

        // For example, nUseGold -500 adds 500 to Use_Accumulate_Gold, while +500 adds 500 to
        // Get_Gold. Zero changes neither.
        if (nUseGold < 0)
        {
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Use_Accumulate_Gold, -nUseGold);
        }
        else if (nUseGold > 0)
        {
            SingletonMono<EventController>.Instance.EventMissionAddClearData(eQuestClearType.Get_Gold, nUseGold);
        }
    }
}
