/*
 * Holds every Hero_Dash row in a list that is loaded once and searched linearly by hero index.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;

    public class HeroDash : IDataTable
    {
        private List<Hero_Dash> _data = new List<Hero_Dash>();

        #region Set - Reset

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Once rows are present, Set does nothing. Reset clears the list first, so that the
            // load actually reruns.
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Hero_Dash, Hero_DashList> loadData =
                new ZeroFormatterLoader<Hero_Dash, Hero_DashList>();

            List<Model.Hero_Dash> tempList = loadData.Deserialize(eTableDataName.Hero_Dash.ToString());

            tempList.ForEach(obj => {
                _data.Add(obj);
            });
        }
        #endregion

        public Hero_Dash GetData(eUnitName unitName)
        {
            // The enum value is compared with the raw Hero_Idx. The first match wins, and the
            // result is null when no row matches.
            return _data.Find(obj => obj.Hero_Idx == (int)unitName);
        }
    }

}
