/*
 * Holds one chat line as a value type. The constructor and the two SetUp overloads reset it to
 * empty values. SetUp(Dictionary) fills it from a server message keyed by one-letter names, and
 * IsMine and IsMyNick compare its author with the local hero. Because it is a struct, each
 * assignment or parameter pass makes a separate copy, so changes to a copy never reach the
 * original.
 */
using System.Collections.Generic;
using UnityEngine;


public struct ChatData
{
	public eChatMessageType _msgType;           //전체메세지의 세부채팅종류
	public eChatTabType _tabType;               //출력될 탭종류
		
	public Color _color;                        //출력될 채팅색상.
	public string _msg;

	public long _dateTime; //<! 채팅서버식 시간
	public int _channel; //<! 월드채팅에사만 사용
	public int _order; //<! 출력 순서
	public int _repeatCount; //<! 메인창 출력중인 채팅을 삭제할 조건
    public long _userAuthId;

	public int _item; //<! 길드 채팅에서만 사용. 획득한 아이템 id
	public string _nickName;
	public string _whisperTo;
	public string _whisperToAuthId;
	public string _dateTimeInString;

	public string _guild;
	public string _vipLevel;

	public bool _showNick;                      //닉네임 보여주기.

	/// <summary>
	/// A struct constructor must assign every field, so the fields not passed in start at zero or
	/// string.Empty rather than null.
	/// </summary>
	public ChatData(eChatMessageType msgType, eChatTabType tabType, Color color, bool showNick)
	{
		_msgType = msgType;
		_tabType = tabType;
		_color = color;
		_showNick = showNick;
		_dateTime = 0;
		_channel = 0;
		_order = 0;
		_repeatCount = 0;
        _userAuthId = 0;
		_item = 0;
		_msg = string.Empty;
		_nickName = string.Empty;
		_whisperTo = string.Empty;
		_whisperToAuthId = string.Empty;
		_dateTimeInString = string.Empty;
		_guild = string.Empty;
		_vipLevel = string.Empty;
    }

	/// <summary>
	/// Reuses an entry for a new line; _tabType, _order, _repeatCount, _guild and _vipLevel keep
	/// their previous values.
	/// </summary>
	public void SetUp(eChatMessageType type, string msg, string nickName, Color color, bool showNick)
	{
        _userAuthId = 0;
        _msg = msg;
		_msgType = type;
		_nickName = nickName;
		_whisperTo = string.Empty;
		_whisperToAuthId = string.Empty;
		_showNick = showNick;
		_color = color;
		_dateTimeInString = string.Empty;
		_dateTime = 0;
		_channel = 0;
		_item = 0;
	}

	/// <summary>
	/// Does the same reset as the overload above, but also replaces the tab.
	/// </summary>
	public void SetUp(eChatMessageType type, eChatTabType tabType, string msg, string nickName, Color color, bool showNick)
	{
        _userAuthId = 0;
        _msg = msg;
		_msgType = type;
		_tabType = tabType;
		_nickName = nickName;
		_whisperTo = string.Empty;
		_whisperToAuthId = string.Empty;
		_showNick = showNick;
		_color = color;
		_dateTimeInString = string.Empty;
		_dateTime = 0;
		_channel = 0;
		_item = 0;
	}

	public bool IsMine()
	{   
        // A line without an "a" key keeps _userAuthId at 0, so it counts as mine only if the
        // hero's id is also 0.
        return _userAuthId == QueryData._HeroInfo.GetAuthIdx();
    }

	public bool IsMyNick()
	{
        return QueryData._HeroInfo._MemberInfo.nickname.CompareTo(_nickName) == 0;
	}

	//값셋팅.
	public void SetUp(Dictionary<string, object> data)
	{
		if (data.ContainsKey("n"))
		{
			// An absent key leaves its field unchanged. A present value that is not a string
			// becomes null through "as". The numeric keys go through Convert, which throws on text
			// that is not a number.
			_nickName = data["n"] as string;
		}

		if (data.ContainsKey("m"))
		{
			_msg = data["m"] as string;
		}

		if (data.ContainsKey("v"))
		{
			_vipLevel = data["v"] as string;
		}

        if (data.ContainsKey("a"))
        {
            _userAuthId = System.Convert.ToInt64(data["a"]);
        }

		if (data.ContainsKey("g"))
		{
			_guild = data["g"] as string;
		}
        
		if (data.ContainsKey("t"))
		{
			_whisperTo = data["t"] as string;
		}
		
		if (data.ContainsKey("w"))
		{
			_whisperToAuthId = data["w"] as string;
		}

        if (data.ContainsKey("i"))
        {
            _item = System.Convert.ToInt32(data["i"]);
        }

        if (data.ContainsKey("o"))
        {
            _order = System.Convert.ToInt32(data["o"]);
        }

        if (data.ContainsKey("d"))
        {
            _dateTimeInString = data["d"] as string;
        }

		// "c" is read according to _msgType, so the type has to be set before this call. A
		// GMTool_Notice stores it as the repeat count used by the notice banners; any other type
		// stores it as the channel.
		if (_msgType == eChatMessageType.GMTool_Notice)
		{
			if (data.ContainsKey("c"))
			{
				_repeatCount = System.Convert.ToInt32(data["c"]);
			}
		}
		else
		{
			if (data.ContainsKey("c"))
			{
				_channel = System.Convert.ToInt32(data["c"]);
			}
		}
	}

	public void SetMessageOption(eChatMessageType optionType)
	{
		// Only Guild changes the message, which becomes the localized UI text followed by the
		// nickname, e.g. "<text> abc"; other types leave _msg as it is.
		if(optionType == eChatMessageType.Guild)
			_msg = string.Format("{0} {1}", DataString.GetUIString("guild_station_member_6"), _nickName);
	}
}
