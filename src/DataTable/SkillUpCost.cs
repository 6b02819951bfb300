/*
 * Loads the skill-up cost table into a dictionary keyed by current skill level and answers
 * gold-cost lookups by level and slot. Set fills it only when it is empty, and Reset clears and
 * refills it. Each row's costs are prepared by SetNeedGold before the entry is stored.
 */
using DataForm;
using Model;
using System.Collections.Generic;



namespace DataTable
{
    public class SkillUpCost : IDataTable
    {
        Dictionary<int, DataForm.SkillUpCost> _data = new Dictionary<int, DataForm.SkillUpCost>();

        public SkillUpCost()
        {
        }

        public void Reset()
        {
            _data.Clear();
            this.Set();
        }

        public void Set()
        {
            // Guards against loading twice, so repeated Set calls do nothing; only Reset forces a
            // reload.
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Hero_SkillUp_Cost, Hero_SkillUp_CostList> localFormzer
                = new ZeroFormatterLoader<Hero_SkillUp_Cost, Hero_SkillUp_CostList>();

            localFormzer.Deserialize(eTableDataName.Hero_SkillUp_Cost.ToString());

            for (int i = 0; i < localFormzer._Tables.Count; i++)
            {
                Hero_SkillUp_Cost model = localFormzer._Tables[i];

                DataForm.SkillUpCost data = new DataForm.SkillUpCost()
                {
                    _Current_Skill_Level = model.Current_Skill_Level
                };

                data.SetNeedGold(model);

                // Dictionary.Add throws if two rows share a Current_Skill_Level.
                _data.Add(
                    model.Current_Skill_Level, data);
            }
        }

        public int GetData(int skillLevel, int skillSlot, bool isPassive = false)
        {
            // An unknown level costs 0 rather than failing; only the level is checked, and
            // skillSlot goes straight into the chosen cost collection.
            if(!_data.ContainsKey(skillLevel))
                return 0;

            // isPassive chooses between the passive and the active cost collections of the same
            // level.
            int result = isPassive ? _data[skillLevel]._NeedPassiveSkillGold[skillSlot] : _data[skillLevel]._NeedActveSkillGold[skillSlot];
            return result;
        }
    }
}
