/*
 * Loads weapon skin rows into a dictionary keyed by skin index, pairs each row with its localized
 * name, and answers queries by skin, hero or material item. Set reads the names from
 * DataString._BaseString, so the base string tables must be loaded before this table, as
 * GameData.LoadAllTable_ForDevelop does. The SkinType values are compared with each row's
 * Weapon_Skin_Type to tell default, sold and event skins apart.
 */
using System.Collections.Generic;
using DataForm;
using Model;
using StringForm;

namespace DataTable
{
    public class Weapon_Skin_Table : IDataTable
    {
        public enum SkinType
        {
            Non = 0,
            Default = 1,
            Sell = 2,
            Event = 3,
        }

        /// <summary>
        /// Keyed by Weapon_Skin_Idx, so a repeated index makes Add in Set throw.
        /// </summary>
        Dictionary<int, DataForm.Weapon_Skin_Table> _data = new Dictionary<int, DataForm.Weapon_Skin_Table>();

        public Weapon_Skin_Table() { }
        public void Reset()
        {
            _data.Clear();
            Set();
        }
        public void Set() 
        {
            if (_data.Count > 0)
                return;
            
            ZeroFormatterLoader<Model.Weapon_Skin_Table, Model.Weapon_Skin_TableList> loader = new ZeroFormatterLoader<Model.Weapon_Skin_Table, Model.Weapon_Skin_TableList>();
            List<Model.Weapon_Skin_Table> dataList = loader.Deserialize(eTableDataName.Weapon_Skin_Table.ToString());
            dataList.ForEach(obj =>
            {
                DataForm.Weapon_Skin_Table data = new DataForm.Weapon_Skin_Table();
                data._table = obj;
                // An unloaded string table or a missing name row leaves SkinName empty rather than
                // failing.
                data.SkinName = DataString._BaseString.GetString(eStringTableName.String_Skin_Name, obj.Weapon_Skin_Idx);

                _data.Add(obj.Weapon_Skin_Idx, data);
            });
        }

        public List<DataForm.Weapon_Skin_Table> GetSkinList(int nameIdx)
        {
            List<DataForm.Weapon_Skin_Table> skinList = new List<DataForm.Weapon_Skin_Table>();

            // Scans every skin and returns a new list of those whose Hero_Idx equals nameIdx. The
            // list is empty when none match.
            foreach (DataForm.Weapon_Skin_Table weaponSkin in _data.Values)
            {
                if (weaponSkin._table.Hero_Idx == nameIdx)
                {
                    skinList.Add(weaponSkin);
                }
            }

            return skinList;
        }
        /// <summary>
        /// Returns null for an unknown skin index.
        /// </summary>
        public Model.Weapon_Skin_Table GetSkinInfo(int skinIdx)
        {
            if (_data.ContainsKey(skinIdx))
                return _data[skinIdx]._table;

            return null;
        }

        public Model.Weapon_Skin_Table GetDefaultSkinInfo(eUnitName name)
        {
            // Returns the first default skin met in dictionary enumeration, so a hero with several
            // default rows gets whichever comes first.
            foreach (DataForm.Weapon_Skin_Table weaponSkin in _data.Values)
            {
                if (weaponSkin._table.Hero_Idx == (int)name && IsDefaultWeaponSkin(weaponSkin._table))
                {
                    return weaponSkin._table;
                }
            }

            return null;
        }
        public int GetDefaultSkinIndex(eUnitName name)
        {
            foreach (DataForm.Weapon_Skin_Table weaponSkin in _data.Values)
            {
                if (weaponSkin._table.Hero_Idx == (int)name && IsDefaultWeaponSkin(weaponSkin._table))
                {
                    return weaponSkin._table.Weapon_Skin_Idx;
                }
            }
            // A result of 0 (SkinType.Non) signals that the hero has no default skin.
            return (int)SkinType.Non;
        }

        public int GetHeroIdx(int itemIdx)
        {
            foreach (DataForm.Weapon_Skin_Table weaponSkin in _data.Values)
            {
                if (weaponSkin._table.Material_Item_Idx == itemIdx)
                {
                    return weaponSkin._table.Hero_Idx;
                }
            }

            // The same 0 sentinel is returned for an item that is not the material of any skin.
            return (int)SkinType.Non;
        }

        public bool IsDefaultWeaponSkin(Model.Weapon_Skin_Table weaponSkilTable)
        {
            return ((int)SkinType.Default == weaponSkilTable.Weapon_Skin_Type);
        }

        public bool IsShowWeaponSkin(int skinTypeIdx)
        {
            // Only sold and event skins count as shown. Default and Non types give false.
            if (((int)SkinType.Sell == skinTypeIdx) || ((int)SkinType.Event == skinTypeIdx))
                return true;

            return false;
        }

        public bool IsEventWeaponSkin(int skinTypeIdx)
        {
            if ((int)SkinType.Event == skinTypeIdx)
                return true;

            return false;
        }
    }
}
