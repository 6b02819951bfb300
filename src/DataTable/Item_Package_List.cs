/*
 * Loads package content rows once and answers per-package queries: all rows of a package, or its
 * reward item indices and counts taken slot by slot. Both reward queries keep a row only when its
 * Slot_Order matches its 1-based position in the package's rows, and they drop zero values.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;

    //패키지 아이템
    public class Item_Package_List :IDataTable {

        private List<Model.Item_Package_List> _data = new List<Model.Item_Package_List>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Set skips loading when rows exist. Reset clears the list first so that the reload
            // runs.
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Item_Package_List, Item_Package_ListList> loadDialogScript =
                new ZeroFormatterLoader<Model.Item_Package_List, Item_Package_ListList>();

            List<Model.Item_Package_List> tempList = loadDialogScript.Deserialize(eTableDataName.Item_Package_List.ToString());

            tempList.ForEach(obj => {
                _data.Add(obj);
            });
        }

        /// <summary>
        /// Returns a new list of the package's rows in load order, empty for an unknown package.
        /// </summary>
        public List<Model.Item_Package_List> GetPackageList(int packageIdx)
        {
            List<Model.Item_Package_List> list = new List<Model.Item_Package_List>();
            foreach(Model.Item_Package_List iter in _data)
            {
                if(iter.Package_Item_Idx == packageIdx) {
                    list.Add(iter);
                }
            }
            return list;
        }

        /// <summary>
        /// Relies on the rows being stored in slot order starting at 1. For example, Slot_Order
        /// values 1, 2, 4 sit at positions 1, 2, 3, so the third row is skipped. Zero item indices
        /// are left out.
        /// </summary>
        public List<int> GetRewardItemIdx(int packageIdx)
        {
            List<int> results = new List<int>();
            List<Model.Item_Package_List> tempList = GetPackageList(packageIdx);

            for (int i = 0; i < tempList.Count; ++i)
            {
                if (tempList[ i ].Slot_Order == (i + 1) )
                {
                    CheckItemIndex( tempList [ i ].Item_Idx, ref results );
                }
            }
            return results;
        }


        /// <summary>
        /// Uses the same slot check as GetRewardItemIdx but reads Item_Cnt. Zeros are dropped
        /// separately in each method, so the two lists line up by position only while every kept
        /// row has both values zero or both non-zero.
        /// </summary>
        public List<int> GetRewardItemCnt(int packageIdx)
        {
            List<int> results = new List<int>();
            List<Model.Item_Package_List> tempList = GetPackageList(packageIdx);
            for (int i = 0; i < tempList.Count; ++i)
            {
                if (tempList[ i ].Slot_Order == (i + 1) )
                {
                    CheckItemIndex( tempList[ i ].Item_Cnt, ref results );
                }
            }
            return results;
        }

        /// <summary>
        /// Appends the value only when it is non-zero.
        /// </summary>
        private void CheckItemIndex( int iteminfo, ref List<int> list )
        {
            if ( iteminfo != 0 ) {
                list.Add( iteminfo );
            }
        }
    }
}
