/*
 * Defines one serialized map entry with bundle and resource names for the map and its background,
 * a thumbnail, a Map_BGM number, and name and description strings, plus its list wrapper.
 * Pvp_Type_Idx and Pvp_Mod_Idx have the same names as fields on Pvp_Base. String slots that are
 * never set serialize as null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Pvp_MapInfo
	{
		[Index(0)]
		public virtual int Map_Index { get; set; }
		[Index(1)]
		public virtual string Map_Bundle_Name { get; set; }
		[Index(2)]
		public virtual string Map_Resource { get; set; }
		[Index(3)]
		public virtual string BG_Resource { get; set; }
		[Index(4)]
		public virtual string Bg_Bundle_Name { get; set; }
		[Index(5)]
		public virtual string Map_Thumbnail { get; set; }
		[Index(6)]
		public virtual int Map_BGM { get; set; }
		[Index(7)]
		public virtual int Pvp_Type_Idx { get; set; }
		[Index(8)]
		public virtual int Pvp_Mod_Idx { get; set; }
		[Index(9)]
		public virtual string Map_Name_String { get; set; }
		[Index(10)]
		public virtual string Map_Info_desc { get; set; }
	}
	
	[ZeroFormattable]
	public class Pvp_MapInfoList
	{
		[Index(0)]
		public virtual List<Model.Pvp_MapInfo> DataList { get; set; }
	}
}
