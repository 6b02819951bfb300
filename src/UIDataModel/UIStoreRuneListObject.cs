/*
 * Grid row that shows one shop rune (crest) entry: its icon, its name, a description with the
 * property tag filled in, its sell price and how many the hero owns. The grid passes data in
 * through SetBaseGridData, and the row keeps that entry so RefreshUI can redraw it later from the
 * same object.
 */
namespace UIDataModel
{
    public class UIStoreRuneListObject : UIGridBaseItem
    {
        public UILabel _crestName;
        public UILabel _crestProperty;
        public UIItemObject _crestItem;        
        public UISprite _costTypeImg;
        public UILabel _costLabel;
        public UILabel _haveCountLabel;        
        private ShopRuneInfo _info;

        public ShopRuneInfo GetInfo()
        {
            return _info;
        }     

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            return SetUI(data as ShopRuneInfo);
        }

        long SetUI(ShopRuneInfo data)
        {
            _info = data;

            // The description template holds a property tag, which is replaced with
            // Crest_Dec_Value so the label shows the actual number.
            var crestStr = data._table._Item_Explain.Replace(GameData.GetTable<DataTable.CrestBase>().GetPropertyTag(), data._table._table.Crest_Dec_Value.ToString());            
            _crestItem.SetCommonStyle(data._table._table.Crest_Idx, 0, eBattleModeType.Non);
            BLUtils.SetLabelText(_crestName, data._table._Item_Name);            
            BLUtils.SetLabelText(_crestProperty, crestStr);
            BLUtils.SetLabelText(_costLabel, data._shopInfo.Sell_Value.ToString());
            // The owned count adds loose copies to copies placed on rune pages. For example, 2
            // loose and 1 on a page shows 3.
            var count = _info._table._HaveCount + _info._runePageEquipCount;
            BLUtils.SetLabelText(_haveCountLabel, count.ToString());            
            return 0;
        }

        public override void RefreshUI()
        {
            // There is nothing to redraw before SetBaseGridData has stored an entry.
            if (_info == null) return;
            SetUI(_info);
        }

    }
}
