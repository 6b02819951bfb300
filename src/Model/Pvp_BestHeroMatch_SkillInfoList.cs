/*
 * Serializes pairs of a CHR_Idx and a Skill_Idx with their list wrapper. Nothing here prevents
 * duplicates, so one CHR_Idx can appear with several Skill_Idx values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_BestHeroMatch_SkillInfo
	{
		[Index(0)]
		public virtual int CHR_Idx { get; set; }
		[Index(1)]
		public virtual int Skill_Idx { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_BestHeroMatch_SkillInfoList
	{
		[Index(0)]
		public virtual List<Model.Pvp_BestHeroMatch_SkillInfo> DataList { get; set; }
	}
}
