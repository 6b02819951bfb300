/*
 * Converts raw stat formula rows into DataForm.HeroStatsFormula objects with enum-typed indices,
 * then groups them into one list per hero. Set builds the converted list, and InsertDictionary
 * distributes it by Hero_Idx. GetHeroStatsFormulaDic returns a hero's group in table row order.
 * The load runs only once unless Reset clears the dictionary first.
 */
namespace DataTable {

    using System.Collections.Generic;
    using Model;
    using UnityEngine;
    using DataForm;

    public class HeroStatsFormula : IDataTable {

        private Dictionary<eUnitName, List<DataForm.HeroStatsFormula>> _DataDic = new Dictionary<eUnitName, List<DataForm.HeroStatsFormula>>();

        public void Reset() {
            _DataDic.Clear();
            Set();
        }

        public void Set() {

            // A non-empty dictionary means the load already ran. Reset must clear it so that new
            // data is read.
            if ( _DataDic.Count > 0 )
                return;

            // A staging list holds every converted row. The dictionary is only filled after all
            // rows have been converted.
            List<DataForm.HeroStatsFormula> tempList = new List<DataForm.HeroStatsFormula>();

            ZeroFormatterLoader<Hero_Stats_Formula, Hero_Stats_FormulaList> loadData =
                new ZeroFormatterLoader<Hero_Stats_Formula, Hero_Stats_FormulaList>();

            List<Hero_Stats_Formula> serverDatas = loadData.Deserialize( eTableDataName.Hero_Stats_Formula.ToString() );

            for ( int i = 0; i < serverDatas.Count; i++ ) {

                Hero_Stats_Formula heroData = serverDatas[ i ];
                DataForm.HeroStatsFormula data = new DataForm.HeroStatsFormula();

                // The three integer indices are cast straight to enums. The casts perform no range
                // check, so values outside the enum are kept as they are.
                data.Hero_Idx = (eUnitName)heroData.Hero_Idx;
                data.Stats_Idx = (eProperty)heroData.Stats_Idx;
                data.MainStat_Idx = (eMainStat)heroData.Stat_Idx;

                // Multi, Devide, Plus and Percent are copied unchanged. No computation uses them
                // here.
                data.Multi = heroData.Multi;
                data.Devide = heroData.Devide;
                data.Plus = heroData.Plus;
                data.Percent = heroData.Percent;

                tempList.Add( data );
            }

            InsertDictionary( tempList );
        }

        /// <summary>
        /// Groups rows by hero while keeping their original order inside each hero's list. For
        /// example, rows for heroes A, B, A produce A with two entries and B with one.
        /// </summary>
        private void InsertDictionary( List<DataForm.HeroStatsFormula> dataList ) {

            List<DataForm.HeroStatsFormula> list = null;

            for ( int i = 0; i < dataList.Count; i++ ) {
                DataForm.HeroStatsFormula data = dataList[ i ];
                eUnitName unitIdx = data.Hero_Idx;

                // The first row for a hero creates that hero's list, and each later row is
                // appended to it.
                if ( !_DataDic.TryGetValue( unitIdx, out list ) ) {

                    list = new List<DataForm.HeroStatsFormula>();
                    list.Add( data );
                    _DataDic.Add( unitIdx, list );
                }
                else {
                    list.Add( data );
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, for a hero with no rows. The list returned is the
        /// stored one, so changing it changes the table.
        /// </summary>
        public List<DataForm.HeroStatsFormula> GetHeroStatsFormulaDic( eUnitName hero_idx ) {

            List<DataForm.HeroStatsFormula> list = null;

            if ( !_DataDic.TryGetValue( hero_idx, out list ) )
            {
                return null;
            }

            return list;
        }
    }
}
