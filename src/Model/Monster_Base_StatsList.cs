/*
 * Defines one monster's base stat record and a wrapper holding a list of them, both marked for
 * ZeroFormatter binary serialization. ZeroFormatter maps each property to the slot given by its
 * Index attribute, so the byte layout is fixed by those numbers, not by declaration order or
 * property names. The properties are virtual because ZeroFormatter builds derived proxy types that
 * read values lazily from the serialized buffer. No logic runs here; the list wrapper serializes
 * as one unit, and each element is one Monster_Base_Stats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Monster_Base_Stats
	{
		/// <summary>
		/// Indexes run from 0 through 49 with no gaps. A new field must take the next number, 50,
		/// because renumbering or reusing an index makes bytes that were already serialized decode
		/// into the wrong properties.
		/// </summary>
		[Index(0)]
		public virtual int Monster_Idx { get; set; }
		[Index(1)]
		public virtual int Monster_Phase_Hp { get; set; }
		[Index(2)]
		public virtual int Monster_Phase_Idx { get; set; }
		[Index(3)]
		public virtual float Monster_Type_Idx { get; set; }
		[Index(4)]
		public virtual float Element { get; set; }
		/// <summary>
		/// A new instance starts with this string null, as it does Element_Name, resource,
		/// icon_resource and Monster_Bundle_Name, and ZeroFormatter can carry null, so readers must
		/// expect null in any of these.
		/// </summary>
		[Index(5)]
		public virtual string Element_Name { get; set; }
		[Index(6)]
		public virtual float Monster_Role_Idx { get; set; }
		[Index(7)]
		public virtual float Monster_Weight { get; set; }
		[Index(8)]
		public virtual int Monster_Hp { get; set; }
		[Index(9)]
		public virtual float P_Atk { get; set; }
		[Index(10)]
		public virtual float P_Crit_Run_Rate { get; set; }
		[Index(11)]
		public virtual float P_Crit_Rate_Rate { get; set; }
		[Index(12)]
		public virtual float M_Atk { get; set; }
		[Index(13)]
		public virtual float M_Crit_Run_Rate { get; set; }
		[Index(14)]
		public virtual float M_Crit_Rate_Rate { get; set; }
		[Index(15)]
		public virtual float P_Def { get; set; }
		[Index(16)]
		public virtual float M_Def { get; set; }
		[Index(17)]
		public virtual float P_Penetration { get; set; }
		[Index(18)]
		public virtual float M_Penetration { get; set; }
		[Index(19)]
		public virtual float P_Resist { get; set; }
		[Index(20)]
		public virtual float M_Resist { get; set; }
		[Index(21)]
		public virtual float MaxHp_Up { get; set; }
		[Index(22)]
		public virtual float P_Atk_Up { get; set; }
		[Index(23)]
		public virtual float P_Crit_Run_Rate_Up { get; set; }
		[Index(24)]
		public virtual float P_Crit_Rate_Rate_Up { get; set; }
		[Index(25)]
		public virtual float M_Atk_Up { get; set; }
		[Index(26)]
		public virtual float M_Crit_Run_Rate_Up { get; set; }
		[Index(27)]
		public virtual float M_Crit_Rate_Rate_Up { get; set; }
		[Index(28)]
		public virtual float P_Def_Up { get; set; }
		[Index(29)]
		public virtual float M_Def_Up { get; set; }
		[Index(30)]
		public virtual float P_Penetration_Up { get; set; }
		[Index(31)]
		public virtual float M_Penetration_Up { get; set; }
		[Index(32)]
		public virtual float P_Resist_Up { get; set; }
		[Index(33)]
		public virtual float M_Resist_Up { get; set; }
		[Index(34)]
		public virtual float AtkSpeed { get; set; }
		/// <summary>
		/// AtkDelay_Min and AtkDelay_Max are stored independently, and nothing here checks that the
		/// minimum does not exceed the maximum.
		/// </summary>
		[Index(35)]
		public virtual float AtkDelay_Min { get; set; }
		[Index(36)]
		public virtual float AtkDelay_Max { get; set; }
		[Index(37)]
		public virtual float MoveSpeed { get; set; }
		[Index(38)]
		public virtual float MoveSpeed_Rate { get; set; }
		[Index(39)]
		public virtual string resource { get; set; }
		[Index(40)]
		public virtual string icon_resource { get; set; }
		[Index(41)]
		public virtual int Retreat_Time { get; set; }
		[Index(42)]
		public virtual int Shot_Disregard_Per { get; set; }
		[Index(43)]
		public virtual int Monster_Def_Level { get; set; }
		[Index(44)]
		public virtual int Debuff_Disregard_Per { get; set; }
		[Index(45)]
		public virtual int Buff_Disregard_Per { get; set; }
		[Index(46)]
		public virtual string Monster_Bundle_Name { get; set; }
		[Index(47)]
		public virtual int Aggro { get; set; }
		[Index(48)]
		public virtual int Phase_Skin { get; set; }
		[Index(49)]
		public virtual int Monster_Resource_Flip { get; set; }
	}
	
	[ZeroFormattable]
	public class Monster_Base_StatsList
	{
		/// <summary>
		/// DataList has no initializer, so an instance created with new holds null until DataList
		/// is assigned. After deserialization it holds the elements in the order they were written.
		/// </summary>
		[Index(0)]
		public virtual List<Model.Monster_Base_Stats> DataList { get; set; }
	}
}
