/*
 * Holds one jewel definition per row, with a list wrapper for the whole table. A row covers grade,
 * slot type, action type and value, synthesis count, cost and result index, and a purchase cost.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Jewel_Val is a float, while Jewel_Val_Calculating_Type_Idx is a separate int. How the value
	/// is calculated is therefore stored apart from the value itself. The synthesis columns, count,
	/// cost and result index, sit together at indexes 8 to 10.
	/// </summary>
	[ZeroFormattable]
	public class Jewel_Base_Table
	{
		// Jewel_Idx(int), Key
		[Index(0)]
		public virtual int Jewel_Idx { get; set; }

		// Item_Type_Idx(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Item_Type_Idx { get; set; }

		// Jewel_Icon(string)
		[Index(2)]
		public virtual string Jewel_Icon { get; set; }

		// Jewel_Grade(int), Range: 0 ~ 2147483647
		[Index(3)]
		public virtual int Jewel_Grade { get; set; }

		// Jewel_Slot_Type_Idx(int), Range: 0 ~ 2147483647
		[Index(4)]
		public virtual int Jewel_Slot_Type_Idx { get; set; }

		// Jewel_Action_Type_Idx(int), Range: 0 ~ 2147483647
		[Index(5)]
		public virtual int Jewel_Action_Type_Idx { get; set; }

		// Jewel_Val(float), Range: 1.175494E-38 ~ 3.402823E+38
		[Index(6)]
		public virtual float Jewel_Val { get; set; }

		// Jewel_Val_Calculating_Type_Idx(int), Range: 0 ~ 2147483647
		[Index(7)]
		public virtual int Jewel_Val_Calculating_Type_Idx { get; set; }

		// Need_Synthesis_Count(int), Range: 0 ~ 2147483647
		[Index(8)]
		public virtual int Need_Synthesis_Count { get; set; }

		// Synthesis_Cost(int), Range: 0 ~ 2147483647
		[Index(9)]
		public virtual int Synthesis_Cost { get; set; }

		// Result_Synthesis_Item_Idx(int), Range: 0 ~ 2147483647
		[Index(10)]
		public virtual int Result_Synthesis_Item_Idx { get; set; }

		// Jewel_Cost(int), Range: 0 ~ 2147483647
		[Index(11)]
		public virtual int Jewel_Cost { get; set; }

		/// <summary>
		/// Power_Value takes the last slot, 12, and has no range note. The base gear table also
		/// carries a float Power_Value, there at index 35.
		/// </summary>
		[Index(12)]
		public virtual float Power_Value { get; set; }

	}

	/// <summary>
	/// List wrapper at index 0 for all jewel rows.
	/// </summary>
	[ZeroFormattable]
	public class Jewel_Base_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Jewel_Base_Table> DataList { get; set; }
	}
}
