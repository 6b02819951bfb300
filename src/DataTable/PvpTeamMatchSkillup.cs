/*
 * Loads team match skill-up costs keyed by Skill_Level and returns the cost column that matches a
 * skill slot.
 */
using System.Collections.Generic;


using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class PvpTeamMatchSkillup : IDataTable
	{
		/// <summary>
		/// attack and max share the value 101, so passing max to GetSkillUpCost is treated as
		/// attack.
		/// </summary>
		public enum SkillSlotMoba {
			slot_1			= 1,
			slot_2			= 2,
			slot_3			= 3,
			attack			= 101,
			defend			= 100,
			max 			= 101,
		};


		private Dictionary<int, Model.Pvp_TeamMatch_Skillup > _data = new Dictionary<int, Model.Pvp_TeamMatch_Skillup> ();
		public PvpTeamMatchSkillup(){
		}
		public void Reset(){
			_data.Clear ();
			Set ();
		}
		public void Set(){
			if (_data.Count > 0)
				return;
			
			var loader = new ZeroFormatterLoader<Model.Pvp_TeamMatch_Skillup,Model.Pvp_TeamMatch_SkillupList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_TeamMatch_Skillup.ToString ());
			// A repeated Skill_Level makes Add throw.
			table_data.ForEach (obj => _data.Add (obj.Skill_Level, obj));
		}

		public Model.Pvp_TeamMatch_Skillup GetData(int skillLevel){
			if (!_data.ContainsKey (skillLevel))
				return null;

			return _data [skillLevel];
		}

		/// <summary>
		/// Each branch reads from GetData, which returns null for a level not in the table, so the
		/// level must exist. defend (100) reads Def_Skill, and any slot value other than 1, 2, 3,
		/// 100 or 101 returns 0.
		/// </summary>
		public int GetSkillUpCost(int skillLevel, SkillSlotMoba slot){
			if (slot == SkillSlotMoba.attack) {
				return this.GetData (skillLevel).Atk_Skill;
			} else if (slot == SkillSlotMoba.defend) {
				return this.GetData (skillLevel).Def_Skill;
			} else if (slot == SkillSlotMoba.slot_1) {
				return this.GetData (skillLevel).Skill_1;
			} else if (slot == SkillSlotMoba.slot_2) {
				return this.GetData (skillLevel).Skill_2;
			} else if (slot == SkillSlotMoba.slot_3) {
				return this.GetData (skillLevel).Skill_3;
			} 
			return 0;
		}

	}

} // namespace
