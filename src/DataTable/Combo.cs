/*
 * Loads hero combo rows into a list and answers lookups by combo index, by combo count, and for
 * the lowest and highest combo index.
 */
using Model;
using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
	public class Combo : IDataTable
	{
		private List<Model.Hero_Combo> _data = new List<Model.Hero_Combo>();

		public Combo()
		{
		}

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			// Returns early when rows are already loaded; Reset clears the list first so that Set
			// reloads.
			if (_data.Count > 0)
				return;

            var loader = new ZeroFormatterLoader<Model.Hero_Combo, Model.Hero_ComboList>();
            _data = loader.Deserialize(eTableDataName.Hero_Combo.ToString());
		}

		public Model.Hero_Combo GetData(int Combo_Idx)
		{
			// List.Find returns null when no combo has this index.
			return _data.Find(obj=>obj.Combo_Idx == Combo_Idx);
		}

        public bool ComboSameCheck(int comboCount)
        {
            for (int i = 0; i < _data.Count; ++i)
            {
                if (_data[i].Combo_Count == comboCount)
                    return true;
            }
            return false;
        }


		public Model.Hero_Combo GetLast()
		{
			int maxIdx = 0;
			// The search starts from 0, so an empty table ends up looking up index 0.
			for( int i = 0; i < _data.Count; ++i )
			{
                if (_data[i].Combo_Idx > maxIdx)
				{
                    maxIdx = _data[i].Combo_Idx;
				}
			}

			return GetData(maxIdx);
		}

		public Model.Hero_Combo GetFirst()
		{
			// Starts from a large sentinel value so that the first row always replaces it.
			int minIdx = 99999999;
			for( int i = 0; i < _data.Count; ++i )
			{
                if (_data[i].Combo_Idx < minIdx)
				{
                    minIdx = _data[i].Combo_Idx;
				}
			}

			return GetData(minIdx);
		}

		private bool IsInComboRule(Model.Hero_Combo combo, int curComboCnt)
		{
			// A combo's rule is met once the current count reaches its Combo_Count.
			return curComboCnt >= combo.Combo_Count;
		}

		public List<Model.Hero_Combo> GetDataList()
		{
			return _data;
		}
	}
}
