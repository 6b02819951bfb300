/*
 * Holds rule settings as pairs of a Value_Name and an integer Value in a serialized list. The same
 * two-field shape recurs in the DeathMatch, TagMatch and TeamMatch rule lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_BestHeroMatch_Rule
	{
		[Index(0)]
		public virtual string Value_Name { get; set; }
		[Index(1)]
		public virtual int Value { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_BestHeroMatch_RuleList
	{
		[Index(0)]
		public virtual List<Model.Pvp_BestHeroMatch_Rule> DataList { get; set; }
	}
}
