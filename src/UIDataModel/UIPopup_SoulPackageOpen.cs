/*
 * Shows one cell in a grid of selectable hero-material items. Each cell is bound to a
 * SoulPackageItemInfo, which pairs a box-table row with a selection flag. SetBaseGridData passes
 * the object to SetUI. SetUI treats a row Idx of -1 as an empty slot; otherwise it fills the icon,
 * stars, role, element and tier from the item-header and stats tables. SetSelect writes the flag
 * back into the shared info object, so whoever owns the data sees the same state the cell shows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UIDataModel
{
    public class SoulPackageItemInfo
    {
        public Model.Item_Box_Table _table;
        public bool _isSelect;
    }

    public class SoulPackageSelectItem : UIGridBaseItem
    {
        public UnitIconModelBase _heroInfo;
        public UIItemObject _itemInfo;
        public UISprite _heroType;
        public UISprite _sprTier;
        public UISprite _sprElement;
        public List<GameObject> _starObjList;
        public GameObject _select;
        public GameObject _blankSlot;    // 빈 슬롯 표시
        public GameObject _nonBlankOffSet;
        SoulPackageItemInfo _data;

        public SoulPackageItemInfo GetData()
        {
            return _data;
        }

        public override long SetBaseGridData(object data)
        {
            return SetUI(data as SoulPackageItemInfo);
        }

        /// <summary>
        /// Returns -1 for a blank slot and the row's Idx otherwise. A blank row skips every table
        /// lookup.
        /// </summary>
        long SetUI(SoulPackageItemInfo data)
        {
            _data = data;

            if (data._table.Idx == -1)
            {
                SetBlankSlot(true);
                return -1;
            }

            // 아이템이 있는 경우 테이블 정보 셋팅
            DataForm.ItemEtcMaterial hero = DataForm.ItemHeader.GetItemHeader(data._table.Item_Idx) as DataForm.ItemEtcMaterial;
            // The item's Item_Value_Cnt is cast to eUnitName to find the hero's stats row. The
            // header for Item_Idx must therefore be an ItemEtcMaterial whose value holds a unit
            // id.
            DataForm.BaseStats heroStats = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)hero.Item_Value_Cnt);

            _itemInfo.SetCommonStyle(data._table.Item_Idx, 0, eBattleModeType.Non);
            _itemInfo.SetActiveCountLabel(false);
            BLUtils.SetStarGrade(_starObjList, hero.Star_Idx);
            BLUtils.SetupHeroRoleIcon(_heroType, heroStats.Role_Idx);
            BLUtils.SetupElementSpr(_sprElement, heroStats.Element);
            BLUtils.SetupTierSpr(_sprTier, heroStats.Tier);

            // 선택되어 있는지 체크
            SetSelect(data._isSelect);
            SetBlankSlot(false);
            return data._table.Idx;
        }

        public void SetBlankSlot(bool isBlank)
        {
            BLUtils.SetGameObjectActive(_blankSlot, isBlank);
            BLUtils.SetGameObjectActive(_nonBlankOffSet, !isBlank);
        }

        public void SetSelect(bool isSelect)
        {
            // Writing to the shared object means a later SetUI on the same data restores this
            // selection.
            _data._isSelect = isSelect;
            BLUtils.SetGameObjectActive(_select, isSelect);
        }
    }
}
