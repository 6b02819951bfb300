/*
 * Row for one slot of a box item. It gives the box and slot order, the item type, index and count
 * the slot yields, and a minimum and maximum per value. It also holds a change-item type, index,
 * name and count, and a chat notice value.
 */
namespace DataForm
{
	public class Item_Box_Table
	{
		public int Idx { get; set; }

		public int Box_Item_Idx { get; set; }

		public int Box_Type_Idx { get; set; }

		public string Box_Type { get; set; }

		public int Slot_Order { get; set; }

		public int Item_Type_Idx { get; set; }

		public int Item_Idx { get; set; }

		public int Item_Cnt { get; set; }

		public int Per_Min { get; set; }

		public int Per_Max { get; set; }

		public int Change_Item_Type { get; set; }

		public string Change_Item_Type_Name { get; set; }

		public int Change_Item_Idx { get; set; }

		public string Change_Item_Name { get; set; }

		public int Change_Item_Count { get; set; }

		public int Chating_Noti { get; set; }
	}
}
