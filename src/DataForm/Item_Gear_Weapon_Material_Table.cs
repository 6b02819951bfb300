/*
 * Item header type for weapon gear materials that adds no members of its own.
 */
namespace DataForm
{
	public class Item_Gear_Weapon_Material_Table : ItemHeader
	{
	}
}
