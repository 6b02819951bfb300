/*
 * Holds the death match rules as a map from Value_Name to integer. Values are read by string or
 * through eDeathMatchRule, and any name not in the table reads as 0.
 */
using System.Collections.Generic;


using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class PvpDeathMatchRule : IDataTable
	{
		/// <summary>
		/// Lookups use the member names, not the explicit 30 to 37 values, so renaming a member
		/// changes which row is read but renumbering does not.
		/// </summary>
		public enum eDeathMatchRule
		{
			Pvp_Hero_Level				= 30,
			Pvp_Hero_Grade 				= 31,
			Pvp_Hero_Star				= 32,
			Pvp_Hero_Equip				= 33,
			Pvp_Hero_ASkill				= 34,
			Pvp_Hero_PSkill				= 35,
			Invalid_EarlyTime			= 36,
			Use_Teammatch_Stats			= 37,
		}

		private Dictionary<string, int > _data = new Dictionary<string, int> ();

		public PvpDeathMatchRule(){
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

			var loader = new ZeroFormatterLoader<Model.Pvp_DeathMatch_Rule, Model.Pvp_DeathMatch_RuleList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_DeathMatch_Rule.ToString ());
			// Add throws when a Value_Name repeats.
			table_data.ForEach (obj => _data.Add (obj.Value_Name, obj.Value));
		}

		public int GetValue(eDeathMatchRule key){
			return GetValue (key.ToString ());
		}
		public int GetValue(string key ){
			if (!this._data.ContainsKey (key))
				return 0;
			return this._data [key];
		}
	}

} // namespace
