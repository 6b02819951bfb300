/*
 * Shows a grid of package items in one of two modes. Setup lists items that were received, while
 * SetupPackageSelect lists a choice package's slots from the box table and lets the player claim
 * one. CreateGrid fills the grid, highlights the first entry and shows its detail; clicking
 * another entry moves the highlight through OnClickItem. A claim either opens one on the server
 * directly or, when more than one of the package is owned, hands off to a UIPopPacekageUse count
 * popup. The owner's callback runs before this popup closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UIPopPackageSelectPopup : UIBaseModel
{
	public UIBaseGrid _itemGird;
	public UIDataModel.UIItemListObject _itemObj;
	public UILabel _itemDesc;

	public GameObject _selectItemObj;
	public GameObject _rewarditemObj;
	public GameObject _selectItemLabel;
	public GameObject _rewarditemLabel;
	public UILabel _labelGetCount;

	DataForm.ItemHeader _selectItem;
	private int _packageIdx;
	private bool _isPackageSelect;
	/// <summary>
	/// Source items for the received-items mode; select mode takes its entries from the box table
	/// instead.
	/// </summary>
	List<PacketModel.ItemInfo> _itemList;

	private Action _onCallBack;

	public override void Exit()
	{
		base.Exit( );
		// Removes the back-key registration that SetupPackageSelect adds.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey( BtnPopUpBack );
	}

	public void Setup( List<PacketModel.ItemInfo> itemList )
	{
		_isPackageSelect = false;

		BLUtils.SetGameObjectActive( _rewarditemObj, !_isPackageSelect );
		BLUtils.SetGameObjectActive(_selectItemObj, _isPackageSelect);
		// The description label is moved under the label object of the active mode so it appears
		// in the visible section.
		BLUtils.SetChildToParent( _itemDesc.gameObject, _rewarditemLabel );

		_itemList = itemList;
		InitGrid();
		CreateGrid();
	}

	public void SetupPackageSelect( int packageIdx, Action onCallBack )
	{
		_onCallBack = onCallBack;

		_isPackageSelect = true;

		BLUtils.SetGameObjectActive( _rewarditemObj, !_isPackageSelect );
		BLUtils.SetGameObjectActive( _selectItemObj, _isPackageSelect );
		BLUtils.SetChildToParent( _itemDesc.gameObject, _selectItemLabel );

		_packageIdx = packageIdx;
		InitGrid();
		CreateGrid();

		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey( BtnPopUpBack );
	}

	private void InitGrid()
	{
		_itemGird._onClickActionGameObject += OnClickItem;
	}

	void SetItemDetail( DataForm.ItemHeader header )
	{
		_itemObj.SetDetail( header, UIDataModel.eItemDetailType.package );

		SetLabelGetCount( header._item_Idx );
	}

	void OnClickItem( GameObject obj )
	{
		UIDataModel.UIItemListObject item = obj.GetComponent<UIDataModel.UIItemListObject>();
		DataForm.ItemHeader header = item._itemHeader;

		if (header == null) return;

		// Clears the previous selection, both its header flag and its highlight if its grid entry
		// can be found, before selecting the new one.
		if( _selectItem != null )
		{
			_selectItem._IsSelected = false;
			UIDataModel.UIItemListObject listItem = FindListItem( _selectItem._item_Idx );
			if ( listItem != null )
			{
				listItem.SetActiveSelect( false );
			}
		}
		
		_selectItem = header;
		item.SetActiveSelect( true );

		SetItemDetail( _selectItem );
	}

	/// <summary>
	/// Linear search of the grid for the first entry whose header has the given item index; returns
	/// null when none match.
	/// </summary>
	private UIDataModel.UIItemListObject FindListItem( int idx )
	{
		List<UIDataModel.UIGridBaseItem> itemList = _itemGird.GetAllItemObject( );

		foreach ( UIDataModel.UIGridBaseItem gridItem in itemList )
		{
			var findItem = gridItem as UIDataModel.UIItemListObject;
			DataForm.ItemHeader itemHeader = findItem._itemHeader;
			if ( itemHeader != null && itemHeader._item_Idx == idx )
			{
				return findItem;
			}
		}
		return null;
	}

	void CreateGrid()
	{
		ArrayList items = new ArrayList();
		if( _isPackageSelect == false )
		{
			foreach ( PacketModel.ItemInfo item in _itemList )
			{
				DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader( item.item_index );
				itemHeader._IsSelected = false;
				items.Add( itemHeader );
			}
		}
		else
		{
			// Select mode reads the package's slots from the box table and keeps each slot order
			// on its header, since the open request passes the chosen slot order.
			List<Model.Item_Box_Table> itemList = GameData.GetTable<DataTable.Item_Box_Table>().FindPackageItemInfo(_packageIdx);
			foreach ( Model.Item_Box_Table item in itemList )
			{
				DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader( item.Item_Idx );
				itemHeader._SlotOrder = item.Slot_Order;
				itemHeader._IsSelected = false;
				items.Add( itemHeader );
			}
		}

		_itemGird.SetData( items );

		{
			// The first grid entry starts selected so the detail panel shows an item before any
			// click.
			List<UIDataModel.UIGridBaseItem> itemGrid = _itemGird.GetAllItemObject( );
			var item = itemGrid[0] as UIDataModel.UIItemListObject;
			item.SetActiveSelect( true );
			_selectItem = item._itemHeader;
			SetItemDetail( _selectItem );
		}
	}

	public void OnClickClose()
	{
		BtnPopUpBack( );
	}

	public void OnClickSelectItem()
	{
		if( _selectItem == null )
		{
			return;
		}

		// Looks up how many of the package itself are owned, not how many of the selected item.
		PacketModel.SubItemInfo packageItem = QueryData._HeroInfo.GetItemData( _packageIdx );

		//사용 개수가 1개 이상인 겨우에 Count 선택이 가능하게.
		if( packageItem != null && packageItem.item_count > 1 )
		{
			CreatePackageUseItemPopup( _selectItem );
			return;
		}

		// Read before the request; the reward popup reports this _HaveCount of the selected item
		// as the amount.
		int count = _selectItem._HaveCount;

		Network.ServerControl._RealServer.ItemChoiceItemBoxOpen( _packageIdx, 1, _selectItem._SlotOrder, ( string result ) =>
		{
			// The owner's callback runs first; then this popup closes, the top menu refreshes and
			// the reward popup opens.
			if ( _onCallBack != null )
			{
				_onCallBack();
			}
			BtnPopUpBack();

			UIManager._Instance.UpdateTopMenu();

			CreateRewardPopup( _selectItem._item_Idx, count );
		} );
	}

	private void CreatePackageUseItemPopup( DataForm.ItemHeader selectItem )
	{
		GameObject go = BLUtils.CreateGameObjectWithParent( UIPopup.Instance.GetPopLayerObject( UIPopup.ePopLayer.Layer_1 ), ConstValues.ResName._resPackageUsePop );
		UIPopPacekageUse useItemPopup = go.GetComponent<UIPopPacekageUse>( );
		// Setup must run before SetChoiceBox because the count popup's clamp uses the maximum that
		// Setup loads; SetChoiceBox then resets the limit from the package's owned count.
		useItemPopup.Setup( selectItem, ( ) => { 
			if ( _onCallBack != null )
			{
				_onCallBack( );
			}
			BtnPopUpBack( ); } );
		useItemPopup.SetChoiceBox( _packageIdx, true );
	}

	private void CreateRewardPopup( int itemidx, int count )
	{
		UIPopRewardGet reward = UIManager._Instance.CreateRewardPop( eRewardType.Item, eRewardTitle.congratulations, () => { return; }, UIPopup.ePopLayer.Layer_1 );

		List<int> list = new List<int>( );
		List<int> list2 = new List<int>( );
		string btnLabel = DataString.GetUIString( "common_pop_button_ok_button" );

		reward._RewardModel.SetRewardComment( DataString.GetUIString("inven_item_packagebox_reward"), string.Empty, string.Empty );
		reward._RewardModel.SetBtnLabel( btnLabel );

		list.Add( itemidx );
		list2.Add( count );
		reward._RewardModel.SetItem( list.ToArray( ), list2.ToArray( ), eBattleModeType.Non );
	}

	private void SetLabelGetCount( int itemIdx )
	{
		PacketModel.SubItemInfo itemInfo = QueryData._HeroInfo.GetItemData( itemIdx );
		// An item with no inventory entry shows a count of zero.
		int countVal = ( itemInfo == null ) ? 0 : itemInfo.item_count;

		_labelGetCount.text = DataString.GetUIString( "soul_havecount_dec", new string[] { "<>EA<>", BLUtils.SetCommaString( countVal ) } );
	}
}
