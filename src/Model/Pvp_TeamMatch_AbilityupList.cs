/*
 * Serializes rows of integer stat fields, each row identified by an Ability_Level and an
 * Ability_TypeIdx followed by seventeen stat values at Index 2 through 18, with a list wrapper for
 * them. Monster_Base_Stats stores several of the same stat names as float, but every stat here is
 * an int, so fractional values cannot be carried and are lost if a float is converted into these
 * fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_TeamMatch_Abilityup
	{
		[Index(0)]
		public virtual int Ability_Level { get; set; }
		[Index(1)]
		public virtual int Ability_TypeIdx { get; set; }
		[Index(2)]
		public virtual int P_Atk { get; set; }
		/// <summary>
		/// The field names overlap those on Monster_Base_Stats, but the Index numbers differ, for
		/// example P_Atk is 2 here and 9 there, so the two types' byte layouts are not
		/// interchangeable.
		/// </summary>
		[Index(3)]
		public virtual int P_Crit_Run_Rate { get; set; }
		[Index(4)]
		public virtual int M_Atk { get; set; }
		[Index(5)]
		public virtual int M_Crit_Run_Rate { get; set; }
		[Index(6)]
		public virtual int P_Def { get; set; }
		[Index(7)]
		public virtual int M_Def { get; set; }
		[Index(8)]
		public virtual int MaxHp { get; set; }
		[Index(9)]
		public virtual int MaxMp { get; set; }
		[Index(10)]
		public virtual int P_Penetration { get; set; }
		[Index(11)]
		public virtual int M_Penetration { get; set; }
		[Index(12)]
		public virtual int P_Crit_Rate { get; set; }
		[Index(13)]
		public virtual int M_Crit_Rate { get; set; }
		[Index(14)]
		public virtual int P_Resist { get; set; }
		[Index(15)]
		public virtual int M_Resist { get; set; }
		[Index(16)]
		public virtual int HpRecovery { get; set; }
		[Index(17)]
		public virtual int MpRecovery { get; set; }
		[Index(18)]
		public virtual int MoveSpeed { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_TeamMatch_AbilityupList
	{
		[Index(0)]
		public virtual List<Model.Pvp_TeamMatch_Abilityup> DataList { get; set; }
	}
}
