/*
 * Holds all box rows in one list loaded once. Three finders filter it by Box_Item_Idx together
 * with a box type: Carrige_Hero, Package, or a type code the caller passes. Each finder returns a
 * new list in load order, empty when nothing matches.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;

    public class Item_Box_Table : IDataTable
    {
        private List<Model.Item_Box_Table> _data = new List<Model.Item_Box_Table>();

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

            ZeroFormatterLoader<Model.Item_Box_Table, Item_Box_TableList> loadDialogScript =
                new ZeroFormatterLoader<Model.Item_Box_Table, Item_Box_TableList>();

            List<Model.Item_Box_Table> tempList = loadDialogScript.Deserialize(eTableDataName.Item_Box_Table.ToString());

            tempList.ForEach(obj => {
                _data.Add(obj);
            });
        }

        /// <summary>
        /// Rows must match the box index and also have the Carrige_Hero type. A Package row with
        /// the same index is excluded.
        /// </summary>
        public List<Model.Item_Box_Table> FindHeroInfo(int packageIdx)
        {
            List<Model.Item_Box_Table> list = new List<Model.Item_Box_Table>();
            foreach (Model.Item_Box_Table iter in _data)
            {
                if (iter.Box_Item_Idx == packageIdx && iter.Box_Type_Idx == (int)eItem_Type_Idx.Carrige_Hero)
                {
                    list.Add(iter);
                }
            }
            return list;
        }

        /// <summary>
        /// Same scan as FindHeroInfo, but it keeps only rows whose type is Package.
        /// </summary>
        public List<Model.Item_Box_Table> FindPackageItemInfo(int packageIdx)
        {
            List<Model.Item_Box_Table> list = new List<Model.Item_Box_Table>();
            foreach (Model.Item_Box_Table iter in _data)
            {
                if (iter.Box_Item_Idx == packageIdx && iter.Box_Type_Idx == (int)eItem_Type_Idx.Package)
                {
                    list.Add(iter);
                }
            }
            return list;
        }

        /// <summary>
        /// The type is compared as a raw int. Passing (int)eItem_Type_Idx.Package gives the same
        /// result as the one-argument overload.
        /// </summary>
        public List<Model.Item_Box_Table> FindPackageItemInfo(int itemType, int boxItemIdx)
        {
            List<Model.Item_Box_Table> list = new List<Model.Item_Box_Table>();
            foreach (Model.Item_Box_Table iter in _data)
            {
                if (iter.Box_Item_Idx == boxItemIdx && iter.Box_Type_Idx == itemType)
                {
                    list.Add(iter);
                }
            }
            return list;
        }
    }

}
