/*
 * One emblem row with three index and text pairs: color with color code, emblem with resource, and
 * background with resource.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Emblem
	{
		[Index(0)] public virtual int Color_Idx { get; set; }// Int
		[Index(1)] public virtual string Color_Code { get; set; }// String
		[Index(2)] public virtual int Emblem_Idx { get; set; }// Int
		[Index(3)] public virtual string Emblem_Resouce { get; set; }// String
		[Index(4)] public virtual int Bg_Idx { get; set; }// Int
		[Index(5)] public virtual string Bg_Resouce { get; set; }// String
	}
}
