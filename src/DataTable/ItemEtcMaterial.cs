/*
 * Loads miscellaneous material items into a dictionary keyed by item index, one time only. It
 * serves lookups by index and by item type. Type lookups scan the whole dictionary in its
 * enumeration order. Reset clears the dictionary so that Set's loaded-check lets the reload run.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using System.Linq;
    using Model;

    public class ItemEtcMaterial : IDataTable
    {
        private Dictionary<int, DataForm.ItemEtcMaterial> _data = new Dictionary<int, DataForm.ItemEtcMaterial>();

        

        #region SetDataMethod

        /// <summary>
        /// The loaded-check lives inside SetEtcItem, so calling Set again has no effect.
        /// </summary>
        public void Set()
        {
            SetEtcItem();
        }

        private void SetEtcItem() {

            if ( _data.Count > 0 )
                return;

            ZeroFormatterLoader<Item_Etc_Material_Table, Item_Etc_Material_TableList> loader =
                new ZeroFormatterLoader<Item_Etc_Material_Table, Item_Etc_Material_TableList>();

            // The returned list is ignored, and the loop below reads loader._Tables instead.
            loader.Deserialize( eTableDataName.Item_Etc_Material_Table.ToString() );

            for ( int i = 0; i < loader._Tables.Count; i++ ) {

                Item_Etc_Material_Table temp = loader._Tables[ i ];

                // Each row's fields are copied one for one into the item, with the type index cast
                // to the enum.
                DataForm.ItemEtcMaterial item = new DataForm.ItemEtcMaterial {

                    _item_Idx = temp.Item_Idx,
                    _item_Type_Idx = (eItem_Type_Idx)temp.Item_Type_Idx,
                    _item_Icon_Name = temp.Item_Icon_Name,
                    _buy_Cash = temp.Buy_Cash,

                    Star_Idx = temp.Star_Idx,
                    Item_Level = temp.Item_Level,
                    Item_Value_Cnt = temp.Item_Value_Cnt,
                    Item_Value_Cnt_Type_Idx = temp.Item_Value_Cnt_Type_Idx,
                    _Sell_Gold = temp.Sell_Gold,
                    _Buy_Gold = temp.Buy_Gold
                };
                // Name and explanation strings come from the etc item name table and the item
                // explanation table.
                item.SetLocalizeString( eStringTableName.String_Etc_Item_Name, eStringTableName.String_Item_Explains );
                // A duplicate Item_Idx throws here, and the rest of the load does not run.
                _data.Add( item._item_Idx, item );
            }

        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        #endregion


        public DataForm.ItemEtcMaterial GetData( int item_idx )
        {
            // Returns null for an unknown index.
            if ( !_data.ContainsKey( item_idx ) ) {
                return null;
            }
            return _data[ item_idx ];
        }

        /// <summary>
        /// Returns the first item of the type in the dictionary's enumeration order, which the
        /// Dictionary contract does not define, or null if there is none. ElementAt walks from the
        /// start on each call, so the scan grows quadratically with the number of items.
        /// </summary>
        public DataForm.ItemEtcMaterial GetData( eItem_Type_Idx itemType ) {
            DataForm.ItemEtcMaterial output = null;
            for (int i = 0; i < _data.Count; i++ ) {
                var temp = _data.ElementAt( i );
                if ( temp.Value._item_Type_Idx == itemType ) {
                    output = temp.Value;
                    break;
                }
            }
            return output;
        }
        
        public eItem_Type_Idx GetEtcMaterial(int item_idx)
        {
            if (_data.ContainsKey(item_idx))
            {
                return _data[item_idx]._item_Type_Idx;
            }
            // Unknown indices report eItem_Type_Idx.Non.
            return eItem_Type_Idx.Non;
        }


#region ItemList

        /// <summary>
        /// Runs the same ElementAt scan as the single-item lookup but collects every match. Always
        /// returns a new list, empty when nothing matches.
        /// </summary>
        public List<DataForm.ItemEtcMaterial> GetDataList( eItem_Type_Idx itemType ) {

            List<DataForm.ItemEtcMaterial> list = new List<DataForm.ItemEtcMaterial>();

            for ( int i = 0; i < _data.Count; i++ ) {
                var temp = _data.ElementAt( i );
                if ( temp.Value._item_Type_Idx == itemType ) {
                    list.Add( temp.Value );
                }
            }

            return list;
        }

        public List<DataForm.ItemEtcMaterial> GetDataList() {
            // ToList builds a new list each call. The item objects inside it are the stored ones.
            return _data.Values.ToList();
        }
#endregion
    }
}
