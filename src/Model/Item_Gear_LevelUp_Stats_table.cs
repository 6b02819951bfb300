/*
 * Defines the serialized row for per-item gear level-up stat values, plus a wrapper that carries
 * the whole table of such rows as one ZeroFormatter object. The row repeats the stat columns of
 * Item_Gear_Base_Table, but under its own index numbers, so the two binary layouts are
 * independent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Each [Index(n)] fixes a property's slot in the binary form. Here MaxHp sits at 1, while the
	/// base gear table puts it at 7, so copying indexes between these classes would misread data.
	/// The properties stay virtual, as ZeroFormatter requires.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_LevelUp_Stats
	{
		// Item_Idx(int)
		[Index(0)]
		public virtual int Item_Idx { get; set; }

		// MaxHp(int)
		[Index(1)]
		public virtual int MaxHp { get; set; }

		// MaxMp(int)
		[Index(2)]
		public virtual int MaxMp { get; set; }

		// P_Atk(float)
		[Index(3)]
		public virtual float P_Atk { get; set; }

		// P_Crit_Run_Rate(float)
		[Index(4)]
		public virtual float P_Crit_Run_Rate { get; set; }

		// P_Crit_Rate(float)
		[Index(5)]
		public virtual float P_Crit_Rate { get; set; }

		// M_Atk(float)
		[Index(6)]
		public virtual float M_Atk { get; set; }

		// M_Crit_Run_Rate(float)
		[Index(7)]
		public virtual float M_Crit_Run_Rate { get; set; }

		// M_Crit_Rate(float)
		[Index(8)]
		public virtual float M_Crit_Rate { get; set; }

		// P_Def(float)
		[Index(9)]
		public virtual float P_Def { get; set; }

		// M_Def(float)
		[Index(10)]
		public virtual float M_Def { get; set; }

		// P_Penetration(float)
		[Index(11)]
		public virtual float P_Penetration { get; set; }

		// M_Penetration(float)
		[Index(12)]
		public virtual float M_Penetration { get; set; }

		// P_Resist(float)
		[Index(13)]
		public virtual float P_Resist { get; set; }

		// M_Resist(float)
		[Index(14)]
		public virtual float M_Resist { get; set; }

		// HpRecovery(int)
		[Index(15)]
		public virtual int HpRecovery { get; set; }

		// MpRecovery(int)
		[Index(16)]
		public virtual int MpRecovery { get; set; }

		// AtkDelay(int)
		[Index(17)]
		public virtual int AtkDelay { get; set; }

		// MoveSpeed(int)
		[Index(18)]
		public virtual int MoveSpeed { get; set; }

		/// <summary>
		/// Power_LevelUp_Value is the last slot, 19. A new column should take 20 so that data
		/// written before it still reads.
		/// </summary>
		[Index(19)]
		public virtual float Power_LevelUp_Value { get; set; }

	}

	/// <summary>
	/// Serialized root for the whole level-up table: all rows travel as one List under index 0.
	/// </summary>
	[ZeroFormattable]
	public class Item_Gear_LevelUp_StatsList
	{
		// DataList
		[Index(0)]
		public virtual List<Item_Gear_LevelUp_Stats> DataList { get; set; }
	}
}
