/*
 * Serializes rows that give each Skill_Level five integer skill fields, Atk_Skill, Def_Skill and
 * Skill_1 to Skill_3, along with a list wrapper. Nothing here sorts rows by Skill_Level or rejects
 * duplicates, and the list keeps whatever order was written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_TeamMatch_Skillup
	{
		[Index(0)]
		public virtual int Skill_Level { get; set; }
		[Index(1)]
		public virtual int Atk_Skill { get; set; }
		[Index(2)]
		public virtual int Def_Skill { get; set; }
		[Index(3)]
		public virtual int Skill_1 { get; set; }
		[Index(4)]
		public virtual int Skill_2 { get; set; }
		[Index(5)]
		public virtual int Skill_3 { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_TeamMatch_SkillupList
	{
		[Index(0)]
		public virtual List<Model.Pvp_TeamMatch_Skillup> DataList { get; set; }
	}
}
