/*
 * Holds inspector-assigned references for the chat window: per-tab widgets, full and mini layouts,
 * popup lists, and anchors for lobby, in-game, PvP and free-battle screens. It also holds send
 * controls and the color used for each message type. It has no logic of its own; other components
 * read these fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatModel : MonoBehaviour
{
	/// <summary>
	/// Groups the widgets that belong to one chat tab, together with the message type sent from it.
	/// </summary>
	[System.Serializable]
	public struct TabModel
	{
		public eChatTabType _tabType;
		public eChatMessageType _mainMessageType;
		public GameObject _tabAlarm;
		public UIToggle _tabToogle;
		public GameObject _tabLockMark;
		public UIInput _input;
		public GameObject _tabOffset;

		public Collider2D _tabLock;
		public UIScrollView _scrollView;
		public UIGrid _grid;
		public UITargetToLast _targeTo;
	}
	/// <summary>
	/// Pairs a message type with the color its lines are drawn in.
	/// </summary>
	[System.Serializable]
	public struct chatColor
	{
		public eChatMessageType _messageType;
		public Color _color;
	}

	/// <summary>
	/// This field is public but hidden from the inspector, so its value comes from this initializer
	/// unless code changes it.
	/// </summary>
	[HideInInspector]
	public float _defaultScrollStrength = 8f;
	[HideInInspector] 
	public float _ImmediateScroll = 1000f;

    //채팅창 구성
	public List<TabModel> _tabModel;

	public GameObject _offsetFull;
	public GameObject _offsetMini;
	public UIGrid _grid;
	public GameObject _chatObject;
	public ChatObject _miniChatNotice;
	public ChatData_MainLobby _mainChatNotice;

    public UIScrollView _scrollView;     
    public GameObject _offset;
	public GameObject _menualActive;
	public UITargetToLast _targetTo;
	public Animator _anmiMiniWindowControll;




	//팝업리스트
	public UIPopupList _teamPopList;
  	public UIPopupList _quickPopList;

  	public List<chatColor> _chatColor;

  	// 채팅 Anchor
  	public GameObject _chatMainLobbyAnchor;
  	public GameObject _chatInGameAnchor;
	public GameObject _chatPvpLobbyAnchor;
	public GameObject _chatFreeBattleAnchor;
	public GameObject _chatFreeBattle_HeroSelect_Anchor;

	public UILabel _labelPVPTotal;
	public UILabel _labelPVPQuick;

  	public UIButtonToogle _btnChatSend;
  	public TimeChecker _sendTimeChecker;
  	public UILabel _labelSendTime;
  	public UILabel _labelWisperNickName;
}
