/*
 * Keeps pairs of a Value_Name and an integer Value in a serialized list, matching the layout of
 * the DeathMatch, TagMatch and BestHeroMatch rule types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_TeamMatch_Rule
	{
		[Index(0)]
		public virtual string Value_Name { get; set; }
		[Index(1)]
		public virtual int Value { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_TeamMatch_RuleList
	{
		[Index(0)]
		public virtual List<Model.Pvp_TeamMatch_Rule> DataList { get; set; }
	}
}
