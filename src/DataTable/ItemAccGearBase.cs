/*
 * Builds gear items from the gear base table and the weapon material table into one index-keyed
 * dictionary, plus lookups by hero and grade and by item type. After both tables load, every
 * Meterial_Gear item with exactly one material ingredient records that material as a piece. The
 * material's index then maps to the gear it combines into. Set runs the steps in that order and is
 * skipped once _data is filled. Reset clears all five collections first.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using DataForm;
    using Item_Gear_Weapon_Material_Table = Model.Item_Gear_Weapon_Material_Table;

    public class ItemAccGearBase : IDataTable
    {
        /// <summary>
        /// Items from both tables share this index space. A material index equal to a gear index
        /// makes Add throw.
        /// </summary>
        private Dictionary<int, DataForm.ItemGear> _data = new Dictionary<int, DataForm.ItemGear>();

        /// <summary>
        /// Holds the material items found as the sole ingredient of a Meterial_Gear item, in the
        /// order they were found.
        /// </summary>
        private List<DataForm.ItemGear> _pieceItemList = new List<DataForm.ItemGear>();

        // 재료아이템 idx = 조합시 받는 무기 idx
        private Dictionary<int, int> _pieceItemCompouses = new Dictionary<int, int>();

        /// <summary>
        /// Only gear base rows are added here, grouped by hero and then by grade. Weapon materials
        /// have no hero and never enter this map.
        /// </summary>
        private Dictionary<eUnitName, Dictionary<ePromotion, List<DataForm.ItemGear>>> _ItemUnitDic = 
            new Dictionary<eUnitName, Dictionary<ePromotion, List<DataForm.ItemGear>>>();
        /// <summary>
        /// Items from both tables are grouped here by type, in load order.
        /// </summary>
        private Dictionary<eItem_Type_Idx, List<DataForm.ItemGear>> _ItemTypeDic = 
            new Dictionary<eItem_Type_Idx, List<DataForm.ItemGear>>();


        public ItemAccGearBase()
        {
        }

        public void Set()
        {
            // This guard checks only _data. Reset therefore clears every collection, so that no
            // stale lookup survives the reload.
            if (_data.Count > 0)
                return;
            SetGearBase();
            // The weapon materials must be loaded before the piece scan. SetPieceItem fetches the
            // material items from _data.
            SetGearWeaponMaterial();
            SetAllPieceItemList();
        }

        public void Reset()
        {
            _pieceItemList.Clear();
            _pieceItemCompouses.Clear();
            _data.Clear();
            _ItemUnitDic.Clear();
            _ItemTypeDic.Clear();
            Set();
        }

        private void Pass( string name, int k )
        {
        }
        /// <summary>
        /// Each base row becomes an ItemGear whose stats and material info are built from the row
        /// itself. The item is then registered in all three lookups.
        /// </summary>
        private void SetGearBase()
        {
            ZeroFormatterLoader<Item_Gear_Base_Table, Item_Gear_Base_TableList> loader = 
                new ZeroFormatterLoader<Item_Gear_Base_Table, Item_Gear_Base_TableList>();
            List<Item_Gear_Base_Table> tempList = loader.Deserialize(eTableDataName.Item_Gear_Base_Table.ToString());

            for (int i = 0; i < tempList.Count; i++)
            {
                Item_Gear_Base_Table temp = tempList[ i ];

                DataForm.ItemGear item = new DataForm.ItemGear();

                item._item_Idx          = temp.Item_Idx;
                item.Hero_Idx           = (eUnitName)temp.Hero_Idx;
                item._item_Type_Idx     = (eItem_Type_Idx)temp.Item_Type_Idx;
                item.Item_Parts_Idx     = (eItem_Parts_Idx)temp.Item_Parts_Idx;
                item._Item_Grade_Idx    = (ePromotion)temp.Item_Grade_Idx;
                item._item_Icon_Name    = temp.Item_Icon_Name;
                item.Next_Item_Idx      = temp.Next_Item_Idx;
                item.baseStatus         = new DataForm.UnitStat( temp );
                item._itemMaterialInfo  = new DataForm.ItemMaterial( temp );
                item._MaterialMix_Gold  = temp.MaterialMix_Gold;
                item._buy_Cash      = temp.Buy_Cash;
                item.Power_Value        = temp.Power_Value;
                // Name and explanation strings are resolved from the gear name table and the item
                // explanation table.
                item.SetLocalizeString(eStringTableName.String_Gear_Name, eStringTableName.String_Item_Explains);

                // A duplicate Item_Idx throws here and stops the rest of the load.
                _data.Add( item._item_Idx, item );
                AddItemHeroDic( item.Hero_Idx, item );
                AddItemTypeDic( item._item_Type_Idx, item );
            }

        }
        
        /// <summary>
        /// Creates the hero's grade map and the grade's list on first use, then appends. Items
        /// therefore keep load order within each hero and grade.
        /// </summary>
        private void AddItemHeroDic( eUnitName unitName, DataForm.ItemGear gear ) {

            Dictionary<ePromotion, List<DataForm.ItemGear>> dic = null;
            if ( !_ItemUnitDic.TryGetValue( unitName, out dic ) ) {
                dic = new Dictionary<ePromotion, List<DataForm.ItemGear>>();
                dic.Add( gear._Item_Grade_Idx, new List<DataForm.ItemGear> { gear } );
                _ItemUnitDic.Add( unitName, dic );
            }
            else {
                List<DataForm.ItemGear> list = null;
                if ( !dic.TryGetValue( gear._Item_Grade_Idx, out list ) ) {
                    list = new List<DataForm.ItemGear>();
                    list.Add( gear );
                    dic.Add( gear._Item_Grade_Idx, list );
                }
                else {
                    list.Add( gear );
                }
            }
        }

        /// <summary>
        /// Creates the type's list on first sight and appends to it afterwards.
        /// </summary>
        private void AddItemTypeDic( eItem_Type_Idx itemType, DataForm.ItemGear gear ) {
            List<DataForm.ItemGear> list = null;
            if ( !_ItemTypeDic.TryGetValue( itemType, out list ) )
            {
                list = new List<DataForm.ItemGear> { gear };
                _ItemTypeDic.Add(itemType, list);
            }
            else {
                list.Add( gear );
            }
        }

        /// <summary>
        /// Material rows get empty stats and empty material info, no hero and no mix gold. The
        /// localized name comes from the material name table.
        /// </summary>
        private void SetGearWeaponMaterial() {


            ZeroFormatterLoader<Item_Gear_Weapon_Material_Table, Item_Gear_Weapon_Material_TableList> loader =
                new ZeroFormatterLoader<Item_Gear_Weapon_Material_Table, Item_Gear_Weapon_Material_TableList>();

            List<Item_Gear_Weapon_Material_Table> tempList = loader.Deserialize( eTableDataName.Item_Gear_Weapon_Material_Table.ToString() );


            for ( int i = 0; i < tempList.Count; i++ ) {

                Item_Gear_Weapon_Material_Table temp = tempList[ i ];

                DataForm.ItemGear item = new DataForm.ItemGear();

                item._item_Idx              = temp.Item_Idx;
                item.Hero_StatsType_Idx     = (eMainStat)temp.Hero_StatsType_Idx;
                item._item_Type_Idx         = (eItem_Type_Idx)temp.Item_Type_Idx;
                item._Item_Grade_Idx        = (ePromotion)temp.Item_Grade_Idx;
                item._item_Icon_Name        = temp.Item_Icon_Name;
                item._Sell_Gold             = temp.Sell_Gold;
                item._Buy_Gold              = temp.Buy_Gold;
                item._buy_Cash              = temp.Buy_Cash;

                item.baseStatus         = new DataForm.UnitStat();
                item._itemMaterialInfo  = new DataForm.ItemMaterial();
                item.SetLocalizeString(eStringTableName.String_Material_Name, eStringTableName.String_Item_Explains);

                // Adding to _data throws if a material index repeats an index that is already
                // loaded.
                _data.Add( item._item_Idx, item );
                AddItemTypeDic( item._item_Type_Idx, item );
            }

        }


        /// <summary>
        /// The indexer throws KeyNotFoundException when no Meterial_Gear item was loaded, so at
        /// least one must exist.
        /// </summary>
        private void SetAllPieceItemList()
        {
            _ItemTypeDic[ eItem_Type_Idx.Meterial_Gear ].ForEach( obj => SetPieceItem( obj ) );
        }

        /// <summary>
        /// Only gear made from exactly one material counts. For example, gear 5001 whose sole
        /// material is 9001 adds item 9001 to the piece list and maps 9001 to 5001. The material
        /// must be in _data, and a material that is the sole ingredient of two gears makes the
        /// second Add throw.
        /// </summary>
        private void SetPieceItem( DataForm.ItemGear obj )
        {
            List<ItemGearAccMaterialData> list = obj.GetItemMateriaDataList();
            if ( list.Count == 1 ) {
                _pieceItemList.Add( _data[ list[ 0 ].materialData._item_Idx ] );
                _pieceItemCompouses.Add( list[ 0 ].materialData._item_Idx, obj._item_Idx );
            }
        }

        /// <summary>
        /// 재료아이템 idx = 조합시 받는 무기 idx
        /// </summary>
        public int GetCompouseTarget(int materialIdx)
        {
            // Returns -1 when the material is not the sole ingredient of any gear.
            return _pieceItemCompouses.ContainsKey(materialIdx) ? _pieceItemCompouses[materialIdx] : -1;
        }
        public List<DataForm.ItemGear> GetAllPieceItem()
        {
            // Returns the live list, so caller changes alter the stored pieces.
            return _pieceItemList;
        }
        
        /// <summary>
        /// Looks up the same dictionary as GetData and returns null when the index is unknown.
        /// </summary>
        public DataForm.ItemGear GetNextItem( int Next_Item_Idx ) {
            DataForm.ItemGear itemGear = null;

            if ( !_data.TryGetValue( Next_Item_Idx, out itemGear ) ) {
                return null;
            }
            return itemGear;
        }

        public DataForm.ItemGear GetData( int item_idx ) {
            DataForm.ItemGear itemGear = null;

            if ( !_data.TryGetValue( item_idx, out itemGear ) ) {
                return null;
            }

            return itemGear;
        }

        public eItem_Type_Idx GetItemTypeIdx( int item_idx )
        {
            if (_data.ContainsKey(item_idx))
            {
                return _data[item_idx]._item_Type_Idx;
            }
            // Unknown indices report eItem_Type_Idx.Non.
            return eItem_Type_Idx.Non;
        }

        public DataForm.ItemGear FindGearItemInfo( eItem_Parts_Idx parts, eUnitName unitIdx, ePromotion grade )
        {
            // Both indexers throw KeyNotFoundException if the hero or the grade has no gear. Find
            // returns the first item of that part, or null.
            List<DataForm.ItemGear> list = _ItemUnitDic[unitIdx][grade];
            return list.Find( o => o.Item_Parts_Idx == parts );
        }

        public List<DataForm.ItemGear> FindGearItemInfoList( eItem_Parts_Idx parts, eUnitName unitIdx, ePromotion grade )
        {
            List<DataForm.ItemGear> list = _ItemUnitDic[unitIdx][grade];
            // Throws under the same conditions as FindGearItemInfo. Otherwise it returns a new
            // list, possibly empty.
            return list.FindAll(o => o.Item_Parts_Idx == parts);
        }

        /// <summary>
        /// Sums _MaterialMix_Gold over every item of the part at this hero and grade. For example,
        /// two matches costing 100 and 250 give 350, and no match gives 0. A missing hero or grade
        /// throws, as in FindGearItemInfo.
        /// </summary>
        public int CalcGearGradeupGold(eItem_Parts_Idx parts, eUnitName unitIdx, ePromotion grade)
        {
            int gold = 0;
            List<DataForm.ItemGear> list = _ItemUnitDic[ unitIdx ][ grade ];
            foreach (DataForm.ItemGear iter in list )
            {
                if ( iter.Item_Parts_Idx == parts )
                {
                   gold += iter._MaterialMix_Gold;
                }
            }
            return gold;
        }
    }
}
