/*
 * Builds one combined list of unit AI entries from three tables: hero, monster and boss AI. Each
 * row becomes a DataForm.UnitAi, with enum fields parsed from text and compare symbols parsed by
 * UnitAINC. Set loads heroes, then monsters, then bosses, and only when the list is empty, so if
 * numbers collide a lookup by num finds the first entry in that order. GetData by num returns one
 * entry, and GetData by unit returns every entry for that unit. Reset clears the list, then
 * reloads it.
 */
using System;
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class UnitAi : IDataTable
    {
        /// <summary>
        /// Holds the converted entries, not the raw model rows; all three loaders append to this
        /// one list.
        /// </summary>
        private List<DataForm.UnitAi> _data = new List<DataForm.UnitAi>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // This single check covers the whole load; none of the three loaders has its own
            // guard.
            if (_data.Count > 0)
                return;

            // This order decides which entry GetData(int) finds first when hero, monster and boss
            // rows share a num.
            SetPlayer();
            SetMonster();
            SetBossMonster();
        }

        private void SetPlayer()
        {
            ZeroFormatterLoader<Model.Hero_Ai_Table, Model.Hero_Ai_TableList> loder = new ZeroFormatterLoader<Model.Hero_Ai_Table, Model.Hero_Ai_TableList>();
            // The return value is not kept; the loop below reads rows from loder._Tables.
            loder.Deserialize(eTableDataName.Hero_Ai_Table.ToString());

            for (int i = 0; i < loder._Tables.Count; ++i)
            {
                var item = loder._Tables[i];
                DataForm.UnitAi result = new DataForm.UnitAi()
                {
                    num = item.num,
                    ran_cent_x = item.ran_cent_x,
                    ran_cent_y = item.ran_cent_y,
                    ran_range_x = item.ran_range_x,
                    ran_range_y = item.ran_range_y,
                    ran_value = item.ran_value,
                    att_value = item.att_value,
                    att_targetcnt = item.att_targetcnt,
                    normalattack = item.normalattack,
                    askill01 = item.askill01,
                    askill02 = item.askill02,
                    askill03 = item.askill03,
                    normalattack_type = item.normalattack_type,
                    dash = item.dash,
                    retreat = item.retreat,
                };
                // Case is ignored, so the text only has to match a member name letter for letter;
                // text that names no member throws ArgumentException and stops the load partway.
                result.target = (AITargetSort)Enum.Parse(typeof(AITargetSort), item.target, true);
                // The table's idx is cast straight to eUnitName, so its values must line up with
                // the enum's numeric values.
                result.unitName = (eUnitName)item.idx;
                result.att_attribute = (AIAttribute)Enum.Parse(typeof(AIAttribute), item.att_attribute, true);
                result.att_condition = (AIAttributeCondition)Enum.Parse(typeof(AIAttributeCondition), item.att_condition, true);
                // All three compare columns go through the same parser.
                result.ran_compare = UnitAINC.ParseCompareSymbol(item.ran_compare);
                result.att_compare = UnitAINC.ParseCompareSymbol(item.att_compare);
                result.att_compare2 = UnitAINC.ParseCompareSymbol(item.att_compare2);

                _data.Add(result);

            }

        }

        private void SetMonster()
        {
            ZeroFormatterLoader<Model.Monster_Ai_Table, Model.Monster_Ai_TableList> loder = new ZeroFormatterLoader<Model.Monster_Ai_Table, Model.Monster_Ai_TableList>();
            loder.Deserialize(eTableDataName.Monster_Ai_Table.ToString());

            for (int i = 0; i < loder._Tables.Count; ++i)
            {
                var item = loder._Tables[i];
                // Monster entries fix normalattack_type and dash at 0, while retreat comes from
                // the row.
                DataForm.UnitAi result = new DataForm.UnitAi()
                {
                    num = item.num,
                    ran_cent_x = item.ran_cent_x,
                    ran_cent_y = item.ran_cent_y,
                    ran_range_x = item.ran_range_x,
                    ran_range_y = item.ran_range_y,
                    ran_value = item.ran_value,
                    att_value = item.att_value,
                    att_targetcnt = item.att_targetcnt,
                    normalattack = item.normalattack,
                    askill01 = item.askill01,
                    askill02 = item.askill02,
                    askill03 = item.askill03,
                    normalattack_type = 0,
                    dash = 0,
                    retreat = item.retreat,
                };
                // These are the same conversions as for heroes. If one throws here, the hero
                // entries are already in the list, so it is non-empty and Set will not retry until
                // Reset.
                result.target = (AITargetSort)Enum.Parse(typeof(AITargetSort), item.target, true);
                result.unitName = (eUnitName)item.idx;
                result.att_attribute = (AIAttribute)Enum.Parse(typeof(AIAttribute), item.att_attribute, true);
                result.att_condition = (AIAttributeCondition)Enum.Parse(typeof(AIAttributeCondition), item.att_condition, true);
                result.ran_compare = UnitAINC.ParseCompareSymbol(item.ran_compare);
                result.att_compare = UnitAINC.ParseCompareSymbol(item.att_compare);
                result.att_compare2 = UnitAINC.ParseCompareSymbol(item.att_compare2);

                _data.Add(result);


            }
        }

        private void SetBossMonster()
        {
            ZeroFormatterLoader<Model.Boss_Ai_Table, Model.Boss_Ai_TableList> loder = new ZeroFormatterLoader<Model.Boss_Ai_Table, Model.Boss_Ai_TableList>();
            loder.Deserialize(eTableDataName.Boss_Ai_Table.ToString());


            for (int i = 0; i < loder._Tables.Count; ++i)
            {
                var item = loder._Tables[i];
                // Boss entries fix retreat at 0 as well as normalattack_type and dash.
                DataForm.UnitAi result = new DataForm.UnitAi()
                {
                    num = item.num,
                    ran_cent_x = item.ran_cent_x,
                    ran_cent_y = item.ran_cent_y,
                    ran_range_x = item.ran_range_x,
                    ran_range_y = item.ran_range_y,
                    ran_value = item.ran_value,
                    att_value = item.att_value,
                    att_targetcnt = item.att_targetcnt,
                    normalattack = item.normalattack,
                    askill01 = item.askill01,
                    askill02 = item.askill02,
                    askill03 = item.askill03,
                    normalattack_type = 0,
                    dash = 0,
                    retreat = 0,
                };
                result.target = (AITargetSort)Enum.Parse(typeof(AITargetSort), item.target, true);
                result.unitName = (eUnitName)item.idx;
                result.att_attribute = (AIAttribute)Enum.Parse(typeof(AIAttribute), item.att_attribute, true);
                result.att_condition = (AIAttributeCondition)Enum.Parse(typeof(AIAttributeCondition), item.att_condition, true);
                result.ran_compare = UnitAINC.ParseCompareSymbol(item.ran_compare);
                result.att_compare = UnitAINC.ParseCompareSymbol(item.att_compare);
                result.att_compare2 = UnitAINC.ParseCompareSymbol(item.att_compare2);

                _data.Add(result);


            }
        }

        public DataForm.UnitAi GetData(int num)
        {
            // Returns the first entry with this num, in hero, monster, boss load order, or null.
            return _data.Find(obj => obj.num == num);
        }

        public List<DataForm.UnitAi> GetData(eUnitName unitName)
        {
            // Returns every entry for the unit, possibly from more than one source table, or an
            // empty list when there are none.
            return _data.FindAll(obj => obj.unitName == unitName);
        }

    }
}
