/*
 * Pairs an equipment-awaken table row with a stat block; both start null.
 */
namespace DataForm
{
	public class EquipAwaken
	{
		public Model.Equip_Awaken_Table _table;

		public UnitStat _baseStat;
	}
}
