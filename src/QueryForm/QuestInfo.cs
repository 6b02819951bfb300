/*
 * Tracks quest progress and quest-point state from server responses and mirrors it into the
 * Quest_Base table rows. Each loader passes its string to Parser.SetupData first and then reads
 * quest lists, points and items from the parser. Per-quest progress is kept in _Questlist, keyed
 * by quest index, and copied into the matching table row's cur_value and reward. UpdateQuest_Value
 * then recomputes visibility, sort level and notification for each tab in enumeration order,
 * because each quest's visibility depends on the quest before it. QuestList is the full initial
 * load; the other loaders apply partial updates.
 */
using System;
using System.Collections.Generic;
using PacketModel;
using Model;
using DataForm;
using DataTable;

namespace QueryForm
{
    public class QuestInfo
    {
		/// <summary>
		/// Set only by QuestList, once the first full load completes.
		/// </summary>
		private bool _initComplete = false;
		public  bool _InitComplete
        {
            get { return _initComplete; }
        }

        /// <summary>
        /// Replaced whole from each response that carries point info; quest types absent from it
        /// read as 0 points.
        /// </summary>
        private List<QuestPointInfo> _questPointList = new List<QuestPointInfo>();

		public  int GetCurrentQuestPoint(eQuestType questType)
        {
            QuestPointInfo info = _questPointList.Find((obj) => obj.quest_type_idx == (int)questType);
            if(info == null)
            {
                return 0;
            }

            return info.cur_point;
        }

		/// <summary>
		/// Treats the Max_Quest_Point of the last reward row for the type as the cap, so that row
		/// list must not be empty.
		/// </summary>
		public float GetMaxQuestPoint(eQuestType questType)
        {
            List<Model.Quest_Point_Reward> pointRewards = GameData.GetTable<DataTable.Quest_Point_Reward>().GetData(questType);
            return pointRewards[pointRewards.Count - 1].Max_Quest_Point;
        }


		public int GetLastQuestPoint(eQuestType questType)
		{
            QuestPointInfo info = _questPointList.Find((obj) => obj.quest_type_idx == (int)questType);
            if (info == null)
            {
                return 0;
            }

            return info.last_reward_point;
		}

        /// <summary>
        /// Returns the order of the tier last claimed, matched by exact point value. Example: with
        /// tiers at 100, 200 and 300 points and a last_reward_point of 200, it returns the 200
        /// row's order. Zero means no info or no tier claimed yet. Otherwise last_reward_point must
        /// equal some row's Max_Quest_Point.
        /// </summary>
        public int GetOrder(eQuestType questType)
        {
            List<Model.Quest_Point_Reward> pointRewards = GameData.GetTable<DataTable.Quest_Point_Reward>().GetData(questType);
            QuestPointInfo info = _questPointList.Find((obj) => obj.quest_type_idx == (int)questType);
            if (info == null)
            {
                return 0;
            }

            if(info.last_reward_point == 0)
            {
                return 0;
            }

            Model.Quest_Point_Reward data = pointRewards.Find((obj) => obj.Max_Quest_Point == info.last_reward_point);

            return data.Max_Quest_Point_Order;
        }

        public  Dictionary<int, QuestList> Questlist
        {
            get { return _Questlist; }
        }

        /// <summary>
        /// Keyed by quest_idx. Each value is either the latest QuestList row sent by the server or
        /// a completed row built by InitQuestList.
        /// </summary>
        private Dictionary<int, QuestList> _Questlist = new Dictionary<int, QuestList>();

        /// <summary>
        /// Points must be stored and the list built before _initComplete is raised, so anything
        /// reading _InitComplete sees both.
        /// </summary>
        public void QuestList(string data)
        {
            Parser.SetupData(data);

            UpdateQuestPointInfo();

            InitQuestList();

            _initComplete = true;
        }

		public void QuestUpdate(string data)
		{
            Parser.SetupData(data);

			// Applies only the quests in this response; tabs that none of them belong to are not
			// recomputed.
			UpdateQuestList();
		}

        public void QuestReward(string data)
        {
            Parser.SetupData(data);

            // All four updates read this one response, so no other loader may reset the parser
            // between them.
            UpdateQuestList();
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
            UpdateQuestPointInfo();

            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);   
        }

		public void QuestPointReward(string data)
		{
			Parser.SetupData(data);

			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			UpdateQuestPointInfo();

			QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void QuestDailyInfoInit(string data)
		{
			Parser.SetupData(data);
			UpdateQuestList();
		}

        public void QuestClear(string data)
        {
            Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo(null, 0);

            // Empties the list returned by Parser.GetQuestList and the local map, then calls Reset
            // on the table before every tab is recomputed from it.
            Parser.GetQuestList().Clear();
            _Questlist.Clear();
            DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();
            _QuestBase.Reset();

			for (int i = (int)eQuestTabType.Notice; i < (int)eQuestTabType.Max; i++)
			{
				UpdateQuest_Value((eQuestTabType)i);
			}
        }

		/// <summary>
		/// Builds _Questlist from scratch in two passes. First, quests in the complete list are
		/// built as finished and rewarded; then in-progress quests from the quest list are added as
		/// sent.
		/// </summary>
		private void InitQuestList()
		{
            DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();
			_Questlist.Clear();

			Parser.GetQuestCompleteList().ForEach(delegate (QuestCompleteList obj)
			{
                DataForm.Quest_Base data = _QuestBase.FindQuestbyId(obj.quest_idx);

                QuestList info = new QuestList(); ;
                info.quest_idx	= obj.quest_idx;
                // A completed quest with no table row gets progress 0 but is still marked
                // rewarded. Example: a Clear_Value_Max of 10 gives cur_value 10 and reward 1.
                info.cur_value	= data != null ? data.Clear_Value_Max : 0;
                info.reward		= 1;

                _Questlist.Add(obj.quest_idx, info);

                if (data != null)
                {
                    data.cur_value = info.cur_value;
                    data.reward = info.reward;
                }
			}
			);

			Parser.GetQuestList().ForEach(delegate (QuestList obj)
			{
				// Dictionary.Add throws on a repeated key, so a quest may not appear in both lists
				// or twice in one list.
				_Questlist.Add(obj.quest_idx, obj);

                DataForm.Quest_Base data = _QuestBase.FindQuestbyId(obj.quest_idx);
                if (data != null)
				{
                    data.cur_value = obj.cur_value;
                    data.reward = obj.reward;
				}
            }
            );


			// Every tab is recomputed, because the whole map was rebuilt.
			for (int i = (int)eQuestTabType.Notice; i < (int)eQuestTabType.Max; i++)
			{
				UpdateQuest_Value((eQuestTabType)i);
			}
		}

		public void UpdateQuestList()
		{
            DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();
            DataForm.Quest_Base questBase = null;
            // Holds one flag per tab, indexed by Quest_Tab_Idx, which must be below
            // eQuestTabType.Max.
            bool[] updateList = new bool[(int)eQuestTabType.Max];

            List<QuestList> questList = Parser.GetQuestList();

            // A response without a quest list changes nothing.
            if (questList == null)
            {
                return;
            }

            questList.ForEach(delegate (QuestList obj)
            {
                QuestList info;
                bool _result = _Questlist.TryGetValue(obj.quest_idx, out info);
                if (_result)
                {
                    // An existing entry is replaced by the new row, not merged with it.
                    _Questlist[obj.quest_idx] = obj;
                }
                else
                {
                    _Questlist.Add(obj.quest_idx, obj);
                }

                questBase = _QuestBase.FindQuestbyId(obj.quest_idx);
                if (questBase != null)
                {
                    questBase.cur_value = obj.cur_value;
                    questBase.reward = obj.reward;

                    updateList[questBase.Quest_Tab_Idx] = true;
                }
            }
            );
            

            for (int i = (int)eQuestTabType.Notice; i < (int)eQuestTabType.Max; i++)
			{
                if (!updateList[i])
                    continue;

				UpdateQuest_Value((eQuestTabType)i);
			}
		}

		void UpdateQuestPointInfo()
		{
			_questPointList = Parser.GetQuestPointInfo();
		}

		/// <summary>
		/// Walks one tab's quests in the dictionary's enumeration order and passes each quest the
		/// one before it; the first quest gets null as its predecessor.
		/// </summary>
		void UpdateQuest_Value(eQuestTabType questTabType)
		{
			DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();

			Dictionary<int, DataForm.Quest_Base> dic = _QuestBase.FindQuestListbyType((int)questTabType);
			if (dic != null)
			{
				System.Collections.IDictionaryEnumerator data = dic.GetEnumerator();
				DataForm.Quest_Base prevQuest = null;

				while (data.MoveNext())
				{
					DataForm.Quest_Base quest = (DataForm.Quest_Base)data.Value;


                    quest.IsUse = false;
                    quest.IsUse = IsUseQuest(dic, quest, prevQuest);

                    // IsUse is assigned before these two calls because both of them read it.
                    quest.questSort = GetSortLevel(quest);
                    quest.IsNoti    = IsNoti(quest);

					prevQuest = quest;
				}
			}
		}

		/// <summary>
		/// Flags a quest that is shown, unclaimed and at or past its target. Example:
		/// Clear_Value_Max 10 with cur_value 12 and reward 0 raises a notification.
		/// </summary>
		private bool IsNoti(DataForm.Quest_Base questBase)
        {
            if (questBase.IsUse == true && questBase.reward == 0 && questBase.Clear_Value_Max <= questBase.cur_value)
            {
                return true;
            }

            return false;
		}

        /// <summary>
        /// Decides visibility along chains of quests linked by Next_Quest_Idx within one tab. A
        /// usable quest with Quest_Type_Idx 1 is always shown, and a rewarded quest stays shown
        /// only at the end of its chain. An unrewarded quest is shown when it comes first in the
        /// tab; otherwise its predecessor and next quest decide, as below.
        /// </summary>
        private bool IsUseQuest(Dictionary<int,DataForm.Quest_Base> dicQuestBase,DataForm.Quest_Base questBase,DataForm.Quest_Base oldQuestbase)
		{
            if (questBase.IsUseQuest() == false)
            {
                return false;
            }

            DataForm.Quest_Base next;
            bool _result = dicQuestBase.TryGetValue(questBase.Next_Quest_Idx, out next);

            if (questBase.Quest_Type_Idx == 1)
            {
                return true;
            }

            if (questBase.reward == 1)
            {
                // When Next_Quest_Idx is nonzero but missing from this tab, next is null and the
                // quest stays shown.
                if (questBase.Next_Quest_Idx == 0 || !_result || !next.IsUseQuest())
                {
                    return true;
                }

                return false;
            }

            if(oldQuestbase == null)
            {
                return true;
            }

            // With a usable next quest, this one is shown if the predecessor is type 1 or ended a
            // chain, or if the predecessor was claimed and the next quest has no progress.
            // Example: if A is rewarded and is followed by B, whose next quest C is at cur_value
            // 0, then B is shown.
            if (_result && next.IsUseQuest() == true  )
            {
                if (oldQuestbase.Quest_Type_Idx == 1 || oldQuestbase.Next_Quest_Idx == 0)
                    return true;

                if (next.cur_value == 0 && oldQuestbase.reward == 1)
                {
                    return true;
                }
            }
            else if (oldQuestbase.reward == 1)
            {
                // Without a usable next quest, this one is shown when the predecessor was claimed.
                return true;
            }

			return false;
		}

		eQuestSort GetSortLevel(DataForm.Quest_Base questBase)
        {
            // Example: cur_value 3 of 10 gives completeN_playY, 0 gives completeN_playN, and 10 or
            // more gives a complete value chosen by the reward flag. Hidden quests get non
            // whatever their progress.
            bool curStateCompleted = questBase.cur_value >= questBase.Clear_Value_Max;

			if (questBase.IsUse == false)
			{
				return eQuestSort.non;
			}

            if (curStateCompleted)
            {
                if(questBase.reward == 0)
                {
                    return eQuestSort.completeY_rewardN;
                }
                else
                {
                    return eQuestSort.completeY_rewardY;
                }

               	
            }
            else if (questBase.cur_value != 0)
			{
				return eQuestSort.completeN_playY;
			}
			else
			{
				return eQuestSort.completeN_playN;
			}
		}

		/// <summary>
		/// Counts the quests in the tab that are shown and have a nonzero reward flag; a tab with
		/// no table entries gives 0.
		/// </summary>
		public int GetQuestRewardCount(eQuestTabType type)
		{
			int count = 0;

			DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();
			Dictionary<int, DataForm.Quest_Base> dic = _QuestBase.FindQuestListbyType((int)type);

			if (dic == null)
			{
				return count;
			}
			System.Collections.IDictionaryEnumerator data = dic.GetEnumerator();


			while (data.MoveNext())
			{
                DataForm.Quest_Base quest = (DataForm.Quest_Base)data.Value;

				if (quest.IsUse == false)
					continue;

				if (quest.reward == 0)
					continue;

                count++;

			}

			return count;
		}

		/// <summary>
		/// Sums GetQuestRewardCount over every tab from Notice up to Max, skipping Achievement.
		/// </summary>
		public int GetQuestRewardCount()
		{
			int count = 0;

			for (int i = (int)eQuestTabType.Notice; i < (int)eQuestTabType.Max; i++)
			{
                if (i == (int)eQuestTabType.Achievement)
                    continue;
				
				count += GetQuestRewardCount((eQuestTabType)i);
			}

			return count;
		}

		/// <summary>
		/// Counts shown quests over the same tabs, also skipping Achievement.
		/// </summary>
		public int GetAllQuestCount()
		{
			int count = 0;
			
			for (int i = (int)eQuestTabType.Notice; i < (int)eQuestTabType.Max; i++)
			{
				if (i == (int)eQuestTabType.Achievement)
					continue;

				DataTable.Quest_Base _QuestBase = GameData.GetTable<DataTable.Quest_Base>();
				Dictionary<int, DataForm.Quest_Base> dic = _QuestBase.FindQuestListbyType(i);

				if(dic == null)
				{
					continue;
				}

				System.Collections.IDictionaryEnumerator data = dic.GetEnumerator();
					
				
				while (data.MoveNext())
				{
				    DataForm.Quest_Base quest = (DataForm.Quest_Base)data.Value;

                    if(quest.IsUse == false)
						continue;
					
					count++;

				}
			}

			return count;
		}

		/// <summary>
		/// Reads points through QueryData._QuestInfo rather than through this instance. The
		/// comparison is strict, so 100 points against a 100 cap is not over.
		/// </summary>
		private bool IsCurrentPointMax(eQuestType questType)
		{
			return QueryData._QuestInfo.GetCurrentQuestPoint(questType) > QueryData._QuestInfo.GetMaxQuestPoint(questType);
		}

		private bool IsNextPointMax(eQuestType questType, int getPoint)
		{
			// Example: 90 points plus 20 gained is 110, which is over a 100 cap.
			return QueryData._QuestInfo.GetCurrentQuestPoint(questType) + getPoint > QueryData._QuestInfo.GetMaxQuestPoint(questType);
		}

        /// <summary>
        /// Only Series quests are checked. When points are already over the cap or would exceed it,
        /// a confirm popup is shown, actOk runs only if the player accepts, and false is returned
        /// at once. Otherwise actOk runs immediately and true is returned, so the return value
        /// tells whether actOk has already run.
        /// </summary>
        public  bool QuestPointCheck(eQuestType questType, int getPoint, System.Action actOk)
        {
	        if (questType == eQuestType.Series && IsCurrentPointMax(questType))
	        {
	            BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Quest_Full_Point"), DataString.GetUIString("stage_star_reaward_ok_button"),
	                DataString.GetUIString("stage_star_reaward_cancel_button"), (result) =>
	                {
	                    if (result)
	                        actOk();
	                });
	            return false;
	        }
	        else if (questType == eQuestType.Series && IsNextPointMax(questType, getPoint))
	        {
	            BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Quest_Point_Over"), DataString.GetUIString("stage_star_reaward_ok_button"),
	                DataString.GetUIString("stage_star_reaward_cancel_button"), (result) =>
	                {
	                    if (result)
	                        actOk();
	                });
	            return false;
	        }

			actOk();
			return true;
        }



	}
}
