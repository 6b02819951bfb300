/*
 * Displays one material item cell in a scrolling grid. It shows owned versus required counts, and
 * opens the item-source popup when clicked.
 */
using UnityEngine;

namespace UIDataModel
{
    public class MaterialItemObject_ScrollView : UIGridBaseItem
    {
        public UIItemObject _itemObject;
        public ItemInfo_Scroll _data;

        /// <summary>
        /// Passes grid data through as ItemInfo_Scroll and returns the item index that SetData
        /// produces.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as ItemInfo_Scroll);
        }

        public long SetData(ItemInfo_Scroll data)
        {
            _data = data;

            PacketModel.SubItemInfo havedata = QueryData._HeroInfo.GetItemData(data.ItemIndex);
            // A material that is not owned shows an owned count of 0.
            int count = havedata != null ? havedata.item_count : 0;

            _itemObject.SetupGearMaterial(data.ItemIndex, count, data.ItemCount, OnClcikItem, _data.ShowAddMark);
            return data.ItemIndex;
        }

        private void OnClcikItem(UIItemObject obj)
        {
            var o = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resGetItemPlace);
            var con = o.GetComponent<UIGetPlaceControllor>();
            con.Setup(obj._ItemHeader._item_Idx);
            // While the source popup is active, the top menu is hidden, and it is shown again when
            // the popup reports it is inactive.
            con.RegisterActiveCallback(HideCallBack);
            con.Create();
        }

        private void HideCallBack(bool isActive)
        {
            BLUtils.SetGameObjectActive(UIManager._Instance._TopMenu.gameObject, !isActive);
        }
    }
}
