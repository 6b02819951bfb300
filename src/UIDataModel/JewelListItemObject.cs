/*
 * A grid cell for one jewel in a list. SetBaseGridData casts the untyped grid item to ItemHeader
 * and passes it to SetData. SetData fills the icon, grade, owned count and selection mark, and
 * returns the item index as the cell's key.
 */
using UnityEngine;
using DataTable;
using DataForm;

namespace UIDataModel
{
    public class JewelListItemObject : UIGridBaseItem
    {
        public UISprite _jewelIcon;
        public UILabel _jewelGrade;
        public UILabel _jewelHaveCount;
        public GameObject _select;

        public DataForm.ItemHeader _data;

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            return SetData(data as ItemHeader);
        }

        public long SetData(ItemHeader data)
        {
            _data = data;
            // The item must actually be a Jewel_Base_Table, because specData is dereferenced on
            // the next lines without a check.
            DataForm.Jewel_Base_Table specData = data as DataForm.Jewel_Base_Table;
            DataForm.ItemHeader.SetItemSpr(_jewelIcon, specData._item_Type_Idx, specData._item_Icon_Name);
            BLUtils.SetLabelText(_jewelGrade, specData._table.Jewel_Grade.ToString());
            BLUtils.SetLabelText(_jewelHaveCount, data._HaveCount.ToString());

            SetSelect(data._IsSelected);
            return specData._item_Idx;
        }

        public void SetSelect(bool isSelect)
        {
            // The selection is written back onto the shared item, so it survives when the grid
            // rebinds this data to another cell.
            _data._IsSelected = isSelect;
            BLUtils.SetGameObjectActive(_select, isSelect);
        }
    }
}
