/*
 * Gear item header carrying the hero, main stat, part, upgrade link and power value.
 */
namespace DataForm
{
	public class ItemGear : ItemHeader
	{
		public UnitStat baseStatus;

		public eUnitName Hero_Idx { get; set; }

		public eMainStat Hero_StatsType_Idx { get; set; }

		public eItem_Parts_Idx Item_Parts_Idx { get; set; }

		public int Next_Item_Idx { get; set; }

		public float Power_Value { get; set; }

		public ItemGear GetNextItem()
		{
			// Looks up the next item by Next_Item_Idx through the accessory gear base table, so
			// the result depends on what that table returns for the index.
			return GameData.GetTable<DataTable.ItemAccGearBase>().GetNextItem(Next_Item_Idx);
		}
	}
}
