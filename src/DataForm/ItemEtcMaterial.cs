/*
 * Item header extended with star, level and value-count fields for miscellaneous material items.
 */
namespace DataForm
{
	public class ItemEtcMaterial : ItemHeader
	{
		public int Star_Idx { get; set; }

		public int Item_Level { get; set; }

		public int Item_Value_Cnt { get; set; }

		public int Item_Value_Cnt_Type_Idx { get; set; }
	}
}
