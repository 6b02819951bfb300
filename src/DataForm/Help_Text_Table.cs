/*
 * Plain record that places a help string, by index, into a tab, a battle mode and a box number.
 */
namespace DataForm
{
	public class Help_Text_Table
	{
		public int Idx;

		public int HelpTap_Idx;

		public string HelpTap_Type;

		public int Battle_Mode_Type_Idx;

		public string Battle_Mode_Type;

		public int Box_Num;

		public int String_Idx;
	}
}
