/*
 * SubHeroWeaponSkinList copies a weapon skin packet's four fields; SetBase leaves its added client
 * fields unset.
 */
using System.Collections.Generic;

namespace PacketModel
{
	public class SubHeroWeaponSkinList : HeroWeaponSkinList
	{
		public void SetBase(HeroWeaponSkinList obj)
		{
			this.hero_no = obj.hero_no;
			this.skin_idx = obj.skin_idx;
			this.skin_level = obj.skin_level;
			this.skin_use = obj.skin_use;
		}

		public Model.Weapon_Skin_Table _tableInfo;

		public List<HeroWeaponGemList> _jewelList;

		public bool _isSelect;
	}
}
