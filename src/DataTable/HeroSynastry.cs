/*
 * Maps an attacking hero and a target hero to a synastry value through two nested dictionaries
 * filled from the table. The lookup falls back to 100 when the table has no entry for the pair.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using UnityEngine;

    public class HeroSynastry : IDataTable
    {
        private Dictionary<eUnitName, Dictionary<eUnitName, float>> _dataDic =
            new Dictionary<eUnitName, Dictionary<eUnitName, float>>();

        public void Reset()
        {
            // Reset clears existing entries, so reloading picks up the current table values.
            _dataDic.Clear();
            Set();
        }

        /// <summary>
        /// Set has no loaded-check. Calling it again without Reset leaves existing pairs unchanged,
        /// because duplicate pairs are skipped below.
        /// </summary>
        public void Set()
        {
            ZeroFormatterLoader<Hero_Synastry, Hero_SynastryList> loader = new ZeroFormatterLoader<Hero_Synastry, Hero_SynastryList>();
            List<Hero_Synastry> tempList = loader.Deserialize(eTableDataName.Hero_Synastry.ToString());
            int count = tempList.Count;
            for (int i = 0; i < count; i++)
            {
                Hero_Synastry data = tempList[ i ];
                
                eUnitName attacker = (eUnitName)data.Attack_Hero_Idx;
                // An inner dictionary is created the first time an attacker appears.
                if (!_dataDic.ContainsKey(attacker))
                {
                    _dataDic.Add(attacker, new Dictionary<eUnitName, float>());
                }
                Dictionary<eUnitName, float> temp = _dataDic[attacker];
                eUnitName target = (eUnitName)data.Target_Hero_Idx;
                // Only the first row for an attacker and target pair counts, and later duplicates
                // are ignored. For example, rows (A, B, 120) then (A, B, 80) store 120.
                if (!temp.ContainsKey(target))
                {
                    temp.Add(target, data.Synastry_Value);
                }
            }
        }

        public float GetDataToUnitName(eUnitName attacker, eUnitName target)
        {
            if (_dataDic.ContainsKey(attacker) && _dataDic[attacker].ContainsKey(target))
            {
                return _dataDic[attacker][target];
            }
            // The fallback is 100 whether the attacker is missing entirely or only the target is
            // missing under that attacker.
            return 100;
        }
    }

}
