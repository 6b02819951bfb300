/*
 * Fills one shop cell for a weapon-skin material offer. SetBaseGridData receives the grid's row
 * object, casts it to DataForm.Weapon_Skin_Table and stores it in _data, which the owning popup's
 * click handler reads back later. The cell is then filled from the row's _table: the title, the
 * cost-type icon, the item icon, the original and current price, the left sales mark, the discount
 * text and the guild lock. Event weapon skins show the lock in place of the cost icon. The method
 * always returns 0.
 */
using UnityEngine;

namespace UIDataModel
{
    public class UI_Element_WeaponPieceShop : UIGridBaseItem
    {
        public UILabel _title;
        public UILabel _noSaleItemPriceValue;
        public UILabel _topItemEventBuyCount;
        public UILabel _bottomItemBuyCount;
        
        public UIItemObject _itemIcon;
        public UISprite _chargeShopitemIcon;

        public UISprite _cashIcon;
        public UILabel _cashLabel;

        public UILabel _itemOriginValue;
        public UILabel _itemValue;

        public GameObject _leftSalesMark;
        public GameObject _rightSalesMark;
        public UILabel _discountLabel;

        public UILabel _vipBuyLabel;

        public GameObject _soldOut;

        public GameObject _nextVIPSellInfo;
        public UILabel _nextVIPSellInfoLabel;

        public UILabel _monthChargeRemainDay;
        public UILabel[] _eventChargeInfo;

        public GameObject _costInfo;

        public GameObject _guildLock;
        public UILabel _guildOpenLv;
        
        public DataForm.Weapon_Skin_Table _data;

        /// <summary>
        /// If the object is not a Weapon_Skin_Table, the cast yields null and the later read of
        /// data._table fails.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            return SetBaseUI(data as DataForm.Weapon_Skin_Table);
        }

        private long SetBaseUI(DataForm.Weapon_Skin_Table data)
        {
            _data = data;

            SetUpUI(data);

            return 0;
        }

        private void SetUpUI(DataForm.Weapon_Skin_Table data)
        {
            // The whole skin table is needed only to ask whether this row's skin type is an event
            // skin.
            var skinTable = GameData.GetTable<DataTable.Weapon_Skin_Table>();
            var tableData = data._table;
            var _itemHeader = DataForm.ItemHeader.GetItemHeader(tableData.Material_Item_Idx);
            
            // The title is the material item's name followed by "x" and the sell count; a count of
            // 5 gives the name followed by "x5".
            SetTitle($"{_itemHeader._Item_Name}x{tableData.Sell_Count}");

            // The cash label is hidden, so the currency shows only as the icon that
            // Sell_Money_Type selects.
            BLUtils.SetGameObjectActive(_cashLabel.gameObject, false);
            _cashIcon.spriteName = BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)tableData.Sell_Money_Type);

            _itemIcon.SetCommonStyle(_itemHeader._item_Idx, tableData.Sell_Count);

            // Category 0 is passed, so the overload's check for category 2 or 4 fails and the
            // original price stays hidden here even when a discount exists, although its text is
            // still written.
            SetItemOriginValue(0, tableData.Sell_Discount_Rate, tableData.Sell_Oroginal_Cost);
            SetItemValue(tableData.Sell_Cost);

            var isEventWeapon = skinTable.IsEventWeaponSkin(tableData.Weapon_Skin_Type);

            // The left mark is shown only when Sales_Left_Icon_Type is exactly 1; the right mark
            // is always hidden in this cell.
            BLUtils.SetGameObjectActive(_leftSalesMark, tableData.Sales_Left_Icon_Type == 1);
            BLUtils.SetGameObjectActive(_rightSalesMark, false);

            // An event skin shows the guild lock and drops the cost icon; the popup refuses to buy
            // these skins using the same IsEventWeaponSkin check.
            BLUtils.SetGameObjectActive(_guildLock, isEventWeapon);
            BLUtils.SetGameObjectActive(_cashIcon.gameObject, !isEventWeapon);

            // The bottom count label is cleared for every offer.
            SetBottomItemInfo(string.Empty);            

            SetDiscount(tableData.Sell_Discount_Rate);
        }

        private void SetTitle(string str)
        {
            BLUtils.SetLabelText(_title, str);
        }

        private void SetTopItemInfo(string str)
        {
            BLUtils.SetLabelText(_topItemEventBuyCount, str);
        }

        private void SetBottomItemInfo(string str)
        {
            BLUtils.SetLabelText(_bottomItemBuyCount, str);
        }

        /// <summary>
        /// The label is visible only when the rate is nonzero and the category is 2 or 4. Rate 20
        /// with category 2 shows it, and rate 20 with category 0 hides it. The comma-formatted text
        /// is written either way.
        /// </summary>
        private void SetItemOriginValue(int storeCategoryIdx, int discountRate, int value)
        {
            BLUtils.SetGameObjectActive(_itemOriginValue.gameObject, discountRate != 0 && (storeCategoryIdx == 2 || storeCategoryIdx == 4));
            BLUtils.SetLabelText(_itemOriginValue, BLUtils.SetCommaString(value));
        }

        /// <summary>
        /// This overload shows the original price whatever the discount or category.
        /// </summary>
        private void SetItemOriginValue(int value)
        {
            BLUtils.SetGameObjectActive(_itemOriginValue.gameObject, true);
            BLUtils.SetLabelText(_itemOriginValue, BLUtils.SetCommaString(value));
        }

        /// <summary>
        /// A price of 0 hides the price label. A nonzero price shows the label again.
        /// </summary>
        private void SetItemValue(int value)
        {
            if (value == 0)
            {
                BLUtils.SetGameObjectActive(_itemValue.gameObject, false);
                return;
            }
            BLUtils.SetGameObjectActive(_itemValue.gameObject, true);
            BLUtils.SetLabelText(_itemValue, BLUtils.SetCommaString(value));
        }

        /// <summary>
        /// A zero rate clears the discount label text.
        /// </summary>
        private void SetDiscount(int value)
        {
            if (value == 0)
            {
                BLUtils.SetLabelText(_discountLabel, string.Empty);
                return;
            }

            // A nonzero rate is turned into display text by SetSalePercentString.
            BLUtils.SetLabelText(_discountLabel, BLUtils.SetSalePercentString(value));
        }
    }
}
