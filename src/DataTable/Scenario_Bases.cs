/*
 * Indexes scenario base rows by Idx for direct lookup.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Scenario_Bases : IDataTable
	{
		private Dictionary<int, Model.Scenario_Bases> _data = new Dictionary<int, Model.Scenario_Bases>();

		public Scenario_Bases() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Scenario_Bases, Model.Scenario_BasesList>();
			var table  = loader.Deserialize(eTableDataName.Scenario_Bases.ToString());

			table.ForEach(obj => {
				// A repeated Idx, or a second Set without Reset, makes Dictionary.Add throw.
				_data.Add(obj.Idx, obj);
			});
		}

		/// <summary>
		/// On a miss, TryGetValue leaves ret at its default, which is returned as is.
		/// </summary>
		public Model.Scenario_Bases GetData(int index)
		{
			_data.TryGetValue(index, out var ret);
			return ret;
		}
	}
}
