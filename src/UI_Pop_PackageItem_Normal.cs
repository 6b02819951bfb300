/*
 * Popup previewing a package or box item's contents, with a receive button. Setup shows the item
 * icon without a count, shows either the OK or the disabled button, and fills the grid with the
 * contents. It also registers the Android back key, which Exit removes. OK runs the exception
 * callback when flagged, otherwise the normal one.
 */
using System;
using DataTable;
using UnityEngine;
using Model;

public class UI_Pop_PackageItem_Normal : UIBaseModel
{
	public UIDataModel.UIItemObject _itemInfo;
	public UIBaseGrid _packageGrid;
	public UIGrid _grid;
	public UIButton _btnOk;
	public UIButton _btnDisable;

	private PacketModel.ItemInfo _info;
	private Action _onOk;
	private Action _exceptionOK;
	private bool _isException;

	public void Setup(PacketModel.ItemInfo info, bool isAbleReceive, Action OnOkCallBack, Action OnExceptionCallBack, bool isException)
	{
		_isException = isException;
		_info = info;
		_onOk = OnOkCallBack;
		_exceptionOK = OnExceptionCallBack;
		_itemInfo.SetCommonStyle(info.item_index, 0, eBattleModeType.Non);
		_itemInfo.SetActiveCountLabel(false);

		BLUtils.SetGameObjectActive(_btnOk.gameObject, isAbleReceive);
		BLUtils.SetGameObjectActive(_btnDisable.gameObject, !isAbleReceive);
		SetGridItem();
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
	}

	private void SetGridItem()
	{
		// Package items list their contents from Item_Package_List; every other type looks up
		// Item_Box_Table by type and index.
		DataForm.ItemHeader dataInfo = DataForm.ItemHeader.GetItemHeader(_info.item_index);

		if (dataInfo._item_Type_Idx == eItem_Type_Idx.Package)
		{
			var itemInfo = GameData.GetTable<DataTable.Item_Package_List>().GetPackageList(dataInfo._item_Idx);
			foreach (Model.Item_Package_List _data in itemInfo)
			{
				var OBJ = BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);
				var _uimodel = OBJ.GetComponent<UIDataModel.UIItemObject>();
				_uimodel.SetCommonStyle(_data.Item_Idx, _data.Item_Cnt, eBattleModeType.Non);
				_uimodel.SetUseToolTip();
				// Lets dragging an icon scroll the list.
				OBJ.AddComponent<UIDragScrollView>();
			}
		}
		else
		{
			var itemInfo = GameData.GetTable<DataTable.Item_Box_Table>().FindPackageItemInfo((int)dataInfo._item_Type_Idx, dataInfo._item_Idx);
			foreach (Model.Item_Box_Table _data in itemInfo)
			{
				var OBJ = BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);
				var _uimodel = OBJ.GetComponent<UIDataModel.UIItemObject>();
				_uimodel.SetCommonStyle(_data.Item_Idx, _data.Item_Cnt, eBattleModeType.Non);
				_uimodel.SetUseToolTip();
				OBJ.AddComponent<UIDragScrollView>();
			}
		}
	}

	public override void Exit()
	{
		base.Exit();

		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
	}

	public void BtnClick_Ok()
	{
		// The exception path needs both the flag and its callback; otherwise it falls through to
		// the normal callback.
		if (_exceptionOK != null && _isException)
		{
			_exceptionOK.Invoke();
			BtnPopUpBack();
			return;
		}

		// With no OK callback, the popup stays open.
		if (_onOk != null)
		{
			_onOk.Invoke();
			BtnPopUpBack();
		}
	}

	public void BtnClick_Cancel()
	{ 
		BtnPopUpBack();
	}
}
