/*
 * Holds one weapon skin table row together with a separate skin name string.
 */
namespace DataForm
{
	public class Weapon_Skin_Table
	{
		public Model.Weapon_Skin_Table _table;

		public string SkinName;
	}
}
