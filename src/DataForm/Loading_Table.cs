/*
 * Plain data row describing a loading-screen entry; it holds no logic.
 */
namespace DataForm
{
	public class Loading_Table
	{
		public int Loding_Idx;
		public eLoadingType Output_Val;
		public string Output_Type;
		public int String_Index_Min;
		public int String_Index_Max;
		public int Hero_Idx;
		public string Loding_Image_Resource;
	}
}
