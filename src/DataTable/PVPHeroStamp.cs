/*
 * Loads the PVP_Hero_Stamp table once through ZeroFormatterLoader, keeps the rows in a list, and
 * returns either the whole list or the first row whose PVP_Hero_Stamp_Idx equals the index.
 */
using System.Collections.Generic;

using UnityEngine;
using DataTable;
using Model;

namespace DataTable
{
	public class PVPHeroStamp : IDataTable
	{
		private List<Model.PVP_Hero_Stamp> _data = new List<Model.PVP_Hero_Stamp>();

		public PVPHeroStamp(){	}

		public void Reset(){
			this._data.Clear();
			Set ();
		}


		public void Set()
		{
			// Any held rows skip the load, so Reset must clear first to force a reload.
			if (_data.Count > 0)
				return;
			
			var loader = new ZeroFormatterLoader<Model.PVP_Hero_Stamp,Model.PVP_Hero_StampList> ();
			_data = loader.Deserialize (eTableDataName.PVP_Hero_Stamp.ToString ());
		}

		public List<Model.PVP_Hero_Stamp> GetData(){
			return _data;
		}
		public Model.PVP_Hero_Stamp GetData(int index){
			return _data.Find (o => o.PVP_Hero_Stamp_Idx == index);
		}
	}
}
