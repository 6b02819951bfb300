/*
 * Pairs a gear item used as a material with the count of it that is required.
 */
namespace DataForm
{
	public class ItemGearAccMaterialData
	{
		public ItemGear materialData;

		public int Material_Cnt { get; set; }
	}
}
