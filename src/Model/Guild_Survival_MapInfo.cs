/*
 * One survival map row, serialized by ZeroFormatter, giving map and stage indexes, bundle and
 * resource names for map and background, music and play time.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Survival_MapInfo
	{
		[Index(0)] public virtual int Guild_Map_Index { get; set; }// Int
		[Index(1)] public virtual int Stage_Type_Idx { get; set; }// Int
		[Index(2)] public virtual string Guild_Map_Bundle_Name { get; set; }// String
		[Index(3)] public virtual string Guild_Map_Resource { get; set; }// String
		[Index(4)] public virtual string Guild_BG_Resource { get; set; }// String
		[Index(5)] public virtual string Guild_Bg_Bundle_Name { get; set; }// String
		[Index(6)] public virtual int Guild_Map_BGM { get; set; }// Int
		[Index(7)] public virtual int Play_Time { get; set; }// Int
	}
}
