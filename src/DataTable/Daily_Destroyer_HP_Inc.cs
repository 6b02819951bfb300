/*
 * Loads destroyer HP increase rows once into a dictionary keyed by level and returns the HP
 * increase for a level.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Daily_Destroyer_HP_Inc : IDataTable
    {
        private Dictionary<int, Model.Daily_Destroyer_HP_Inc> _data = new Dictionary<int, Model.Daily_Destroyer_HP_Inc>();

        public Daily_Destroyer_HP_Inc() { }

        /// <summary>
        /// Reset Table Data.
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data.
        /// </summary>
        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }
            var zeroReader = new ZeroFormatterLoader<Model.Daily_Destroyer_HP_Inc, Model.Daily_Destroyer_HP_IncList>();
            List<Model.Daily_Destroyer_HP_Inc> tables = zeroReader.Deserialize(eTableDataName.Daily_Destroyer_HP_Inc.ToString());

            tables.ForEach(obj => {
                // Keyed by Destroy_Lv; Dictionary.Add throws if two rows share a level.
                _data.Add(obj.Destroy_Lv, obj);
            });
        }

        public int GetAddHp(int lv)
        {
            // An unknown level adds no HP and returns 0 instead of throwing.
            if (_data.ContainsKey(lv))
            {
                return _data[lv].Destroy_HP_Inc;
            }
            return 0;
        }
    }
}
