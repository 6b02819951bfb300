/*
 * Loads the best-hero-match skill rows once into a list and returns every row whose CHR_Idx equals
 * a unit name's integer value.
 */
using DataForm;
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class PVPBestHeroMatchSkillInfo : IDataTable
    {
        private List<Model.Pvp_BestHeroMatch_SkillInfo> _data = new List<Model.Pvp_BestHeroMatch_SkillInfo>();

        public PVPBestHeroMatchSkillInfo()
        {
        }

        //=========================================================================
        //  Interface
        //=========================================================================
        #region Interface

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Returns early when rows are already loaded; Reset clears the list first so that Set
            // reloads.
            if (_data.Count > 0)
                return;
            ZeroFormatterLoader<Model.Pvp_BestHeroMatch_SkillInfo, Model.Pvp_BestHeroMatch_SkillInfoList> loader = new ZeroFormatterLoader<Model.Pvp_BestHeroMatch_SkillInfo, Model.Pvp_BestHeroMatch_SkillInfoList>();
            _data = loader.Deserialize(eTableDataName.Pvp_BestHeroMatch_SkillInfo.ToString());
        }

        #endregion Interface
        //-------------------------------------------------------------------------
        public List<Model.Pvp_BestHeroMatch_SkillInfo> GetList(eUnitName target)
        {
            // FindAll returns a new list, which is empty when the unit has no rows.
            return _data.FindAll(obj => obj.CHR_Idx == (int)target);
        }
    }
}
