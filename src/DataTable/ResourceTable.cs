/*
 * Indexes resource rows by ResourceName and returns the row for a name, or null when the name is
 * not listed.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class ResourceTable : IDataTable
	{
		private Dictionary<string, Model.Resource_Table> _table = new Dictionary<string, Model.Resource_Table>();
		public ResourceTable() { }

		public void Reset()
		{
			_table.Clear();
			Set();
		}

		/// <summary>
		/// Resource names must be unique, because Dictionary.Add throws on a repeat and also when
		/// Set runs twice without Reset.
		/// </summary>
		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Resource_Table, Model.Resource_TableList>();
			var table  = loader.Deserialize(eTableDataName.Resource_Table.ToString());

			table.ForEach(obj => {
				_table.Add(obj.ResourceName, obj);
			});
		}

		public Model.Resource_Table GetData(string resourceName)
		{
			if(_table.TryGetValue(resourceName, out var _value))
			{
				return _value;
			}
			return null;
		}
	}
}
