/*
 * Holds the team match rules as a map from Value_Name to integer and reads entries by string or
 * through eTeamMatchRule, whose member names are the keys. IsTeamMatchNeutralMob checks a unit
 * against the two neutral mob rules. Any name not in the table reads as 0, which callers see the
 * same as a stored 0.
 */
using System.Collections.Generic;


using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class PvpTeamMatchRule : IDataTable
	{
		private Dictionary<string, int > _data = new Dictionary<string, int> ();

		/// <summary>
		/// The trailing comments number the members 0 to 63, but lookups go by name through
		/// ToString. Reordering members therefore leaves every lookup unchanged, while renaming one
		/// points it at a different or missing row.
		/// </summary>
		public enum eTeamMatchRule
		{
			Play_Time,					//0
			Auto_Earn_Exp,				//1
			Auto_Earn_Exp_Time,			//2
			Max_Character_Level,		//3
			Max_Skill_Level,			//4
			Skill_Up_Scale,				//5
			WDBox_FirstEnterSec,		//6
			WDBox_RegenEnterSec,		//7
			WDBox_MaxHP,				//8
			FairyWell_MaxHPRecover,		//9
			FairyWell_HPRecover_Time,	//10
			FairyWell_HPRecover_Value,	//11
			FairyWell_Refill_Time,		//12
			FairyWell_Refill_Value,		//13
			Guardian_Buff01,			//14
			Guardian_Buff02,			//15
			Tower_DominArea,			//16
			Tower_DValue,				//17
			Tower_Capture,				//18
			Tower_Recover,				//19
			Minion_FirstEnter,			//20
			Minion_RegenEnter,			//21
			Minion_RegenCondition,		//22
			Team_DefExp_Win,			//23
			Team_TimeExp_Win,			//24
			Team_DefExp_Lose,			//25
			Team_TimeExp_Lose,			//26
			Team_DefGold_Win,			//27
			Team_TimeGold_Win,			//28
			Team_DefGold_Lose,			//29
			Team_TimeGold_Lose,			//30
			K_Factor_Newbie_Cnd,		//31
			K_Factor_Newbie_Value,		//32
			K_Factor_Normal_Cnd,		//33
			K_Factor_Normal_Value,		//34
			K_Factor_Sennior_Cnd,		//35
			K_Factor_Sennior_Value,		//36
			Pvp_Hero_Level,				//37
			UI_HeroLevel_DisplayScale,	//38
			Pvp_Hero_Grade,				//39
			Pvp_Hero_Star,				//40
			Pvp_Hero_Equip,				//41
			Pvp_Hero_ASkill,			//42
			Pvp_Hero_PSkill,			//43
			NeutralMob1_Idx,			//44
			NeutralMob2_Idx,			//45	
			Kill_Exp,					//46		
			First_Kill_Exp,				//47		
			Kill_Combo_Exp,				//48		
			Combo_Kill_Break_Exp,		//49		
			Death_Delay_Rebirth_Time,	//50		
			Guardian_Hp_Point,			//51		
			Tower_Destroy_Point,		//52	
			Tower_HP_Point,				//53	
			Hero_Kill_Point,			//54	
			Minion_Kill_Point,			//55	


			Use_Teammatch_Stats,		//56
			Free_Hero_Buy_Value,		//57
			Free_Hero_Buy_Random,		//58
			Free_Hero_Buy_Random_Add,	//59
			Pvp_Free_Match_Reward_Win,	//60
			Pvp_Free_Match_Reward_Lose,	//61
			HeroCoin_Weekly_Reward_Reset_Day,	//62
			HeroCoin_Reward_Max_PopUp_On_Off,	//63

			max,
		}

		public PvpTeamMatchRule(){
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

			var loader = new ZeroFormatterLoader<Model.Pvp_TeamMatch_Rule, Model.Pvp_TeamMatch_RuleList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_TeamMatch_Rule.ToString ());
			// Add throws if the table repeats a Value_Name.
			table_data.ForEach (obj => _data.Add (obj.Value_Name, obj.Value));
		}

		public int GetValue(eTeamMatchRule key){
			return GetValue (key.ToString ());
		}

		/// <summary>
		/// Compares the unit's integer value against both neutral mob rules; e.g. with
		/// NeutralMob1_Idx 5, a unit whose value is 5 returns true. A missing rule reads as 0, so a
		/// unit whose value is 0 also matches when either rule is absent.
		/// </summary>
		public bool IsTeamMatchNeutralMob( eUnitName unitName ){
			return
				this.GetValue (eTeamMatchRule.NeutralMob1_Idx) == (int)unitName
			||	this.GetValue (eTeamMatchRule.NeutralMob2_Idx) == (int)unitName;
		}

		public int GetValue(string key){
			// Returning 0 lets the int overload and IsTeamMatchNeutralMob run without the rule
			// present.
			if (!this._data.ContainsKey (key))
				return 0;
			return this._data [key];
		}
	}

} // namespace
