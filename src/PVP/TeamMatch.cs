/*
 * Team-match variant of Match. It uses its own map control, applies crest passives instead of
 * clearing them, and sets active skill levels using a scale from the team-match rule table.
 */
using DataTable;
using Share.Standard.NGame.NLogic;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class TeamMatch : Match
	{
		public TeamMatch()
		{
		}

		public override void CreateMapControl()
		{
			this._MapControl = new TeamMatchMapControl();
		}

		public override int GetSkillLevelScale()
		{
			return GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Skill_Up_Scale);
		}

		public override void SetupCrestPassive(Unit unit, List<int> crestIndexList)
		{
			unit._SkillManager.SetupCrestPassive(crestIndexList, 1);
		}

		public override void SetupActiveSkillLevel(Unit unit)
		{
			// Visits skill slots from slot01 up to the slot whose value is 3, skipping empty
			// slots, and passes each skill's level with the table scale.
			for (eSkillSlot i = eSkillSlot.slot01; (int)i <= 3; i++)
			{
				SkillSystem.ActiveSkill activeSkill = unit.GetActiveSkill(eAtkType.skill, i);
				if (activeSkill == null)
				{
					continue;
				}
				unit._MobaLevelupControl.SetActiveSkillLevel(eAtkType.skill, i, activeSkill._Level, this.GetSkillLevelScale());
			}
		}
	}
}
