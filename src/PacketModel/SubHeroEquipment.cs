/*
 * SubHeroEquipment copies an equipment packet's fields onto itself; SetBase leaves its added
 * ItemHeader slot untouched.
 */
namespace PacketModel
{
	public class SubHeroEquipment : HeroEquipment
	{
		public DataForm.ItemHeader _itemHeader;

		public void SetBase(HeroEquipment equip)
		{
			this.hero_no = equip.hero_no;
			this.item_index = equip.item_index;
			this.item_parts_index = equip.item_parts_index;
			this.reinforce_level = equip.reinforce_level;
			this.smelt_step = equip.smelt_step;
		}
	}
}
