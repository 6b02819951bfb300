/*
 * Holds the tag match rules as a map from Value_Name to integer. Values are read by string or
 * through eTagMatchRule names, absent keys read as 0, and GetValueCooltime is a shortcut for the
 * Tag_CoolTime rule.
 */
using System.Collections.Generic;


using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class PvpTagMatchRule : IDataTable
	{
		/// <summary>
		/// The explicit numbers are never used; GetValue looks rows up by member name, e.g.
		/// "Tag_CoolTime".
		/// </summary>
		public enum eTagMatchRule
		{
			Tag_CoolTime		= 0,

			Pvp_Hero_Level		= 17,
			Pvp_Hero_Grade 		= 18,
			Pvp_Hero_Star		= 19,
			Pvp_Hero_Equip		= 20,
			Pvp_Hero_ASkill		= 21,
			Pvp_Hero_PSkill		= 22,
			Use_Teammatch_Stats	= 23,

		}

		private Dictionary<string, int > _data = new Dictionary<string, int> ();

		public PvpTagMatchRule(){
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

			ZeroFormatterLoader<Pvp_TagMatch_Rule,Pvp_TagMatch_RuleList> loader = new ZeroFormatterLoader<Pvp_TagMatch_Rule,Pvp_TagMatch_RuleList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_TagMatch_Rule.ToString ());
			// A repeated Value_Name makes Add throw partway through the load.
			table_data.ForEach (obj => 	this._data.Add (obj.Value_Name, obj.Value));
		}


		public int GetValue(eTagMatchRule key){
			return GetValue (key.ToString ());
		}
		public int GetValue(string key ){
			// A missing key gives 0, so a missing Tag_CoolTime rule reads as a zero cooldown.
			if (!this._data.ContainsKey (key))
				return 0;

			return this._data [key];
		}

		public int GetValueCooltime(){
			return this.GetValue (eTagMatchRule.Tag_CoolTime);
		}
	}

} // namespace
