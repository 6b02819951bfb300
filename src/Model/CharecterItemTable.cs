using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// One row of the gear base table, keyed by Item_Idx. ZeroFormatter reads and writes each
	/// property by its Index number, not by its name or its order in the file. Renumbering, reusing
	/// or removing an index breaks every table already serialized. A new column needs the next
	/// unused index, 36 here.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_Base_Table
	{
		// Item_Idx(int), Key
		[Index(0)]
		public virtual int Item_Idx { get; set; }

		// Hero_Idx(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Hero_Idx { get; set; }

		// Item_Type_Idx(int), Range: 0 ~ 2147483647
		[Index(2)]
		public virtual int Item_Type_Idx { get; set; }

		// Item_Parts_Idx(int), Range: 0 ~ 2147483647
		[Index(3)]
		public virtual int Item_Parts_Idx { get; set; }

		// Item_Grade_Idx(int), Range: 0 ~ 2147483647
		[Index(4)]
		public virtual int Item_Grade_Idx { get; set; }

		// Item_Icon_Name(string)
		[Index(5)]
		public virtual string Item_Icon_Name { get; set; }

		// Next_Item_Idx(int), Range: 0 ~ 2147483647
		[Index(6)]
		public virtual int Next_Item_Idx { get; set; }

		// MaxHp(int), Range: 0 ~ 2147483647
		[Index(7)]
		public virtual int MaxHp { get; set; }

		// MaxMp(int), Range: 0 ~ 2147483647
		[Index(8)]
		public virtual int MaxMp { get; set; }

		// P_Atk(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(9)]
		public virtual float P_Atk { get; set; }

		// P_Crit_Run_Rate(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(10)]
		public virtual float P_Crit_Run_Rate { get; set; }

		// P_Crit_Rate(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(11)]
		public virtual float P_Crit_Rate { get; set; }

		// M_Atk(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(12)]
		public virtual float M_Atk { get; set; }

		// M_Crit_Run_Rate(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(13)]
		public virtual float M_Crit_Run_Rate { get; set; }

		// M_Crit_Rate(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(14)]
		public virtual float M_Crit_Rate { get; set; }

		// P_Def(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(15)]
		public virtual float P_Def { get; set; }

		// M_Def(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(16)]
		public virtual float M_Def { get; set; }

		// P_Penetration(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(17)]
		public virtual float P_Penetration { get; set; }

		// M_Penetration(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(18)]
		public virtual float M_Penetration { get; set; }

		// P_Resist(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(19)]
		public virtual float P_Resist { get; set; }

		// M_Resist(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(20)]
		public virtual float M_Resist { get; set; }

		// HpRecovery(int), Range: 0 ~ 2147483647
		[Index(21)]
		public virtual int HpRecovery { get; set; }

		// MpRecovery(int), Range: 0 ~ 2147483647
		[Index(22)]
		public virtual int MpRecovery { get; set; }

		// AtkDelay(int), Range: 0 ~ 2147483647
		[Index(23)]
		public virtual int AtkDelay { get; set; }

		// MoveSpeed(int), Range: 0 ~ 2147483647
		[Index(24)]
		public virtual int MoveSpeed { get; set; }

		// MaterialMix_Gold(int), Range: 0 ~ 2147483647
		[Index(25)]
		public virtual int MaterialMix_Gold { get; set; }

		// Material_Idx_1(int), Range: 0 ~ 2147483647
		[Index(26)]
		public virtual int Material_Idx_1 { get; set; }

		// Material_Cnt_1(int), Range: 0 ~ 2147483647
		[Index(27)]
		public virtual int Material_Cnt_1 { get; set; }

		// Material_Idx_2(int), Range: 0 ~ 2147483647
		[Index(28)]
		public virtual int Material_Idx_2 { get; set; }

		// Material_Cnt_2(int), Range: 0 ~ 2147483647
		[Index(29)]
		public virtual int Material_Cnt_2 { get; set; }

		// Material_Idx_3(int), Range: 0 ~ 2147483647
		[Index(30)]
		public virtual int Material_Idx_3 { get; set; }

		// Material_Cnt_3(int), Range: 0 ~ 2147483647
		[Index(31)]
		public virtual int Material_Cnt_3 { get; set; }

		// Material_Idx_4(int), Range: 0 ~ 2147483647
		[Index(32)]
		public virtual int Material_Idx_4 { get; set; }

		// Material_Cnt_4(int), Range: 0 ~ 2147483647
		[Index(33)]
		public virtual int Material_Cnt_4 { get; set; }

		// Buy_Cash(int), Range: 0 ~ 2147483647
		[Index(34)]
		public virtual int Buy_Cash { get; set; }

		/// <summary>
		/// Power_Value is the only column here without a range comment, and it carries no key or
		/// range note. The float range quoted on the other stats starts at the smallest normal
		/// float, yet no code here stops a row from holding zero or a negative value.
		/// </summary>
		[Index(35)]
		public virtual float Power_Value { get; set; }


	}

	/// <summary>
	/// Wrapper that lets a whole table serialize as one object. DataList is a single ZeroFormatter
	/// list at index 0, and a null list stays null after a round trip. Nothing here checks that
	/// Item_Idx is unique within the list.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_Base_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Item_Gear_Base_Table> DataList { get; set; }
	}
}
