/*
 * Loads element damage rows once into a two-level lookup from attacking element to defending
 * element to damage percent. GetRate turns that percent into a multiplier.
 */
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class Element_Formula : IDataTable
    {
        /// <summary>
        /// Attacking element to (defending element to Damage_Percent as a whole number).
        /// </summary>
        private Dictionary<eUnitElement, Dictionary<eUnitElement, int>> _data = new Dictionary<eUnitElement, Dictionary<eUnitElement, int>>();
        public Element_Formula() { }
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

            var zeroReader = new ZeroFormatterLoader<Model.Element_Formula, Model.Element_FormulaList>();
            List<Model.Element_Formula> tables = zeroReader.Deserialize(eTableDataName.Element_Formula.ToString());

            foreach (var data in tables)
            {
                eUnitElement attacker = (eUnitElement)data.Attacker_Element;
                eUnitElement attacked = (eUnitElement)data.Attacked_Element;
                int rate = data.Damage_Percent;

                Dictionary<eUnitElement, int> elements = null;
                // The first row for an attacking element creates its inner dictionary.
                if (_data.TryGetValue(attacker, out elements) == false)
                {
                    elements = new Dictionary<eUnitElement, int>();
                    _data.Add(attacker, elements);
                }

                // A repeated element pair keeps the first row's rate; later duplicates are
                // ignored.
                if (!elements.ContainsKey(attacked))
                {
                    elements.Add(attacked, rate);
                }
            }
        }

        public float GetRate(eUnitElement attacker, eUnitElement defender)
        {
            if (_data.ContainsKey(attacker))
            {
                var elements = _data[attacker];
                if (elements.ContainsKey(defender))
                {
                    // Percent becomes a multiplier: 150 gives 1.5 and 50 gives 0.5.
                    return elements[defender] * 0.01f;
                }
            }
            // Any pair missing from the table gets 1.0, which leaves damage unchanged.
            return 1.0f;
        }
    }
}
