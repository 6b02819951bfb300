/*
 * Serializes quest rows and a list wrapper for them. Each row holds Quest_Idx, tab, type and
 * series numbers, a Next_Quest_Idx, clear conditions, title and contents string indexes, a battle
 * mode pair, three reward slots and two more integer fields, Quest_Use_Check and Open_Team_Level.
 * ZeroFormatter lays out the 24 integers at Index 0 through 23.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Quest_Base
	{
		[Index(0)]
		public virtual int Quest_Idx { get; set; }
		[Index(1)]
		public virtual int Quest_Tab_Idx { get; set; }
		[Index(2)]
		public virtual int Quest_Type_Idx { get; set; }
		[Index(3)]
		public virtual int Quest_Series_Number { get; set; }
		/// <summary>
		/// Next_Quest_Idx is stored as a plain integer with no validation, like every index field
		/// on this row.
		/// </summary>
		[Index(4)]
		public virtual int Next_Quest_Idx { get; set; }
		[Index(5)]
		public virtual int Quest_Point { get; set; }
		[Index(6)]
		public virtual int Clear_Type_Idx { get; set; }
		/// <summary>
		/// Clear_Value and Clear_Value_Max are stored independently, so nothing here keeps the
		/// first at or below the second.
		/// </summary>
		[Index(7)]
		public virtual int Clear_Value { get; set; }
		[Index(8)]
		public virtual int Clear_Value_Max { get; set; }
		[Index(9)]
		public virtual int Title_String_Idx { get; set; }
		[Index(10)]
		public virtual int Contents_String_Idx { get; set; }
		[Index(11)]
		public virtual int Battle_Mode_Type_Idx { get; set; }
		[Index(12)]
		public virtual int Battle_Mode_Type_Value { get; set; }
		/// <summary>
		/// The three reward slots repeat the same type, item and count triple at Index 13 to 15, 16
		/// to 18 and 19 to 21. A fourth slot would need new indexes from 24 upward, because
		/// inserting it in the middle would shift existing slots and misread stored data.
		/// </summary>
		[Index(13)]
		public virtual int Reward_Item_Type_Idx_1 { get; set; }
		[Index(14)]
		public virtual int Reward_Item_Idx_1 { get; set; }
		[Index(15)]
		public virtual int Reward_Item_Cnt_1 { get; set; }
		[Index(16)]
		public virtual int Reward_Item_Type_Idx_2 { get; set; }
		[Index(17)]
		public virtual int Reward_Item_Idx_2 { get; set; }
		[Index(18)]
		public virtual int Reward_Item_Cnt_2 { get; set; }
		[Index(19)]
		public virtual int Reward_Item_Type_Idx_3 { get; set; }
		[Index(20)]
		public virtual int Reward_Item_Idx_3 { get; set; }
		[Index(21)]
		public virtual int Reward_Item_Cnt_3 { get; set; }
		[Index(22)]
		public virtual int Quest_Use_Check { get; set; }
		[Index(23)]
		public virtual int Open_Team_Level { get; set; }
	}
	
	[ZeroFormattable]
	public class Quest_BaseList
	{
		[Index(0)]
		public virtual List<Model.Quest_Base> DataList { get; set; }
	}
}
