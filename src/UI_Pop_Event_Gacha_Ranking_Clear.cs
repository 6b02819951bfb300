/*
 * Draws the milestone reward track of the spending-ranking event. It shows the slider segments
 * between thresholds, threshold labels and one reward box per milestone. SetChangeData reads the
 * player's current value (cur_value) and how many boxes are already claimed. The slider, labels
 * and box states are all derived from those two numbers. Boxes can only be claimed in order: only
 * the box whose index equals the claimed count can open, and only once the value reaches its
 * threshold. A successful claim shows the reward popup, sends the request, and on response rereads
 * the data and redraws the boxes.
 */
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using Model;
using DataTable;

public class UI_Pop_Event_Gacha_Ranking_Clear : MonoBehaviour
{
	public UISlider[] _slider = null;
	public List<MapClearRewardBox> _rewardBoxList = null;
	public List<UILabel> _displayGiveNums = new List<UILabel>();

	private List<EventSimpleMissionInfo> _eventSimpleMissionInfo = null;
	/// <summary>
	/// Both are set by SetChangeData, and again after each reward response.
	/// </summary>
	private int _currentGiveCount = 0;
	private int _openBoxCount = 0;

	private enum eRewardBoxGrade
	{
		ClassF,
		ClassE,
		ClassD,
		ClassC,
		ClassB,
		ClassA,
		ClassS,
		ClassSS,
	}


	#region Life-Cycle
	public void Setup()
	{
		SetChangeData();
		SetSlider();
		SetDisplayGives();
		SetChestIcons( _openBoxCount );
		SetRewardChest( _openBoxCount, _currentGiveCount );
	}
	#endregion

	#region Event
	/// <summary>
	/// Each of the eight box handlers passes its 0-based box index; the GameObject argument is not
	/// used.
	/// </summary>
	public void BtnChestBoxOpen_1( GameObject go ) { Button( 0 ); }
	public void BtnChestBoxOpen_2( GameObject go ) { Button( 1 ); }
	public void BtnChestBoxOpen_3( GameObject go ) { Button( 2 ); }
	public void BtnChestBoxOpen_4( GameObject go ) { Button( 3 ); }
	public void BtnChestBoxOpen_5( GameObject go ) { Button( 4 ); }
	public void BtnChestBoxOpen_6( GameObject go ) { Button( 5 ); }
	public void BtnChestBoxOpen_7( GameObject go ) { Button( 6 ); }
	public void BtnChestBoxOpen_8( GameObject go ) { Button( 7 ); }
	#endregion

	#region Internal Method.
	private void SetChangeData()
	{
		EventSpendMyRankData rankData = QueryData._EventInfo._EventSpendMyRankData;
		_currentGiveCount = rankData != null ? rankData.cur_value : 0;
		_openBoxCount = SingletonMono<EventController>.Instance.GetCompleteEventCount( EventSystem.eventPopType.Spend_Rank );
	}

	private void UpdateUi()
	{
		SetChestIcons( _openBoxCount );
		SetRewardChest( _openBoxCount, _currentGiveCount );
	}

	// 슬라이더 갱신.
	private void SetSlider()
	{
		for( int i = 0; i < _slider.Length; i++ )
		{
			// Slider i fills the gap between thresholds i and i + 1. For example, thresholds 10
			// and 30 with value 25 give (25 - 10) / 20 = 0.75.
			int temp_smallGiveValue = GetEventSimpleMissionInfo()[i].clear_value_max;
			int temp_BigGiveValue = GetEventSimpleMissionInfo()[i + 1].clear_value_max;

			float giveValue = _currentGiveCount - temp_smallGiveValue;
			float giveMaxValue = temp_BigGiveValue - temp_smallGiveValue;

			_slider[i].value = giveValue / giveMaxValue;
		}
	}

	// 전시용 일급 뽑기 횟수.
	private void SetDisplayGives()
	{
		for( int i = 0; i < GetEventSimpleMissionInfo().Count; i++ )
		{
			// Label i shows threshold i, so there must be at least as many labels as missions.
			BLUtils.SetLabelText( _displayGiveNums[i], GetEventSimpleMissionInfo()[i].clear_value_max.ToString() );
		}
	}

	// 보상 박스 아이콘 갱신.
	private void SetChestIcons( int openBoxCount )
	{
		// The first openBoxCount boxes are shown open. Every highlight is cleared so
		// SetRewardChest can re-enable the one claimable box.
		for( int i = 0; i < _rewardBoxList.Count; i++ )
		{
			if( i < openBoxCount )
			{
				_rewardBoxList[i].Open();
			}
			else
			{
				_rewardBoxList[i].Close();
			}

			_rewardBoxList[i].EnableReward( false );
		}
	}

	// 보상 수령 판단
	private void SetRewardChest( int openBoxCount, int currentGive )
	{
		for( int i = 0; i < GetEventSimpleMissionInfo().Count; i++ )
		{
			// At most one box is highlighted: index openBoxCount, when the value reaches its
			// threshold. For example, 2 claimed, threshold[2] = 50 and value 60 highlight box 2.
			if( currentGive >= GetEventSimpleMissionInfo()[i].clear_value_max && openBoxCount == i )
			{
				_rewardBoxList[i].EnableReward( true );
			}
		}
	}


	// 보상 버튼.
	private void Button( int indexCount )
	{
		if( IsBoxOpenAble( _currentGiveCount, _openBoxCount, indexCount ) )
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound( eSoundID.Menu_Select );
			// The reward popup is shown before the request is sent, not after the server replies.
			CreateGetPossibleRewardPopup( indexCount );
			SendQuery( indexCount );
		}
		else if( _openBoxCount > indexCount )
		{
			BLUtils.CreateDialoguePopInstance( DataString.GetUIString( "Daily_Tower_reward_ok_popup_reward_compl" ) );
		}
		else
		{
			// Boxes beyond the next one, or the next box before its threshold, open a preview of
			// their rewards with a message.
			UIPopAreaReward _obj = CreateRewardPopup( indexCount );
			string _contentText = DataString.GetUIString( "Mail_GM_Gift_Write_Title" );
			_obj.ImpossibleGetReward( _contentText );
		}
	}


	// 즉시 보상 가능한 팝업 생성.
	private void CreateGetPossibleRewardPopup( int index )
	{
		UIPopRewardGet _ui = UIManager._Instance.CreateRewardPop( eRewardType.Item, eRewardTitle.congratulations );
		List<EventSimpleMissionRewardInfo> _items = GetRewardItem( index );

		_ui._RewardModel.SetRewardComment( DataString.GetUIString( "freematch_reward_stamp" ), string.Empty, string.Empty );
		_ui._RewardModel.SetBtnLabel( DataString.GetUIString( "common_pop_button_ok_button" ) );

		List<int> temp_itemIdxList = new List<int>();
		List<int> temp_countList = new List<int>();

		for( int i = 0; i < _items.Count; i++ )
		{
			temp_itemIdxList.Add( _items[i].reward_item_idx );
			temp_countList.Add( _items[i].reward_item_cnt );
		}

		_ui._RewardModel.SetItem( temp_itemIdxList.ToArray(), temp_countList.ToArray(), eBattleModeType.Non );

	}

	// 보상 쿼리 보내서 복구값 갱신.
	private void SendQuery( int idx )
	{
		EventSimpleMissionInfo data = GetEventSimpleMissionInfo()[idx];

		// Sends the mission's event_idx and its mission_order as the id string; the response
		// rereads the data and redraws the boxes.
		Network.ServerControl._RealServer.EventReward( delegate ( string result )
		{
			UIManager._Instance.UpdateTopMenu();
			SetChangeData();
			UpdateUi();
		}, data.event_idx, data.mission_order.ToString() );
	}

	// 보상 받았는지 여부.
	private bool IsBoxOpenAble( int currentGive, int openBoxCount, int currentClickIndex )
	{
		// Rejects any index other than openBoxCount. The loop then succeeds only for the mission
		// at that index whose threshold is reached.
		if( openBoxCount > currentClickIndex || openBoxCount < currentClickIndex )
			return false;

		bool isCheck = false;

		for( int i = 0; i < GetEventSimpleMissionInfo().Count; i++ )
		{
			if( currentGive >= GetEventSimpleMissionInfo()[i].clear_value_max && openBoxCount == i )
			{
				isCheck = true;
				break;
			}
		}

		return isCheck;
	}

	// 보상에 따른 팝업 생성.
	private UIPopAreaReward CreateRewardPopup( int index )
	{
		List<EventSimpleMissionRewardInfo> items = GetRewardItem( index );

		List<int> temp_itemIdxList = new List<int>();
		List<int> temp_countList = new List<int>();

		for( int i = 0; i < items.Count; i++ )
		{
			temp_itemIdxList.Add( items[i].reward_item_idx );
			temp_countList.Add( items[i].reward_item_cnt );
		}

		GameObject obj = BLUtils.CreateGameObjectWithParent( UIPopup.Instance.GetPopLayerObject( UIPopup.ePopLayer.Layer_1 ), ConstValues.ResName._resPopAreaRewardPop );
		UIPopAreaReward _popRewardGet = obj.GetComponent<UIPopAreaReward>();

		_popRewardGet.SetAreaRewardItemInfo( items );
		return _popRewardGet;
	}

	private List<EventSimpleMissionInfo> GetEventSimpleMissionInfo()
	{
		if( _eventSimpleMissionInfo == null )
		{
			// Read from QueryData once and reused; later claims do not reload it.
			_eventSimpleMissionInfo = QueryData._EventInfo.GetAllDaySimpleMissionInfo( EventSystem.eventPopType.Spend_Rank );
		}

		return _eventSimpleMissionInfo;
	}

	private List<EventSimpleMissionRewardInfo> GetRewardItem( int index )
	{
		// Collects every reward row whose reward_idx matches the mission's, so one box can hold
		// several items.
		int _rewardIdx = GetEventSimpleMissionInfo()[index].reward_idx;
		List<EventSimpleMissionRewardInfo> _dataList = QueryData._EventInfo._EventSimpleMissionRewardInfo;
		List<EventSimpleMissionRewardInfo> _resultItem = new List<EventSimpleMissionRewardInfo>();

		foreach( var data in _dataList )
		{
			if( data.reward_idx == _rewardIdx )
			{
				_resultItem.Add( data );
			}
		}
		return _resultItem;
	}

	#endregion
}
