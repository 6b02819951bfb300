/*
 * Holds the weapon skin upgrade cost rows, which Set loads once from serialized data, and returns
 * the row for a given grade level.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Weapon_Skin_Upgrade_Cost : IDataTable
    {
        List<Model.Weapon_Skin_Upgrade_Cost> _data = new List<Model.Weapon_Skin_Upgrade_Cost>();


        public Weapon_Skin_Upgrade_Cost() { }
        public void Reset() 
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Weapon_Skin_Upgrade_Cost, Model.Weapon_Skin_Upgrade_CostList> loader = new ZeroFormatterLoader<Model.Weapon_Skin_Upgrade_Cost, Model.Weapon_Skin_Upgrade_CostList>();
            // Replaces the list with the deserialized one. Reset clears the list first so that
            // this line runs again.
            _data = loader.Deserialize(eTableDataName.Weapon_Skin_Upgrade_Cost.ToString());
        }

        public Model.Weapon_Skin_Upgrade_Cost GetCurrentLevelUpInfo(int curLevel)
        {
            // A linear scan that returns the first row whose Weapon_Grade_Cost_Idx equals
            // curLevel, or null when none does.
            foreach (Model.Weapon_Skin_Upgrade_Cost table in _data)
            {
                if (table.Weapon_Grade_Cost_Idx == curLevel)
                    return table;
            }

            return null;
        }
    }
}
