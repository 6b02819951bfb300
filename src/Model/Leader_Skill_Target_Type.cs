/*
 * Pairs a target type key with a condition type and a condition value, with a list wrapper for the
 * table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Condition_Type and Condition_Value are both documented as 0 to int max, so negative values
	/// fall outside the stated range.
	/// </summary>
	[ZeroFormattable]
	public class Leader_Skill_Target_Type
	{
		// Target_Type_Idx(int), Key
		[Index(0)]
		public virtual int Target_Type_Idx { get; set; }

		// Condition_Type(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Condition_Type { get; set; }

		// Condition_Value(int), Range: 0 ~ 2147483647
		[Index(2)]
		public virtual int Condition_Value { get; set; }

	}

	/// <summary>
	/// The whole target-type table sits at index 0.
	/// </summary>
	[ZeroFormattable]
	public class Leader_Skill_Target_TypeList
	{
		// DataList
		[Index(0)]
		public virtual List<Leader_Skill_Target_Type> DataList { get; set; }
	}
}
