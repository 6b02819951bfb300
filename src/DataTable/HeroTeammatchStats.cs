/*
 * Loads the hero team-match stat rows once into HeroTeamMatchStat objects and answers stat lookups
 * by unit and team-match level. Reset empties the list so that Set reloads it.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using ZeroFormatter;

namespace DataTable
{
    public class HeroTeammatchStats : IDataTable
    {
        List<HeroTeamMatchStat> _data = new List<HeroTeamMatchStat>();

        public void Reset()
        {
            _data.Clear();
            Set();

        }


        public void Set()
        {
            if(_data.Count > 0 ) return;

            var loader = new ZeroFormatterLoader<Hero_Teammatch_Stats, Hero_Teammatch_StatsList>();
            List<Hero_Teammatch_Stats> data = loader.Deserialize(eTableDataName.Hero_Teammatch_Stats.ToString());
            data.ForEach(o => _data.Add(new HeroTeamMatchStat(o)));

        }

        public DataForm.UnitStat GetStat(eUnitName unitName, int level)
        {
            // Takes the first entry that matches both unit name and level exactly, so any later
            // duplicates are never reached.
            var data = _data.Find(o => o._unitName == unitName && o._teamMatchLevel == level);
            return data._Stat;
        }
    }

}
