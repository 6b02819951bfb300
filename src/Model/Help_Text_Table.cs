/*
 * One help text row linking a tab, a title string index, a battle mode and a body string index,
 * plus a use check value, serialized by ZeroFormatter.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Help_Text_Table
	{
		[Index(0)] public virtual int Idx { get; set; }// Int
		[Index(1)] public virtual int HelpTap_Idx { get; set; }// Int
		[Index(2)] public virtual int String_Content_Title_Idx { get; set; }// Int
		[Index(3)] public virtual int Battle_Mode_Type_Idx { get; set; }// Int
		[Index(4)] public virtual int String_Idx { get; set; }// Int
		[Index(5)] public virtual int Use_Check { get; set; }// Int
	}
}
