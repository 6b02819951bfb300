/*
 * Holds monster AI rows, with a list wrapper for the table. Each row combines a target string, a
 * random-area block, an attack-condition block, and action indices: normalattack, askill01 to
 * askill03, and retreat.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// No column is marked Key; num and idx are both plain ints. Comparisons are stored as strings
	/// (ran_compare, att_compare, att_compare2) next to int thresholds, so their meaning is decided
	/// wherever the rows are read. The ran_cent and ran_range values are floats split into x and y
	/// columns at indexes 3 to 6.
	/// </summary>
	[ZeroFormattable]
	public class Monster_Ai_Table
	{
		// num(int)
		[Index(0)]
		public virtual int num { get; set; }

		// idx(int)
		[Index(1)]
		public virtual int idx { get; set; }

		// target(string)
		[Index(2)]
		public virtual string target { get; set; }

		// ran_cent_x(float)
		[Index(3)]
		public virtual float ran_cent_x { get; set; }

		// ran_cent_y(float)
		[Index(4)]
		public virtual float ran_cent_y { get; set; }

		// ran_range_x(float)
		[Index(5)]
		public virtual float ran_range_x { get; set; }

		// ran_range_y(float)
		[Index(6)]
		public virtual float ran_range_y { get; set; }

		// ran_compare(string)
		[Index(7)]
		public virtual string ran_compare { get; set; }

		// ran_value(int)
		[Index(8)]
		public virtual int ran_value { get; set; }

		// att_attribute(string)
		[Index(9)]
		public virtual string att_attribute { get; set; }

		// att_condition(string)
		[Index(10)]
		public virtual string att_condition { get; set; }

		// att_compare(string)
		[Index(11)]
		public virtual string att_compare { get; set; }

		// att_value(int)
		[Index(12)]
		public virtual int att_value { get; set; }

		// att_compare2(string)
		[Index(13)]
		public virtual string att_compare2 { get; set; }

		// att_targetcnt(int)
		[Index(14)]
		public virtual int att_targetcnt { get; set; }

		// normalattack(int)
		[Index(15)]
		public virtual int normalattack { get; set; }

		// askill01(int)
		[Index(16)]
		public virtual int askill01 { get; set; }

		// askill02(int)
		[Index(17)]
		public virtual int askill02 { get; set; }

		// askill03(int)
		[Index(18)]
		public virtual int askill03 { get; set; }

		// retreat(int)
		[Index(19)]
		public virtual int retreat { get; set; }
	}

	/// <summary>
	/// The whole AI table sits under index 0.
	/// </summary>
	[ZeroFormattable]
	public class Monster_Ai_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Monster_Ai_Table> DataList { get; set; }
	}
}
