/*
 * Quest data forms: a reward tier looked up from quest points, monster and reward slots, and the
 * quest row with values set from server data and by the client.
 */
using UnityEngine;

namespace DataForm
{
	public class QuestRewardLevel
	{
		public enum eReward_Level
		{
            bronze,
            silver,
			gold,
		}

		public enum eReward_Level_Interval
		{
            bronze_min = 0,
            bronze_max = 30,
			silver_min = 31,
			silver_max = 70,
			gold_min = 71,
			gold_max = 100,
		}

		/// <summary>
		/// Points 0 to 30 give bronze (0) and 31 to 70 give silver (1); anything else, including
		/// negatives and values above 100, gives gold (2). For example, 45 gives 1 and -5 gives 2.
		/// The bounds are written as literals that match eReward_Level_Interval, so both must
		/// change together.
		/// </summary>
		public static int GetQuestRewardLevel(int questPoint)
		{
			if (0 <= questPoint && 30 >= questPoint)
			{
			     return ( int)eReward_Level.bronze;
			}
				 
			if (31 <= questPoint && 70 >= questPoint)
			{
				return (int)eReward_Level.silver;
			}
				
			return (int)eReward_Level.gold;	
		}
	}


	public class QuestMonster
	{
		public int nMonsterIdx;
		public int nMonsterCnt;
	}

	public class Reward_Item
	{
		public const int ctiRewardItemMax = 3;
		public int Reward_Item_Type_Idx;
		public int Reward_Item_Idx;
		public int Reward_Item_Cnt;
	}

	public class Quest_Base
	{
        public int Quest_Idx;
		public int Quest_Tab_Idx;
		public int Quest_Type_Idx;
		public int Next_Quest_Idx;
		public int Quest_Point;
		public int Clear_Type_Idx;
        public int Quest_Series_Number;
        public int Clear_Value;
        public int Clear_Value_Max;
		public int Title_String_Idx;
		public int Contents_String_Idx;
		public int Battle_Mode_Type_Idx;
		public int Battle_Mode_Type_Value;
		public bool Quest_Use_Check;
		public int Open_Team_Level;
		
		//PacketModel.QuestData model에서 설정하는 값
		public int cur_value;
		public byte reward; // 보상수령여부 NONE :0 , REQ :1, END : 2

        //클라이언트에서 설정하는 값
        public bool IsUse;
        public bool IsNoti;

        public eQuestSort questSort;
        /// <summary>
        /// The array holds three null slots until rewards are assigned.
        /// </summary>
        public Reward_Item[] Reward_Item = new Reward_Item[DataForm.Reward_Item.ctiRewardItemMax];

		public bool IsUseQuest()
		{
			// A quest is usable only when it is enabled and the team level has reached
			// Open_Team_Level; level 9 with an opening level of 10 gives false.
			return Quest_Use_Check && (QueryData._HeroInfo._MemberInfo.level < Open_Team_Level ? false : true);
		}

	}
}
