/*
 * Declares a serialized row that holds Pvp_Category_Idx, Pvp_Type_Idx and Pvp_Mod_Idx with a
 * Pvp_Type string, and its list wrapper. Pvp_MapInfo rows carry fields with the same Pvp_Type_Idx
 * and Pvp_Mod_Idx names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_Base
	{
		[Index(0)]
		public virtual int Pvp_Category_Idx { get; set; }
		[Index(1)]
		public virtual int Pvp_Type_Idx { get; set; }
		[Index(2)]
		public virtual string Pvp_Type { get; set; }
		[Index(3)]
		public virtual int Pvp_Mod_Idx { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_BaseList
	{
		[Index(0)]
		public virtual List<Model.Pvp_Base> DataList { get; set; }
	}
}
