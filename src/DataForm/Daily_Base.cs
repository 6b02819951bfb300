/*
 * Plain record for one daily stage: its mode, opening team level, clear limits, and play and
 * cool-down times. It also holds schedule strings, up to three map names, star thresholds, three
 * clear conditions and background and bundle resource names. Clone returns a new instance built by
 * assigning the fields one by one.
 */
using System;

namespace DataForm
{
	public class Daily_Base : ICloneable
	{
		public int Daily_Idx;

		public int Battle_Mode_Type_Idx;

		public int Battle_Mode_Group_Idx;

		public string Battle_Mode_Type;

		public string Daily_Tower_Difficulty;

		public int Daily_Open_TeamLv;

		public int Daily_Max_Clear;

		public int Daily_Max_Clear_Event;

		public int Daily_Play_Time;

		public int Daily_CoolTime;

		public int Recommend_BattlePoint;

		public int Daily_Time_Idx;

		/// <summary>
		/// Schedule values are kept as raw strings; nothing in this class parses them, so their
		/// format is decided by the code that reads them.
		/// </summary>
		public string Daily_Start_Time;

		public string Daily_End_Time;

		public string Daily_Start_Duration_Time;

		public string Daily_End_Duration_Time;

		public string Daily_Map01;

		public string Daily_Map02;

		public string Daily_Map03;

		public int Stage_Type_Idx;

		public string Stage_Type;

		public int Play_Result_Star3;

		public int Play_Result_Star2;

		public int Stage_Bgm_Idx;

		public string Daily_Title_String_KeyValue;

		public string Daily_Difficulty_String_KeyValue;

		public string Title_Image;

		public string Reward_Title_String;

		/// <summary>
		/// Clear conditions are grouped by suffix 1 to 3, each with a type string, an index and a
		/// star value.
		/// </summary>
		public string Clear_Type1;

		public int Clear_Type_Idx1;

		public int Clear_Type_StarVal1;

		public string Clear_Type2;

		public int Clear_Type_Idx2;

		public int Clear_Type_StarVal2;

		public string Clear_Type3;

		public int Clear_Type_Idx3;

		public int Clear_Type_StarVal3;

		public string MapBundleName;

		public string BGResource;

		public string BGBundleName;

		/// <summary>
		/// Returns object, so callers must cast back to Daily_Base; every field is an int or an
		/// immutable string, so the copy shares no state with the source.
		/// </summary>
		public object Clone()
		{
			Daily_Base daily_Base = new Daily_Base();
			daily_Base.Daily_Idx = Daily_Idx;
			daily_Base.Battle_Mode_Type_Idx = Battle_Mode_Type_Idx;
			daily_Base.Battle_Mode_Type = Battle_Mode_Type;
			daily_Base.Daily_Tower_Difficulty = Daily_Tower_Difficulty;
			daily_Base.Daily_Open_TeamLv = Daily_Open_TeamLv;
			daily_Base.Daily_Max_Clear = Daily_Max_Clear;
			daily_Base.Daily_Max_Clear_Event = Daily_Max_Clear_Event;
			daily_Base.Daily_Play_Time = Daily_Play_Time;
			daily_Base.Daily_CoolTime = Daily_CoolTime;
			daily_Base.Recommend_BattlePoint = Recommend_BattlePoint;
			daily_Base.Daily_Time_Idx = Daily_Time_Idx;
			daily_Base.Daily_Start_Time = Daily_Start_Time;
			daily_Base.Daily_End_Time = Daily_End_Time;
			daily_Base.Daily_Start_Duration_Time = Daily_Start_Duration_Time;
			daily_Base.Daily_End_Duration_Time = Daily_End_Duration_Time;
			daily_Base.Daily_Map01 = Daily_Map01;
			daily_Base.Daily_Map02 = Daily_Map02;
			daily_Base.Daily_Map03 = Daily_Map03;
			daily_Base.Stage_Type_Idx = Stage_Type_Idx;
			daily_Base.Stage_Type = Stage_Type;
			daily_Base.Play_Result_Star3 = Play_Result_Star3;
			daily_Base.Play_Result_Star2 = Play_Result_Star2;
			daily_Base.Stage_Bgm_Idx = Stage_Bgm_Idx;
			daily_Base.Daily_Title_String_KeyValue = Daily_Title_String_KeyValue;
			daily_Base.Daily_Difficulty_String_KeyValue = Daily_Difficulty_String_KeyValue;
			daily_Base.Title_Image = Title_Image;
			daily_Base.Reward_Title_String = Reward_Title_String;
			daily_Base.Clear_Type_Idx1 = Clear_Type_Idx1;
			daily_Base.Clear_Type1 = Clear_Type1;
			daily_Base.Clear_Type_StarVal1 = Clear_Type_StarVal1;
			daily_Base.Clear_Type_Idx2 = Clear_Type_Idx2;
			daily_Base.Clear_Type2 = Clear_Type2;
			daily_Base.Clear_Type_StarVal2 = Clear_Type_StarVal2;
			daily_Base.Clear_Type_Idx3 = Clear_Type_Idx3;
			daily_Base.Clear_Type3 = Clear_Type3;
			daily_Base.Clear_Type_StarVal3 = Clear_Type_StarVal3;
			daily_Base.MapBundleName = MapBundleName;
			daily_Base.BGResource = BGResource;
			daily_Base.BGBundleName = BGBundleName;
			return daily_Base;
		}
	}
}
