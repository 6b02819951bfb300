/*
 * Loads gear level-up stat rows into a dictionary keyed by Item_Idx and builds UnitStat values
 * from them on request. The list only stages rows during the load and is empty afterwards.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;

    public class ItemAccGearLevelUpStats : IDataTable
    {
        private List<Item_Gear_LevelUp_Stats> _data = new List<Item_Gear_LevelUp_Stats>();
        private Dictionary<int, Item_Gear_LevelUp_Stats> _dataDic = new Dictionary<int, Item_Gear_LevelUp_Stats>();

        public void Set()
        {
            // The guard checks the dictionary, because the list is always emptied at the end of
            // Set.
            if (_dataDic.Count > 0)
                return;

            ZeroFormatterLoader<Item_Gear_LevelUp_Stats, Item_Gear_LevelUp_StatsList> loader =
                new ZeroFormatterLoader<Item_Gear_LevelUp_Stats, Item_Gear_LevelUp_StatsList>();

            _data = loader.Deserialize(eTableDataName.Item_Gear_LevelUp_Stats.ToString());
            // A duplicate Item_Idx makes Add throw, which stops the load partway.
            _data.ForEach(o => _dataDic.Add(o.Item_Idx, o));
            _data.Clear();
        }

        public void Reset()
        {
            _data.Clear();
            _dataDic.Clear();
            Set();
        }

        public Item_Gear_LevelUp_Stats GetData(int itemindex)
        {
            Item_Gear_LevelUp_Stats output = null;
            // An unknown index returns null.
            _dataDic.TryGetValue(itemindex, out output);
            return output;
        }

        public DataForm.UnitStat GetUnitStat(int itemindex)
        {
            Item_Gear_LevelUp_Stats statData = GetData(itemindex);
            // GetData's result is passed straight to the constructor, and it is null for an
            // unknown index.
            return new DataForm.UnitStat(statData);
        }
    }
}
