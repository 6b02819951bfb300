/*
 * Shows a gacha spending-ranking event popup. It displays the event period, single and multi gacha
 * counts and gem prices, the player's rank and value, and the reward for the current rank. It also
 * fills a ranking-list grid, loads a downloaded background, and passes the milestone rewards to
 * _clearManager. SetInfo is the refresh path, run from Setup and again when the summon screen
 * closes. Event data, gacha table rows and rank reward info are cached in private fields on first
 * use. _myRankData is read again on every SetInfo. Buying writes the selection into
 * QueryData._Gacha and checks gems. It then asks for confirmation, sends GachaEventReward, and
 * opens the summon screen while the parent event popup is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using Model;
using DataTable;
using Item_Package_List = Model.Item_Package_List;

public class UI_Pop_Event_Gacha_Ranking : UI_Pop_Event_Base
{
	#region 이펙트 정렬 라벨들.
	public UILabel _periodTextLabel;
	public UILabel _oneButtonCountLabel;
	public UILabel _oneButtonPriceLabel;
	public UILabel _multiButtonCountLabel;
	public UILabel _multiButtonPriceLabel;
	public UILabel _myRankTextLabel;
	public UILabel _myNicknameTextLabel;
	public UILabel _myValueTextLabel;


	#endregion

	#region 기여보상
	public GameObject _rewardGetObj;
	public GameObject _rewardNoneObj;
	public UIDataModel.UIItemObject[] _rewardItem;
	#endregion

	#region 랭킹보상
	public UIBaseGrid _baseGrid;
	public GameObject _backgroundInfoObj;
	#endregion

	#region 기여보상
	public UI_Pop_Event_Gacha_Ranking_Clear _clearManager;

	#endregion

	#region 내부 변수.
	/// <summary>
	/// Lazily filled caches kept for the popup's lifetime. _rankRewardInfo keeps the list object
	/// read first, so if QueryData later points to a new list this popup keeps the old one.
	/// </summary>
	private EventBaseInfo _eventData = null;
	private Dictionary<eGachaStyle, Gacha_Event_Table> _gachaData = null;
	private List<EventSpendRankRewardInfo> _rankRewardInfo = null;
	private EventSpendMyRankData _myRankData = null;
	#endregion


	#region Life-Cycle
	public override void Setup( int eventIdx, UI_Pop_EventSmall parentSmall )
	{
		base.Setup( eventIdx, parentSmall );
		SetInfo();
	}

	/// <summary>
	/// Left empty; the popup is refreshed through SetInfo instead.
	/// </summary>
	public override void RefreshUI()
	{
	}

	#endregion

	#region Event.
	// 보상보기 버튼.
	public void BtnShowReward()
	{
		// With no rank reward rows a dialogue is shown; otherwise the ranking reward popup gets
		// the mode, rank and top-percent value.
		if( GetEventSpendRankRewardInfo().Count <= 0 )
		{
			BLUtils.CreateDialoguePopInstance( DataString.GetUIString( "arena_lobby_not_ranking_reward_info" ) );
		}
		else
		{
			int tempRank = GetEventSpendMyRankData().rank;

			GameObject obj = BLUtils.CreateGameObjectWithParent( UIPopup.Instance.GetPopLayerObject( UIPopup.ePopLayer.Layer_1 ), ConstValues.ResName._resPopPvpWrankingReward );
			UIPopWRankingReward popRanking = obj.GetComponent<UIPopWRankingReward>();
			popRanking.Setup( GetBattleModeType(), tempRank, GetMyRankPersent( tempRank, GetEventSpendMyRankData().max_rank ) );
		}
	}

	// 뽑기 1회.
	public void BtnSingle()
	{
		SetChoiceInfo( eGachaType.SimpleMission, eGachaStyle.Single );
	}

	// 뽑기 10회.
	public void BtnMulti()
	{
		SetChoiceInfo( eGachaType.SimpleMission, eGachaStyle.Multi );
	}

	private void PopExit()
	{
		// Used as the close callback of the not-enough-gems popup. It runs both back handlers
		// before base.Exit.
		ClearBtnPopUpBackReplace();

		BtnPopUpBack();
		base.Exit();
	}
	#endregion

	#region Internal Method.
	private void SetInfo()
	{
		// A fresh instance replaces a null server value, so later .rank, .max_rank and .cur_value
		// reads have an object to use.
		_myRankData = QueryData._EventInfo._EventSpendMyRankData ?? new EventSpendMyRankData();
		SetLabelInfo();
		SetContributionReward();
		SetRewardItem();
		UpdateGrid();
		SetDownLoadTexture( _backgroundInfoObj );
	}

	// 텍스트 정보 세팅.
	private void SetLabelInfo()
	{
		int tempRank = GetEventSpendMyRankData().rank;

		System.DateTime dtStartTime = BLUtils.UnixTimeStampToLocalDateTimeForDB( GetEventData().event_progress_start_time );
		System.DateTime dtEndTime = BLUtils.UnixTimeStampToLocalDateTimeForDB( GetEventData().event_progress_end_time );

		Gacha_Event_Table dataInfo01 = GetSimpleMissionGachaData( eGachaStyle.Single );
		Gacha_Event_Table dataInfo10 = GetSimpleMissionGachaData( eGachaStyle.Multi );

		// Rank 0 is shown as "-", the same value GetMyRankPersent treats as unranked.
		string rankText = tempRank != 0 ? BLUtils.SetCommaString( tempRank ) : "-";

		BLUtils.SetLabelText( _periodTextLabel, string.Format( "{0} ~ {1}",
			BLUtils.DatYearMonDayToString( dtStartTime ),
			BLUtils.DatYearMonDayHourMinToString( dtEndTime ) ) );
		BLUtils.SetLabelText( _oneButtonCountLabel, DataString.GetUIString( "Gacha_Button_Right",
			new string[] { "<>Value1<>", BLUtils.SetCommaString( dataInfo01.Gacha_Count ) } ) );
		BLUtils.SetLabelText( _oneButtonPriceLabel, BLUtils.SetCommaString( dataInfo01.Sell_Cost ) );
		BLUtils.SetLabelText( _multiButtonCountLabel, DataString.GetUIString( "Gacha_Button_Right",
			new string[] { "<>Value1<>", BLUtils.SetCommaString( dataInfo10.Gacha_Count ) } ) );
		BLUtils.SetLabelText( _multiButtonPriceLabel, BLUtils.SetCommaString( dataInfo10.Sell_Cost ) );
		BLUtils.SetLabelText( _myRankTextLabel, string.Format( "{0} {1}", rankText, DataString.GetUIString( "ranking_count" ) ) );
		BLUtils.SetLabelText( _myNicknameTextLabel, QueryData._HeroInfo._MemberInfo.nickname );
		BLUtils.SetLabelText( _myValueTextLabel, BLUtils.SetCommaString( GetEventSpendMyRankData().cur_value ) );
	}

	// 달성보상 세팅
	private void SetContributionReward()
	{
		_clearManager.Setup();
	}

	// 등수에따른 정보 아이템 세팅.
	private void SetRewardItem()
	{
		int myRank = GetEventSpendMyRankData().rank;
		// FindEventSpendRankIdx returns an index into the rank reward info list, or -1 when no
		// bracket matches. In that case only _rewardNoneObj is shown.
		int result = QueryData._EventInfo.FindEventSpendRankIdx( myRank, GetMyRankPersent( myRank, GetEventSpendMyRankData().max_rank ) );
		BLUtils.SetGameObjectActive( _rewardGetObj, result != -1 );
		BLUtils.SetGameObjectActive( _rewardNoneObj, result == -1 );

		if( result != -1 )
		{
			EventSpendRankRewardInfo data = GetEventSpendRankRewardInfo()[result];
			List<Item_Package_List> itemPackageList = GameData.GetTable<DataTable.Item_Package_List>().GetPackageList( data.reward_item_idx );

			// Slot i shows package item i, and the rest are hidden. For example, 3 package items
			// and 5 slots leave slots 3 and 4 hidden.
			for( int i = 0; i < _rewardItem.Length; ++i )
			{
				if( itemPackageList.Count <= i )
				{
					BLUtils.SetGameObjectActive( _rewardItem[i].gameObject, false );
				}
				else
				{
					BLUtils.SetGameObjectActive( _rewardItem[i].gameObject, true );
					_rewardItem[i].SetCommonStyle( itemPackageList[i].Item_Idx, itemPackageList[i].Item_Cnt );
					_rewardItem[i].SetUseToolTip();
				}
			}
		}
	}

	// 랭킹보상 세팅.
	private void UpdateGrid()
	{
		List<EventSpendRankList> tempData = QueryData._EventInfo._EventSpendRankList;
		ArrayList infoList = new ArrayList();

		// Copied into an ArrayList because UIBaseGrid.SetData takes one.
		for( int i = 0; i < tempData.Count; ++i )
		{
			infoList.Add( tempData[i] );
		}

		_baseGrid.SetData( infoList );
	}

	// 배경이미지 교체.
	private void SetDownLoadTexture( GameObject obj )
	{
		// Reuses an existing downloader component or adds one, then passes the image URL and
		// version from the event data.
		DownLoadTextureSave downLoadTex = obj.GetComponent<DownLoadTextureSave>();
		if( downLoadTex == null )
		{
			downLoadTex = obj.AddComponent<DownLoadTextureSave>();
		}
		downLoadTex.AutoDownLoadAndAttachTex( GetEventData().back_img_url, GetEventData().back_img_ver.ToString(), obj );
	}

	// 소환창 들어갈 때 이벤트 통합창 비활성화.
	private void SummonEnter()
	{
		// Unity's object test is false for null or destroyed objects, so a missing parent is
		// skipped.
		if( _parentEventSmall )
		{
			BLUtils.SetGameObjectActive( _parentEventSmall.gameObject, false );
		}
	}

	// 소환창 나갈 때 이벤트 통합창 활성화.
	private void SummonExit()
	{
		if( _parentEventSmall )
		{
			BLUtils.SetGameObjectActive( _parentEventSmall.gameObject, true );

			// Rebuilds all info after summoning so labels and rewards reread QueryData; the top
			// menu style then follows the current scene.
			SetInfo();

			if( SingletonMono<SceneLoader>.Instance.IsMainLobbyScene() )
			{
				UIManager._Instance._TopMenu.ChangeTopMenuStyle( eTopMenuStyle.MainLobby, false );
			}
			else
			{
				UIManager._Instance._TopMenu.ChangeTopMenuStyle( eTopMenuStyle.GuildLobby, false );
				UIManager._Instance.SetGuildLobbyMove( false );
			}
		}
	}

	// 소환 선택된 정보 초기화.
	private void SetChoiceInfo( eGachaType gachaType, eGachaStyle gachaStyle )
	{
		Gacha_Event_Table tempDataInfo01 = GetSimpleMissionGachaData( eGachaStyle.Single );
		Gacha_Event_Table tempDataInfo10 = GetSimpleMissionGachaData( eGachaStyle.Multi );

		QueryData._Gacha._SummonType = gachaType;
		// Count, index and price all come from the same style's table row.
		QueryData._Gacha._SummonCount = gachaStyle == eGachaStyle.Single ? tempDataInfo01.Gacha_Count : tempDataInfo10.Gacha_Count;
		QueryData._Gacha._SummonIndex = gachaStyle == eGachaStyle.Single ? tempDataInfo01.Event_Gacha_Idx : tempDataInfo10.Event_Gacha_Idx;

		QueryData._Gacha._PriceType = eGachaPriceType.Gem;
		QueryData._Gacha._NeedPrice = gachaStyle == eGachaStyle.Single ? tempDataInfo01.Sell_Cost : tempDataInfo10.Sell_Cost;
		// The price type is fixed to gems, and the current gem count is compared with the price.
		// If gems cover it a confirmation is shown; otherwise a need-price popup is shown, with
		// PopExit as its callback.
		QueryData._Gacha._HavePrice = QueryData._HeroInfo._MemberInfo.gem;

		if( QueryData._Gacha._HavePrice >= QueryData._Gacha._NeedPrice )
		{
			CreatePopupQuestion();
		}
		else
		{
			UIManager._Instance.CreateGachaNeedPrice( PopExit );
		}
	}

	// 질문 팝업 생성.
	private void CreatePopupQuestion()
	{
		string _question = DataString.GetUIString( "Gacha_Event_10_PopUp_Info",
			new string[] { "<>Value1<>", BLUtils.SetCommaString( QueryData._Gacha._NeedPrice ), "<>Value2<>", BLUtils.SetCommaString( QueryData._Gacha._SummonCount ) } );

		// Answering No does nothing. Yes sends the request with the stored summon index, and on
		// response opens the summon screen with the exit and enter callbacks and reports the gacha
		// count for quest progress.
		BLUtils.CreateDialoguePopQuestion( UIPopup.ePopLayer.Layer_2, _question, DataString.GetUIString( "Dialogue_Yes" ), DataString.GetUIString( "Dialogue_No" ), ( bool onYes ) =>
		{
			if( !onYes )
				return;

			// 라운드 보상 쿼리 보내는 부분
			Network.ServerControl._RealServer.GachaEventReward( QueryData._Gacha._SummonIndex, ( string resultReward ) =>
			{
				UIManager._Instance.CreateSummon( SummonExit, SummonEnter );
				QuestProcessMgr.Check_Gacha_Complete( QueryData._Gacha._SummonType, QueryData._Gacha._SummonCount );
			} );
		} );
	}

	// 상위(랭킹) 퍼센트 계산.
	private float GetMyRankPersent( float rank, float totalRankers )
	{
		// Unranked (0) returns 0. Otherwise the result is a percentage, e.g. rank 5 of 200 gives
		// 2.5.
		if( rank == 0 )
			return 0;

		return ( rank / totalRankers ) * 100f;
	}

	// 이벤트 정보
	private EventBaseInfo GetEventData()
	{
		if( _eventData == null )
		{
			// Fetched once with event id 20 and reused.
			_eventData = SingletonMono<EventController>.Instance.GetData( 20 );
		}

		return _eventData;
	}

	// 소환(1회, 10회) 가격 정보.
	private Gacha_Event_Table GetSimpleMissionGachaData( eGachaStyle gachaStyle )
	{
		// Both the single and multi rows are loaded together on first call; a later call returns
		// the cached row for either style.
		if( _gachaData == null )
		{
			GachaEventBaseInfo GachaTable = GameData.GetTable<GachaEventBaseInfo>();
			_gachaData = new Dictionary<eGachaStyle, Gacha_Event_Table>
			{
				{ eGachaStyle.Single, GachaTable.GetBaseSimpleMissionGachaData( eGachaStyle.Single ) },
				{ eGachaStyle.Multi, GachaTable.GetBaseSimpleMissionGachaData( eGachaStyle.Multi ) }
			};
		}

		return _gachaData[gachaStyle];
	}

	// 보상 리스트
	private List<EventSpendRankRewardInfo> GetEventSpendRankRewardInfo()
	{
		if( _rankRewardInfo == null )
		{
			_rankRewardInfo = QueryData._EventInfo._EventSpendRankRewardInfo;
		}

		return _rankRewardInfo;
	}

	// 내 랭킹정보.
	private EventSpendMyRankData GetEventSpendMyRankData()
	{
		return _myRankData;
	}

	#endregion
}
