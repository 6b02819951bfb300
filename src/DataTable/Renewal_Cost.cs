/*
 * Holds renewal cost rows in table order and maps a renewal count to its row, using the last row
 * for counts beyond the table.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class Renewal_Cost : IDataTable
	{
		private List<Model.Renewal_Cost> _data = new List<Model.Renewal_Cost>();

		public Renewal_Cost() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Renewal_Cost, Model.Renewal_CostList>();
			var table  = loader.Deserialize(eTableDataName.Renewal_Cost.ToString());

			table.ForEach(obj => {
				_data.Add(obj);
			});
		}
		/// <summary>
		/// Writes the binary table file from its source through the loader, separately from loading
		/// into memory.
		/// </summary>
		public void CSVToBinary()
		{
			var loader = new ZeroFormatterLoader<Model.Renewal_Cost, Model.Renewal_CostList>();
			loader.SaveZeroFormatterFile(eTableDataName.Renewal_Cost.ToString());
		}

		public Model.Renewal_Cost GetRenewalInfo(int count)
		{
			foreach (var obj in _data)
			{
				if (obj.Renewal_Idx == count)
					return obj;
			}
			// A count with no exact Renewal_Idx match uses the last row, so with rows 1 to 5 a
			// count of 9 gets row 5; an empty table throws here.
			return _data[_data.Count - 1];
		}
	}
}
