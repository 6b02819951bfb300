/*
 * Lets the player pick how many of one owned box or package item to open, asks the server to open
 * that many, and shows what came out. Setup clamps the owned count to a balance-table maximum and
 * registers the back key. For choice boxes SetChoiceBox must come after Setup, because it reads
 * the maximum that Setup stored. Holding the plus or minus button keeps stepping the count
 * whenever Update's timer passes the delay. After a package or random box opens,
 * CheckContinueGetPackageItem pages through the server's results six at a time, then runs the
 * finish callback and destroys the popup.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIPopPacekageUse : UIBaseModel
{
	public UIDataModel.UIItemListObject _item;
	public UITweenScore _tweenUseCount;
	public UILabel _labelCurrentUseCount;
	public GameObject _btnIncrease;
	public GameObject _btnDecrease;
	public TweenScale _tweenIncrease;
	public TweenScale _tweenDecrease;

	/// <summary>
	/// Item indices already shown in a reward popup for the current open; cleared when each open
	/// response arrives so paging restarts from the first result.
	/// </summary>
	private List<int> _showGetItemList = new List<int>( );

	DataForm.ItemHeader _targetItem;
	private int _currentUseCount;
	private int _totalHaveCount;
	/// <summary>
	/// Upper bound for a single open; Setup replaces this default with the balance-table value, and
	/// both Setup and SetChoiceBox clamp the owned count to it.
	/// </summary>
	private int _maxUseCount = 10;

	private bool _isIncrease;
	private bool _isDecrease;
	private bool _isChoiceBox;
	private int _packageIdx;

	public float _onPressDelay = 0.2f;
	/// <summary>
	/// Seconds gathered since the last step while a button is held; after each step it is reset to
	/// one frame's delta rather than zero.
	/// </summary>
	private float _pressTime;

	private Action _onSellFinsh;

	public void Setup( DataForm.ItemHeader target, Action onSellFinsh )
	{
		_maxUseCount = GameData.GetBalanceTableValueByInt( DataForm.Balance.Box_Open_Max );

		_targetItem = target;
		
		_onSellFinsh = onSellFinsh;

		// Clamp example: with 25 owned and a maximum of 10, the limit and the starting count both
		// become 10; with 3 owned, both become 3.
		_totalHaveCount = ( _targetItem._HaveCount < _maxUseCount ) ? _targetItem._HaveCount : _maxUseCount;

		_currentUseCount = _totalHaveCount;

		SetItem( _targetItem );

		SetCurrentSellCount( _currentUseCount );

		RegistBtn();

		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey( BtnExit );
	}

	public void SetChoiceBox( int packacgeIdx, bool isChoiceBox )
	{
		_packageIdx = packacgeIdx;
		_isChoiceBox = isChoiceBox;

		PacketModel.SubItemInfo subItemInfo = null;
		// For a choice box the limit comes from the owned count of the package itself, looked up
		// by _packageIdx, not from the target item passed to Setup.
		subItemInfo = QueryData._HeroInfo.GetItemData( _packageIdx );
		_totalHaveCount = ( subItemInfo._itemHeader._HaveCount < _maxUseCount ) ? subItemInfo._itemHeader._HaveCount : _maxUseCount;
		_currentUseCount = _totalHaveCount;
		SetCurrentSellCount( _currentUseCount );
	}

	void SetItem( DataForm.ItemHeader header )
	{
		_item.SetSellInfo( header, UIDataModel.eItemDetailType.useItem );
	}

	void SetCurrentSellCount( int count )
	{
		_labelCurrentUseCount.text = BLUtils.SetCommaString(count);
	}

	void RegistBtn()
	{
		UIEventListener.Get(_btnIncrease).onPress += BtnIncrease;
		UIEventListener.Get(_btnDecrease).onPress += BtnDecrease;
	}

	private void UpdateUI()
	{
		SetCurrentSellCount( _currentUseCount );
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

	public void BtnUse()
	{
		// No request is sent when the count is zero, is above the clamped limit, or nothing is
		// owned.
		if ( _currentUseCount > _totalHaveCount || _currentUseCount == 0 || _totalHaveCount == 0 )
		{
			return;
		}

		if ( _isChoiceBox )
		{
			int _itemHaveCount = _targetItem._HaveCount;

			// The choice-box path shows one reward popup for the chosen item with the chosen
			// count, then runs the finish callback and closes without paging results.
			Network.ServerControl._RealServer.ItemChoiceItemBoxOpen( _packageIdx, _currentUseCount, _targetItem._SlotOrder, ( string result ) =>
			{
				CreateRewardPopup(_targetItem._item_Idx, _currentUseCount);

				if ( _onSellFinsh != null )
				{
					_onSellFinsh( );
				}

				BtnExit( );
			} );
		}
		else
		if ( _targetItem._item_Type_Idx == eItem_Type_Idx.Package )
		{
			// The owned count is captured before the request so the local inventory can be lowered
			// by the opened amount on response; for example, 7 owned and 3 opened leaves 7 - 3 =
			// 4.
			int _itemHaveCount = _targetItem._HaveCount;

			Network.ServerControl._RealServer.NormalPackageItemOpen( _targetItem._item_Idx, _currentUseCount, (string result) =>
			{
				_showGetItemList.Clear( );

				QueryData._HeroInfo.UpdateItem( _targetItem._item_Idx, _itemHaveCount - _currentUseCount );

				CheckContinueGetPackageItem( );
			} );
		}
		else
		if ( _targetItem._item_Type_Idx == eItem_Type_Idx.Box_Random )
		{
			Network.ServerControl._RealServer.ItemRandomBoxOpen( _targetItem._item_Idx, _currentUseCount, (string result) =>
			{
				_showGetItemList.Clear( );

				CheckContinueGetPackageItem( );
			} );
		}
	}

	/// <summary>
	/// Shows the next batch of results not yet shown. Each reward popup's close callback calls this
	/// method again, so batches chain until none are left; only then does the finish callback run
	/// and the popup close. For example, 14 result entries give popups of 6, 6 and 2 before
	/// exiting.
	/// </summary>
	void CheckContinueGetPackageItem( )
	{
		List<int> itemIdxList = new List<int>( );
		List<int> itemCountList = new List<int>( );

		GetPackageResultItem( ref itemIdxList, ref itemCountList );

		if ( itemIdxList.Count != 0 )
		{
			UIPopRewardGet reward = UIManager._Instance.CreateRewardPop( eRewardType.Item, eRewardTitle.congratulations, () => { CheckContinueGetPackageItem(); }, UIPopup.ePopLayer.Layer_1 );
			reward._RewardModel.SetRewardComment( DataString.GetUIString( "inven_item_packagebox_reward" ), string.Empty, string.Empty );
			reward._RewardModel.SetItem( itemIdxList.ToArray( ), itemCountList.ToArray( ), eBattleModeType.Non );

			string btnLabel = DataString.GetUIString( "common_pop_button_ok_button" );
			reward._RewardModel.SetBtnLabel( btnLabel );
		}
		else
		{
			if ( _onSellFinsh != null )
			{
				_onSellFinsh( );
			}

			BtnExit(); 
		}
	}

	/// <summary>
	/// Appends up to six result entries whose item_index has not been shown and marks them as
	/// shown. The loop keeps walking past the cap without adding, and two entries that share an
	/// item_index show only the first.
	/// </summary>
	void GetPackageResultItem( ref List<int> itemIdxList, ref List<int> itemCountList )
	{
		Dictionary<int, PacketModel.SubItemInfo> _packageResultDic = QueryData._HeroInfo.GetPackageItemDic( );

		int openCount = 0;
		int restirctionOpenCount = 6;

		foreach ( PacketModel.SubItemInfo subItemInfo in _packageResultDic.Values )
		{
			if ( !_showGetItemList.Contains( subItemInfo.item_index ) &&
				 openCount < restirctionOpenCount )
			{
				itemIdxList.Add( subItemInfo.item_index );
				itemCountList.Add( subItemInfo.item_count );

				_showGetItemList.Add( subItemInfo.item_index );

				openCount++;
			}
		}
	}

	/// <summary>
	/// Resets the limit to the full owned count without the balance clamp and the selection to one,
	/// or zero if nothing is owned. It then refreshes the item, the top menu and the label, and
	/// runs the finish callback.
	/// </summary>
	void UpdateAll()
	{
		_totalHaveCount = _targetItem._HaveCount;
		_currentUseCount = ( _totalHaveCount <= 0 ) ? 0 : 1;

		UIManager._Instance.UpdateTopMenu();

		SetItem( _targetItem );

		UpdateUI();

		if ( _onSellFinsh != null )
		{
			_onSellFinsh( );
		}
	}

	/// <summary>
	/// Bound to the button's press event: a press steps once at once and sets the hold flag that
	/// Update reads, and release clears it.
	/// </summary>
	public void BtnIncrease( GameObject go, bool isPress )
	{
		_isIncrease = isPress;

		if( _isIncrease )
		{
			IncreaseCount();
		}
	}

	private void IncreaseCount()
	{
		if( _currentUseCount < _totalHaveCount )
		{
			BLUtils.PlayTween( _tweenIncrease );

			++_currentUseCount;
			UpdateUI();

			_pressTime = Time.deltaTime;
		}
	}

	public void BtnDecrease( GameObject go, bool isPress )
	{
		_isDecrease = isPress;

		if( _isDecrease )
		{
			DecreaseCount();
		}
	}

	private void DecreaseCount()
	{
		// The minus button never takes the count below one.
		if( _currentUseCount > 1 )
		{
			BLUtils.PlayTween( _tweenDecrease );
			--_currentUseCount;
			UpdateUI();

			_pressTime = Time.deltaTime;
		}
	}

	/// <summary>
	/// Hold-to-repeat: with the 0.2 second delay at 60 frames per second, the count steps again
	/// about every twelfth frame. If both flags are set, decrease wins.
	/// </summary>
	private void Update()
	{
		if( _isDecrease || _isIncrease )
		{
			_pressTime += Time.deltaTime;

			if( _pressTime > _onPressDelay )
			{
				_pressTime = Time.deltaTime;

				if( _isDecrease )
				{
					DecreaseCount();
				}
				else if( _isIncrease )
				{
					IncreaseCount();
				}
			}
		}
	}

	public void BtnAll()
	{
		_currentUseCount = _totalHaveCount;
		UpdateUI();
	}

	public void BtnExit()
	{
		// The back-key registration made in Setup is removed before destroying, so the back key
		// stops targeting this popup.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey( BtnExit );

		Destroy( this.gameObject );
	}
}
