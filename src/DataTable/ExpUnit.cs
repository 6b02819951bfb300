/*
 * Holds hero level experience rows and returns the experience value for a level after clamping it
 * to the maximum read from the balance table.
 */
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class ExpUnit : IDataTable
    {
        private List<Model.Hero_Exp_Info> _data = new List<Model.Hero_Exp_Info>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }

            ZeroFormatterLoader<Model.Hero_Exp_Info, Model.Hero_Exp_InfoList> loader = new ZeroFormatterLoader<Model.Hero_Exp_Info, Model.Hero_Exp_InfoList>();
            _data = loader.Deserialize(eTableDataName.Hero_Exp_Info.ToString());
        }

        public int GetDataToLevel(int level)
        {
            level = CalcMaxLeveOver(level);
            // Find returns null when no row has that level, and reading Hero_Exp then throws
            // NullReferenceException, so the clamped level must exist in the table.
            return _data.Find(obj => obj.Hero_Level == level).Hero_Exp;
        }

        private int CalcMaxLeveOver(int level)
        {
            int maxLevel = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Team_MaxLevel);
            // With a maximum of 60, level 75 becomes 60 and level 40 stays 40.
            return level <= maxLevel ? level : maxLevel;
        }
    }
}
