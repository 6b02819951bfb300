/*
 * Draws one cell of the weapon-skin list from a WeaponSkinInfo and keeps the click callback it is
 * given. SetUIData treats a nonzero skin_idx as summoned and sets the name, icon, background,
 * equip mark, shard gauge, selection, notice mark and grade indicators from that info.
 * SetSummonInfo shows one of two things: the default-weapon marker for a skin owned at level 0, or
 * a gauge comparing held material items with the shard cost of the next level. Select writes the
 * selection back into the shared info object, so the data and the highlight agree. OnClick passes
 * this cell to the stored callback.
 */
using DataForm;
using Model;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;
using Weapon_Skin_Table = DataForm.Weapon_Skin_Table;

namespace UIDataModel
{
    public class WeaponSkinInfo
    {
        /// <summary>
        /// A skin_idx of 0 means not summoned, a skin_use of 1 means equipped, and skin_level
        /// selects the grade indicator.
        /// </summary>
        public HeroWeaponSkinList _packetInfo;
        public Weapon_Skin_Table _tableInfo;
        public bool _isSelect;
    }

    public class WeapoinSkinListItem : MonoBehaviour
    {
        public UISprite _weaponImg;
        public UILabel _weaponName;
        public GameObject _equip;
        public GameObject _select;
        public GameObject _defaultWeapon;

        public GameObject _summonedBg;
        public GameObject _notSummonedBg;

        public GameObject _pieceObject;
        public GameObject _notice;
        public UISlider _weaponSkinPieceGague;
        public UILabel _weaponSkinPieceValue;

        public GameObject _weaponGradeObj;
        public GameObject _skinUpgradeEff;
        public List<GameObject> _weaponSkinGrade;

        /// <summary>
        /// This is public so that a click callback, which receives the cell, can read the skin data
        /// behind it.
        /// </summary>
        public WeaponSkinInfo _weaponSkinInfoData;

        private Action<WeapoinSkinListItem> _onclick;

        public void SetUIData(WeaponSkinInfo info, Action<WeapoinSkinListItem> onClick)
        {
            _weaponSkinInfoData = info;

            bool isSummoned = _weaponSkinInfoData._packetInfo.skin_idx != 0;

            _onclick = onClick;
            SetName(_weaponSkinInfoData._tableInfo.SkinName);
            SetWeaponImg(_weaponSkinInfoData._tableInfo._table.Weapon_Icon, isSummoned);
            SetBG(isSummoned);
            // The grade row starts hidden. Only summoned skins reach SetGrade below, and SetGrade
            // may show it again.
            BLUtils.SetGameObjectActive(_weaponGradeObj, false);
            
            SetEquip(_weaponSkinInfoData._packetInfo.skin_use == 1);
            SetSummonInfo();
            Select(info._isSelect);

            BLUtils.SetGameObjectActive(_notice, UIContentChecker.CanWeaponSkinSummonWithUpgradeAble(_weaponSkinInfoData._tableInfo, true, true));

            if (_weaponSkinInfoData._packetInfo.skin_idx != 0)
                SetGrade(_weaponSkinInfoData._packetInfo.skin_level);
        }

        public void Select(bool isSelect)
        {
            // Storing the flag on the info object keeps the selection with the data and not only
            // with the visible highlight.
            _weaponSkinInfoData._isSelect = isSelect;
            _select.SetActive(isSelect);
        }

        public void SetEquip(bool isEquip)
        {
            BLUtils.SetGameObjectActive(_equip, isEquip);
        }

        public void SetGrade(int Grade)
        {
            // A grade of 0 hides the whole grade row.
            BLUtils.SetGameObjectActive(_weaponGradeObj, Grade == 0 ? false : true);
            _weaponSkinGrade.ForEach(obj => BLUtils.SetGameObjectActive(obj, false));
            // Only the indicator at index Grade - 1 is shown, so Grade 3 lights element 2. A grade
            // above the list count lights no indicator, but the row itself stays visible.
            for (int i = 0; i < _weaponSkinGrade.Count; i++)
            {
                if (i + 1 == Grade)
                {
                    BLUtils.SetGameObjectActive(_weaponSkinGrade[i], true);
                }
            }
        }

        private void SetName(string name)
        {
            BLUtils.SetLabelText(_weaponName, name);
        }

        private void SetBG(bool isSummoned)
        {
            BLUtils.SetGameObjectActive(_summonedBg, isSummoned);
            BLUtils.SetGameObjectActive(_notSummonedBg, !isSummoned);
        }

        private void SetWeaponImg(string name, bool isSummoned)
        {
            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasItemGearAccWeapon, _weaponImg, name, false);
        }

        private void SetSummonInfo()
        {

            // A skin that is owned but still at level 0 shows the default-weapon marker with no
            // shard gauge, and the method ends here.
            if(_weaponSkinInfoData._packetInfo.skin_idx != 0 && _weaponSkinInfoData._packetInfo.skin_level == 0)
            {
                BLUtils.SetGameObjectActive(_pieceObject, false);
                BLUtils.SetGameObjectActive(_defaultWeapon, true);
                return;
            }
            else
            {
                BLUtils.SetGameObjectActive(_pieceObject, true);
            }
                
            // A missing item record counts as 0 shards held.
            var itemInfo = QueryData._HeroInfo.GetItemData(_weaponSkinInfoData._tableInfo._table.Material_Item_Idx);
            int item_count = 0;

            if (itemInfo != null)
                item_count = itemInfo.item_count;

            var costTable = GameData.GetTable<DataTable.Weapon_Skin_Upgrade_Cost>();
            // The cost row is for the next level: skin_level + 1 when summoned, or 1 for a first
            // summon. For example, a level-2 skin looks up row 3.
            var curCostInfo = costTable.GetCurrentLevelUpInfo(_weaponSkinInfoData._packetInfo.skin_idx != 0 ? _weaponSkinInfoData._packetInfo.skin_level + 1 : 1);
            // A missing cost row means there is no further level. needCount then stays 0, and the
            // label shows the max text in place of a number.
            int needCount = curCostInfo != null ? curCostInfo.Need_Shard : 0;

            _weaponSkinPieceValue.text = string.Format("{0}/{1}", BLUtils.SetCommaString(item_count),
                needCount == 0 ? DataString.GetUIString("ui_string_max_info_data") : BLUtils.SetCommaString(needCount));

            // For example, 15 held against 20 needed gives 0.75. The rate is forced to 0 when
            // either value is 0, which also avoids dividing by zero.
            float pieceRate = item_count == 0 || needCount == 0 ? 0f : item_count / (float)needCount;
            _weaponSkinPieceGague.value = pieceRate;
            // needCount is checked first, so curCostInfo is read only when a cost row exists. The
            // effect shows once the held count reaches Need_Shard.
            BLUtils.SetGameObjectActive(_skinUpgradeEff, needCount == 0 ? false : curCostInfo.Need_Shard <= item_count);
        }

        /// <summary>
        /// Nothing happens if SetUIData was given no callback.
        /// </summary>
        private void OnClick()
        {
            if (_onclick != null)
                _onclick(this);
        }
    }
}
