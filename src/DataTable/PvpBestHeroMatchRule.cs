/*
 * Holds the best-hero match rules as a map from Value_Name to integer. Values are read by string
 * or through eMatchRule, whose member names serve as the keys, and any unknown key reads as 0.
 */
using System.Collections.Generic;


using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class PvpBestHeroMatchRule : IDataTable
	{
		/// <summary>
		/// Member names must match Value_Name entries exactly because GetValue uses ToString; their
		/// numeric values are never read here.
		/// </summary>
		public enum eMatchRule
		{
			Max_Round,
			Need_WinRound,
			Select_RangeRank,
			Select_MemberCount,
			Refresh_NeedGem,
			Rematch_CoolTime,
			Battle_Check_Time,
			Battle_Play_Time,
			CoolTime_Reset_Gem,
			Refresh_Free_Count,
			max
		}

		private Dictionary<string, int > _data = new Dictionary<string, int> ();

		public PvpBestHeroMatchRule(){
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
			
			var loader = new ZeroFormatterLoader<Model.Pvp_BestHeroMatch_Rule, Model.Pvp_BestHeroMatch_RuleList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_BestHeroMatch_Rule.ToString ());
			// Add throws if two rows share a Value_Name.
			table_data.ForEach (obj => _data.Add (obj.Value_Name, obj.Value));
		}

		public int GetValue(eMatchRule key){
			return GetValue (key.ToString ());
		}
		public int GetValue(string key ){
			if (!this._data.ContainsKey (key))
				return 0;
			return this._data [key];
		}
	}

} // namespace
