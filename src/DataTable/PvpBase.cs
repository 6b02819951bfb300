/*
 * Loads the Pvp_Base rows once and finds the first row by mode index (Pvp_Mod_Idx) or by type
 * index (Pvp_Type_Idx).
 */
using System.Collections.Generic;
using DataTable;
using Model;

namespace DataTable
{
	public class PvpBase : IDataTable
	{
		
		List<Model.Pvp_Base> _data = new List<Model.Pvp_Base>();
		public PvpBase(){}

		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Pvp_Base,Model.Pvp_BaseList> ();
			_data = loader.Deserialize (eTableDataName.Pvp_Base.ToString ());
		}

		public Model.Pvp_Base GetData( int modIdx )
		{
			return _data.Find (obj => obj.Pvp_Mod_Idx == modIdx);
		}

		public Model.Pvp_Base GetDataToType( int typeIdx )
		{
			// When several rows share a type index, only the first in table order is returned.
			return _data.Find (obj => obj.Pvp_Type_Idx == typeIdx);
		}
	}
}
