/*
 * Loads wave-clear text rows once and finds them by hero index with a linear search.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using UnityEngine;

    public class HeroWaveClearTextRange : IDataTable
    {
        private List<Hero_WaveClear_Text_Range> _data = new List<Hero_WaveClear_Text_Range>();

        #region Set - Reset

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Hero_WaveClear_Text_Range, Hero_WaveClear_Text_RangeList> loadData =
                new ZeroFormatterLoader<Hero_WaveClear_Text_Range, Hero_WaveClear_Text_RangeList>();

            // The deserialized list replaces the field as is.
            _data = loadData.Deserialize(eTableDataName.Hero_WaveClear_Text_Range.ToString());
        }

        #endregion

        public Hero_WaveClear_Text_Range GetData(eUnitName unitName)
        {
            // Returns the first row for the hero, or null when there is none.
            return _data.Find(obj => obj.Hero_Idx == (int)unitName);
        }

        public int GetHeroLowVigorTextIndex(eUnitName unitName)
        {
            // Expects a row for unitName to exist. When Find returns null, reading
            // Hero_Low_Vigor_Text throws NullReferenceException.
            return _data.Find(obj => obj.Hero_Idx == (int)unitName).Hero_Low_Vigor_Text;
        }
    }

}
