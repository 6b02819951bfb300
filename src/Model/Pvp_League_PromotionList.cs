/*
 * Serializes rows that carry a Tier_IDX, an Invite_Possible_Min and Invite_Possible_Max pair and
 * two strings, plus a list wrapper for them. Both bounds are stored as written, with no check that
 * the minimum is not above the maximum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_League_Promotion
	{
		[Index(0)]
		public virtual int Tier_IDX { get; set; }
		[Index(1)]
		public virtual int Invite_Possible_Min { get; set; }
		[Index(2)]
		public virtual int Invite_Possible_Max { get; set; }
		[Index(3)]
		public virtual string Icon_Resource_Name { get; set; }
		[Index(4)]
		public virtual string League_Tier_String { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_League_PromotionList
	{
		[Index(0)]
		public virtual List<Model.Pvp_League_Promotion> DataList { get; set; }
	}
}
