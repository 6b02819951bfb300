/*
 * One guild boss battle row, serialized by ZeroFormatter, tying a battle and stage to map and
 * background resources, music, timing, day fields and boss settings.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Table
	{
		[Index(0)] public virtual int Guild_Boss_Battle_Idx { get; set; }// Int
		[Index(1)] public virtual int Stage_Idx { get; set; }// Int
		/// <summary>
		/// Map and background each take a bundle name and a resource name as plain strings.
		/// </summary>
		[Index(2)] public virtual string Map_Bundle_Name { get; set; }// String
		[Index(3)] public virtual string Stage_Map_Resource { get; set; }// String
		[Index(4)] public virtual string BG_Resource { get; set; }// String
		[Index(5)] public virtual string Bg_Bundle_Name { get; set; }// String
		[Index(6)] public virtual int Stage_Bgm_Idx { get; set; }// Int
		[Index(7)] public virtual int Stage_Time { get; set; }// Int
		[Index(8)] public virtual int Day_Idx { get; set; }// Int
		[Index(9)] public virtual int Day_Order { get; set; }// Int
		/// <summary>
		/// Boss fields follow: an index, a type, an icon resource string, a difficulty and two
		/// levels.
		/// </summary>
		[Index(10)] public virtual int Guild_Boss_Idx { get; set; }// Int
		[Index(11)] public virtual int Boss_Type { get; set; }// Int
		[Index(12)] public virtual string Boss_icon_resource { get; set; }// String
		[Index(13)] public virtual int Guild_Boss_Difficulty { get; set; }// Int
		[Index(14)] public virtual int Guild_Boss_Lv { get; set; }// Int
		[Index(15)] public virtual int Guild_Boss_Monster_Lv { get; set; }// Int
	}
}
