/*
 * Shows a festival event popup with day tabs (_toggleTab) and per-day detail tabs (_tabDetail),
 * and lists the missions of the selected pair in a grid. _curTabIdx and _curDetailTabIdx are
 * 1-based indexes. They are set through SetCurTabIdx and passed to
 * Festival_Event_Table.GetDataList to choose the rows. Checking a day tab resets the detail index
 * to 1 and rebuilds the detail tabs. A coroutine then waits for the first detail toggle to become
 * active, reads its number from its name and fills the grid. Claiming all rewards collects the
 * claimable rows and sends their ids to the server. On success it refreshes the grid and notices,
 * then shows a popup with the rewards summed per item.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_Pop_Event_Festival : UI_Pop_Event_Base_Single
{
	public UIBaseGrid _baseGrid;
	public ui_tab_button[] _tabDetail;
	public ui_tab_Value_button[] _toggleTab;
	public UILabel _lblTime;
	public GameObject _objFinalNoti;

	/// <summary>
	/// 1-based day tab index, used as the first key for Festival_Event_Table lookups and for
	/// category notices.
	/// </summary>
	int _curTabIdx;
	int _curDetailTabIdx; // 일차 미션에 대한 상세 표시 

	// 버튼 상태 
	enum eButtonState
	{
		Lock,
		deActive,
		Active,
		Max,

	}
	#region Artic & Loby & Shop UI Interface
	public override void Setup()
	{
		UpdateLabel();
		// Starts on day 1, detail 1. Setup does not fill the grid itself; UpdateGrid runs when a
		// tab handler selects a detail tab.
		SetCurTabIdx( 1, 1 );
		UpdateTab();
		UpdateNoti();
	}
	public override void UpdateGrid()
	{
		ArrayList arList = new ArrayList();
		var table = GameData.GetTable<DataTable.Festival_Event_Table>();
		// A null list leaves arList empty, so the grid is cleared rather than kept.
		var list = table.GetDataList( _curTabIdx, _curDetailTabIdx );

		if( list != null )
		{
			// Higher _sort values come first, e.g. rows with _sort 3, 1 and 2 show in the order 3,
			// 2, 1.
			var orderByList = from item in list orderby item._sort descending select item;

			foreach( var group in orderByList )
			{
				// Each row gets OnClickClose so a grid item can close this popup.
				group._OnClose = OnClickClose;
				arList.Add( group );
			}
		}

		_baseGrid.SetData( arList );
	}
	#endregion

	#region UI 갱신 

	public void UpdateLabel()
	{
		// Uses the event data fetched with id 6, the same id OnClickGetAllRewards sends with its
		// reward request.
		var eventData = SingletonMono<EventController>.Instance.GetData( 6 );
		// 이벤트 진행 시간 
		System.DateTime dtStartTime = BLUtils.UnixTimeStampToLocalDateTimeForDB( eventData.event_progress_start_time );
		System.DateTime dtEndTime = BLUtils.UnixTimeStampToLocalDateTimeForDB( eventData.event_progress_end_time );
		// Placeholder tokens and values alternate in the array: the start month and day fill
		// value1 and value2, and the end month and day fill value3 and value4.
		_lblTime.text = DataString.GetUIString( "Daily_connect_reward_string_ui1", new string[] { "<>value1<>", dtStartTime.Month.ToString(), "<>value2<>", dtStartTime.Day.ToString(),
																								  "<>value3<>", dtEndTime.Month.ToString(), "<>value4<>", dtEndTime.Day.ToString() } );
	}

	/// <summary>
	/// 선택된 일차탭에 맞게 상세 탭 갯수 변경 
	/// </summary>
	/// <param name="tabIdx"></param>
	void UpdateDetailTab( int tabIdx )
	{
		// All detail tabs are hidden first, so tabs from a previously selected day with more
		// entries don't stay visible.
		for( int i = 0; i < _tabDetail.Length; i++ )
		{
			_tabDetail[i].SetActive( false );
		}

		var table = GameData.GetTable<DataTable.Festival_Event_Table>();

		var detailList = table.GetDataTabList( tabIdx );

		int temp = 0;
		// Entry k of GetDataTabList turns on _tabDetail[k] and labels it with the quest title
		// looked up by that entry's Clear_Type_Idx.
		detailList.ForEach( delegate (DataForm.Festival_Event_Table obj)
		{
			string str = DataString._BaseString.GetString( eStringTableName.String_Event_Quest_Title, (int)obj.Clear_Type_Idx );
			_tabDetail[temp].SetActive( true );
			_tabDetail[temp].SetLabel( str );
			// Only the first tab is checked, which matches the detail index 1 that TabShow sets.
			_tabDetail[temp].SetToggle( temp == 0 ? true : false );
			++temp;
		} );


	}

	/// <summary>
	/// 일차 버튼탭 갯수 변경 
	/// </summary>
	void UpdateTab()
	{
		for( int i = 0; i < _toggleTab.Length; i++ )
		{
			// 버튼 닫음
			_toggleTab[i].SetActive( false );
		}
		// 탭갯수 설정
		var table = GameData.GetTable<DataTable.Festival_Event_Table>();
		// Stops at the table's count, and shows only the first Get_oepnCategory tabs.
		for( int i = 0; i < _toggleTab.Count(); i++ )
		{
			if( table.GetCount() <= i )
			{
				break;
			}
			// 오픈된 갯수에 따른 버튼 드로잉, 내부에서 결정
			if( i < table.Get_oepnCategory() )
			{
				_toggleTab[i].SetActive( true );
				// 3차 미션 서버 이벤트 시작 조건 연결
				_toggleTab[i].SetLock( QueryData._EventInfo._EventFestivalInfo.day_count <= i );
			}
			else
			{
				_toggleTab[i].SetActive( false );
			}
		}
	}


	#endregion

	#region 이벤트
	public void TabShow( bool inChecked, string tabName )
	{
		// Unchecked notifications are ignored, so only the newly checked tab drives the refresh.
		if( !inChecked )
		{
			return;
		}
		SetCurTabIdx( TabNameToNumber( tabName ), 1 );

		UpdateDetailTab( _curTabIdx );
		GoDetailTab( _curTabIdx, _curDetailTabIdx );
		UpdateCategoryNoti();
	}
	// 눌러도 비활성 
	public void OnClickLock( string day )
	{
		// Uses the last '_'-separated part as the day shown in the dialogue, e.g. "Day_3" gives
		// "3".
		string[] str = day.Split( '_' );
		BLUtils.CreateDialoguePopInstance( DataString.GetUIString( "Festival_Days_Open", new string[] { "<>Value<>", str[str.Length-1] } ) );
	}

	#endregion

	#region 매니저 로직

	void SetCurTabIdx( int tabIdx, int detailTabIdx )
	{
		_curTabIdx = tabIdx;
		_curDetailTabIdx = detailTabIdx;
	}

	/// <summary>
	/// 선택된 일차 탭으로 이동 
	/// </summary>
	public void GoDetailTab( int tabIdx, int detailTabIdx )
	{
		// detailTabIdx is 1-based, so detail 1 maps to _tabDetail[0]. The coroutine is needed
		// because UpdateDetailTab has just activated that tab.
		StartCoroutine( IEnum_GoDetailTab( _tabDetail[detailTabIdx - 1]._toggle ) );
	}

	public IEnumerator IEnum_GoDetailTab( UIToggle toggle )
	{
		// Polls once per frame until the toggle is active in the hierarchy, then takes the detail
		// index from the toggle's name instead of the argument.
		while( true )
		{
			if( toggle.gameObject.activeInHierarchy )
			{
				break;
			}
			yield return null;
		}
		SetCurTabIdx( _curTabIdx, TabNameToNumber( toggle.name ) );
		UpdateGrid();
	}

	public void OnClickDetailTab( bool inChecked, string tabName )
	{
		int index = TabNameToNumber( tabName );
		if( !inChecked )
		{
			return;
		}
		// Re-checking the current detail tab does not rebuild the grid.
		if( index == _curDetailTabIdx )
		{
			return;
		}
		SetCurTabIdx( _curTabIdx, TabNameToNumber( tabName ) );
		UpdateGrid();

	}

	// 최종 수령 보상 
	public void OnClickLastReward()
	{
		GameObject obj = BLUtils.CreateGameObjectWithParent( UIPopup.Instance.GetPopLayerObject( UIPopup.ePopLayer.Layer_1 ), ConstValues.ResName._resPopFinalReward );
		UI_Pop_Final_Reward final = obj.GetComponent<UI_Pop_Final_Reward>();

		// Lets the final reward popup refresh the final notice after its reward is received.
		final.RegisterGetCallBack( UpdateFinalNoti );

		final.Create();


	}

	// 전체 수령 가능한 보상 
	public void OnClickGetAllRewards()
	{
		// Builds ids with a trailing comma, e.g. rows 101 and 102 give "101,102,". The list keeps
		// the same ids as ints for the result popup.
		string check_idx_list = string.Empty;
		List<int> checkIdxLst = new List<int>();
		var table = GameData.GetTable<DataTable.Festival_Event_Table>();
		var list = table.GetDataList( _curTabIdx, _curDetailTabIdx );

		// 보상 타입에 따른 수령 가능 상태
		list.ForEach(
			delegate ( DataForm.Festival_Event_Table obj )
			{
				// Only rows whose isNoti is true count as claimable.
				if( obj.isNoti() )
				{
					check_idx_list += obj.Festival_Event_Idx.ToString() + ',';
					checkIdxLst.Add( obj.Festival_Event_Idx );
				}
			}
		);


		string message = string.Empty;
		// 보상이 없다는 팝업
		if( string.IsNullOrEmpty( check_idx_list ) )
		{
			message = DataString.GetUIString( "Event_Complete_All_Error" );
			BLUtils.CreateDialoguePopInstance( message );
			return;
		}

		// 서버는 event_index로 체크함.
		Network.ServerControl._RealServer.EventReward( delegate ( string result )
		{
			UpdateGrid();
			UpdateNoti();
			UIManager._Instance.UpdateTopMenu();

			// The popup is built from checkIdxLst, which is captured before the request, so it
			// shows exactly the rows that were sent.
			CreateGetEventItemPop( checkIdxLst );
		}, 6, check_idx_list );
	}

	/// <summary>
	/// Merges rewards by item id. For example, two rows giving item 500 x10 and x5 become one entry
	/// of 15. Null slots and id 0 are skipped.
	/// </summary>
	void CreateGetEventItemPop( List<int> checkIdxLst )
	{
		List<PacketModel.ItemInfo> infos = new List<PacketModel.ItemInfo>();
		var table = GameData.GetTable<DataTable.Festival_Event_Table>();

		checkIdxLst.ForEach( delegate ( int obj )
		{
			DataForm.Festival_Event_Table data = table.GetData( obj );

			for( int i = 0; i < data.Reward_Item.Length; i++ )
			{
				if( data.Reward_Item[i] == null )
					continue;

				int itemID = data.Reward_Item[i].Reward_Item_Idx;
				int itemCnt = data.Reward_Item[i].Reward_Item_Cnt;

				if( itemID == 0 )
					continue;

				PacketModel.ItemInfo item = infos.Find( val => val.item_index == itemID );
				if( item == null )
				{
					item = new PacketModel.ItemInfo();
					item.item_index = itemID;
					item.item_count = itemCnt;
					infos.Add( item );
				}
				else
				{
					item.item_count += itemCnt;
				}
			}
		} );

		UIManager._Instance.CreatePackageItemPopupRewardGet( infos );
	}


	int TabNameToNumber( string name )
	{
		// "Tab_3" gives 3. A name without '_' gives 1. Only the second part is read, so "Tab_3_x"
		// also gives 3. A non-numeric second part makes Convert.ToInt32 throw FormatException.
		string[] arStr = name.Split( '_' );
		if( arStr == null )
		{
			return 1;
		}
		else if( arStr.Length < 2 )
		{
			return 1;
		}

		return System.Convert.ToInt32( arStr[1] );
	}

	public void UpdateDayNoti()
	{
		for( int i = 0; i < _toggleTab.Length; i++ )
		{
			// Day numbers passed to the notice manager are 1-based (i + 1).
			_toggleTab[i]._notice.SetActive( SingletonMono<EventNoticeManager>.Instance.IsFestivalNoti( i + 1 ) );
		}
	}

	public void UpdateCategoryNoti()
	{
		for( int i = 0; i < _tabDetail.Length; i++ )
		{
			// Category notices depend on the current day tab, so this is rerun after each day
			// change in TabShow.
			_tabDetail[i]._notice.SetActive( SingletonMono<EventNoticeManager>.Instance.IsFestivalNoti( _curTabIdx, i + 1 ) );
		}
	}

	public void UpdateFinalNoti()
	{
		_objFinalNoti.SetActive( SingletonMono<EventNoticeManager>.Instance.IsFestivalFinalNoti() );
	}

	public void UpdateNoti()
	{
		UpdateDayNoti();
		UpdateCategoryNoti();
		UpdateFinalNoti();
	}


	#endregion
}
