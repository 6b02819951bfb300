/*
 * Holds story hero rows keyed by Story_Hero_Idx. Set has no early return, so calling it while rows
 * exist makes Dictionary.Add throw on the first repeated key. Reset clears the rows first, and
 * FindStory returns null for unknown indices.
 */
using System.Collections.Generic;
using Hero = Model.Story_Hero_Table;

namespace DataTable
{
	public class Story_Hero_Table : IDataTable
	{
		Dictionary<int, Hero> _data = new Dictionary<int, Hero>();

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Story_Hero_Table, Model.Story_Hero_TableList>();
			var dataList = loader.Deserialize(eTableDataName.Story_Hero_Table.ToString());

			dataList.ForEach((obj) =>
			{
				_data.Add(obj.Story_Hero_Idx, obj);
			});
		}

		public Hero FindStory(int idx)
		{
			if (_data.ContainsKey(idx))
				return _data[idx];

			return null;
		}
	}
}
