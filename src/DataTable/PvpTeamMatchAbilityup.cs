/*
 * Turns Pvp_TeamMatch_Abilityup rows into DataForm.PvpTeamMatchAbilityup forms that each hold a
 * level, an ability type and a UnitStat built from the row. GetData finds a form by level and type
 * together. Set loads only when the list is empty.
 */
using System.Collections.Generic;

using UnityEngine;
using DataTable;
using Model;

namespace DataTable {
	public class PvpTeamMatchAbilityup : IDataTable {

		private List<DataForm.PvpTeamMatchAbilityup> _data = new List<DataForm.PvpTeamMatchAbilityup>();
		public PvpTeamMatchAbilityup(){
		}
		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			if (_data.Count > 0)
				return;

			// Setup itself neither checks nor clears _data, so the empty check here and the clear
			// in Reset keep rows from being added twice.
			Setup ();
		}
		public void Setup()
		{
			ZeroFormatterLoader<Pvp_TeamMatch_Abilityup,Pvp_TeamMatch_AbilityupList> loader = new ZeroFormatterLoader<Pvp_TeamMatch_Abilityup,Pvp_TeamMatch_AbilityupList>();
			loader.Deserialize(eTableDataName.Pvp_TeamMatch_Abilityup.ToString());
			for (int i=0; i<loader._Tables.Count; i++) {
				var data = loader._Tables [i];
				DataForm.PvpTeamMatchAbilityup form = new DataForm.PvpTeamMatchAbilityup {
					_level			= data.Ability_Level,
					_abilityType	= (DataForm.PvpTeamMatchAbilityup.AbilityType)data.Ability_TypeIdx,
				};

				// The stats come from the whole row, not only from the level and type columns.
				form._stats = new DataForm.UnitStat (data);
				_data.Add (form);
			}
		}
		public DataForm.PvpTeamMatchAbilityup GetData(int level, DataForm.PvpTeamMatchAbilityup.AbilityType abilityType){
			// If several forms match, the first in load order wins.
			return _data.Find (obj => obj._level == level && obj._abilityType == abilityType);
		}
	}
}
