/*
 * Holds team level experience rows. It answers per-level lookups clamped to the balance table's
 * team max level, and it gives the experience gap between a level and the next.
 */
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class ExpTeam : IDataTable
    {
        private List<Model.Team_Exp_Info> _data = new List<Model.Team_Exp_Info>();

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
            ZeroFormatterLoader<Model.Team_Exp_Info, Model.Team_Exp_InfoList> loader = new ZeroFormatterLoader<Model.Team_Exp_Info, Model.Team_Exp_InfoList>();
            _data = loader.Deserialize(eTableDataName.Team_Exp_Info.ToString());
        }

        public Model.Team_Exp_Info GetData(int teamLevel)
        {
            // Levels above the configured maximum are looked up as the maximum. No clamp is
            // applied below, so a level with no row returns null.
            int maxLevel = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Team_MaxLevel);
            teamLevel = System.Math.Min(teamLevel, maxLevel);
            return _data.Find(obj => obj.Team_Level == teamLevel);
        }

        public float GetMaxTeamLevelExp(int CurrentTeamLevel)
        {
            Model.Team_Exp_Info currentExpInfo = GetData(CurrentTeamLevel);
            Model.Team_Exp_Info nextExpInfo = GetData((CurrentTeamLevel + 1));

            if (currentExpInfo == null || nextExpInfo == null)
                return 1.0f;

            int exp = currentExpInfo.Team_Exp;
            int nextExp = nextExpInfo.Team_Exp;

            // For example, level 3 at 100 and level 4 at 250 gives 150. At max level both lookups
            // clamp to the same row, so the result is 0. A missing row returns 1 instead.
            int needExp = nextExp - exp;
            return needExp;
        }
    }
}
