/*
 * Loads reset time rows and returns the stored time string for a given time type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
	public class Reset_Time_Table : IDataTable
	{
		private List<Model.Reset_Time_Table> _data = new List<Model.Reset_Time_Table>();

		public Reset_Time_Table() { }

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Reset_Time_Table, Model.Reset_Time_TableList>();
			// Assigns the deserialized list directly, replacing whatever was there.
			_data = loader.Deserialize(eTableDataName.Reset_Time_Table.ToString());
		}

		public string GetResetTime(eTimeType timeType)
		{
			// Uses the first row whose Reset_Time_Idx equals the enum value, and returns its
			// Value_Time as stored, without parsing.
			var temp = _data.Find(obj => obj.Reset_Time_Idx == (int)timeType);
			return temp.Value_Time;
		}

	}
}
