/*
 * One diary row pairing an integer index with a text string.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Diary
	{
		[Index(0)] public virtual int Guild_Diary_Idx { get; set; }// Int
		[Index(1)] public virtual string Guild_Diary_String { get; set; }// String
	}
}
