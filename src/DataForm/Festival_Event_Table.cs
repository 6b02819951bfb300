/*
 * Serializable record for one festival quest, holding its clear condition, progress, status and up
 * to four rewards. isNoti decides whether the quest should be flagged.
 */
using System;

namespace DataForm
{
	[Serializable]
	public class Festival_Event_Table
	{
		public int Event_Idx;

		public int Event_Value;

		public int Festival_Event_Idx;

		public int Quest_Day_Category;

		public int Quest_Tab_Catagory;

		public eQuestClearType Clear_Type_Idx;

		public int Clear_Value;

		public int Clear_Value_Max;

		public eBattleModeType Battle_Mode_Type_Idx;

		public int cur_value;

		public eQuestSort _sort;

		/// <summary>
		/// Four reward slots are allocated here, but each element stays null until it is filled.
		/// </summary>
		public Reward_Item[] Reward_Item = new Reward_Item[4];

		public Action _OnClose;

		/// <summary>
		/// Returns false when no festival info is loaded. Otherwise it returns true only for a
		/// quest that is complete but unclaimed and whose day category has been reached; with
		/// day_count 3, category 2 qualifies but category 4 does not.
		/// </summary>
		public bool isNoti()
		{
			if (QueryData._EventInfo._EventFestivalInfo == null)
			{
				return false;
			}
			bool dayReached = Quest_Day_Category <= QueryData._EventInfo._EventFestivalInfo.day_count;
			return _sort == eQuestSort.completeY_rewardN && dayReached;
		}
	}
}
