/*
 * Runs a scrolling notice banner in the main lobby. AddNotice turns each ChatData into a
 * MainLobbyChatNotice, caps the queue at ten by dropping the smallest _dt, and queues by _order,
 * with GM-tool notices jumping ahead. PlayNoti starts a coroutine that picks the first entry whose
 * start time has passed and shows it until the tween moves the label past the left edge. Each time
 * an entry is picked it spends one of its repeats. Stopping hides the object, and OnDisable then
 * empties the queue.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Linq;
using System.Globalization;

public class MainLobbyChatNotice
{
	public eChatMessageType _chatType;
	public string _msg;			//채팅
	public Color _color;			//채팅 색깔
	public int _repeatCount;		//반복 횟수
	public long _dt;				//받아온 시간(DT)
	public int _detailType;		//채팅의 세부 Type
	public int _order;
	public DateTime _startTime;
	public bool _Playing;

	public MainLobbyChatNotice()
	{
		
	}

	/// <summary>
	/// A time of "0" means start now. Otherwise " UTC" is appended and the time is parsed with the
	/// French culture, so day comes before month. A failed parse leaves _startTime at
	/// DateTime.MinValue, which is always past, so the notice shows at once.
	/// </summary>
	public MainLobbyChatNotice(string text, Color color, int repeatCount, long dt, int detailType, int order, string time)
	{
		_msg = text;
		_color = color;
		_repeatCount = repeatCount;
		_dt = dt;
		_detailType = detailType;
		_order = order;

		IFormatProvider provider = new CultureInfo("fr-FR", true);
		_startTime = DateTime.UtcNow;
		if (time != "0")
		{
			time = string.Format("{0}{1}", time, " UTC");
			DateTime.TryParse(time, provider, DateTimeStyles.AllowInnerWhite, out _startTime);
		}
	}

	/// <summary>
	/// chat is a copy of the struct, so appending " UTC" to its string does not change the caller's
	/// ChatData. _detailType is fixed at 2.
	/// </summary>
	public MainLobbyChatNotice(ChatData chat)
	{
		_chatType = chat._msgType;
		_msg = chat._msg;
		_color = chat._color;
		_repeatCount = chat._repeatCount;
		_dt = chat._dateTime;
		_order = chat._order;
		_detailType = 2;

		IFormatProvider provider = new CultureInfo("fr-FR", true);
		_startTime = DateTime.UtcNow;
		if(chat._dateTimeInString != "0")
		{
			chat._dateTimeInString = string.Format("{0}{1}", chat._dateTimeInString, " UTC");
			DateTime.TryParse(chat._dateTimeInString, provider, DateTimeStyles.AllowInnerWhite, out _startTime);
		}
	}
}

public class ChatData_MainLobby : MonoBehaviour
{
	public UILabel _textLabel;
	public TweenPosition _tweenPos;

	private const int MaxNoti = 10;
	public List<MainLobbyChatNotice> _chatList = new List<MainLobbyChatNotice>();
	private Coroutine noticeCoroutine;
	private bool _bShowingNotice;

	private float _leftPointX = -400.0f;
	private MainLobbyChatNotice _curNotice = new MainLobbyChatNotice();

	/// <summary>
	/// Shows _curNotice and restarts the tween from its start position; IsEndNoti then watches the
	/// tween carry the label off to the left.
	/// </summary>
	public void InitLabel()
	{
		_textLabel.text = _curNotice._msg;
		_textLabel.color = _curNotice._color;

		_curNotice._Playing = true;

		_tweenPos.ResetToBeginning();
	}

	public void OnDisable()
	{
		ForceStopNotice(true);
	}

	//! 채팅 추가..
	public void AddNotice(ChatData notice)
	{
		// A full queue loses its smallest-_dt entry before the new one is added, so the count
		// never goes above ten.
		if (_chatList.Count >= ChatData_MainLobby.MaxNoti)
		{
			// 가장 시간이 오래 된 것 삭제
			RemoveOldestNotice();
		}
		
		MainLobbyChatNotice newNotice = new MainLobbyChatNotice(notice);
		if (_chatList.Count == 0)
		{
			_chatList.Add(newNotice);
		}
		else if (notice._msgType == eChatMessageType.GMTool_Notice)
		{
			// While a GM notice is on screen, the new one waits at the front of the queue.
			// Otherwise it replaces the current label at once without entering the queue.
			if(_curNotice._Playing && _curNotice._chatType == eChatMessageType.GMTool_Notice)
			{
				_chatList.Insert(0, newNotice);
			}
			else
			{
				_curNotice = newNotice;
				InitLabel();
			}
		}
		else
		{
			AddNoticeToOrder(newNotice);
		}

		PlayNoti();
	}

	private void RemoveOldestNotice() // 가장 시간이 오래 된 것 삭제
	{
		MainLobbyChatNotice notice = null;
		// The strict ">" keeps the first of equal values. For _dt values 5, 3, 3 the entry at
		// index 1 is removed. An empty list removes nothing.
		long firstGetDataDT = long.MaxValue;
		_chatList.ForEach((obj) =>
		{
			notice = (firstGetDataDT > obj._dt) ? obj : notice;
			firstGetDataDT = Math.Min(firstGetDataDT, obj._dt);
		});

		if (notice != null)
		{
			_chatList.Remove(notice);
		}	
	}

	private void AddNoticeToOrder(MainLobbyChatNotice lobbyNotice)
	{
		int order = _chatList.Count;
		// Walks back from the end and inserts after the last entry with an equal or lower _order.
		// Example: orders 1, 2, 5 with a new 3 skip 5, stop at 2, and insert at index 2, giving 1,
		// 2, 3, 5.
		foreach (var notice in _chatList.Reverse<MainLobbyChatNotice>())
		{
			if (notice._order <= lobbyNotice._order)
			{
				break;
			}
			order--;
		}
		_chatList.Insert(order, lobbyNotice);
	}

	public void PlayNoti()
	{
		if (_bShowingNotice)
		{
			return;
		}

		if (_chatList.Count <= 0)
		{
			return;
		}

		_bShowingNotice = true;
		// The object is activated first because Unity cannot start a coroutine on an inactive
		// GameObject.
		gameObject.SetActive(_bShowingNotice);

		if (noticeCoroutine != null)
		{
			StopCoroutine(noticeCoroutine);
			noticeCoroutine = null;
		}

		noticeCoroutine = StartCoroutine(IEnum_ShowText());
	}

	public void StopNoti()
	{
		_bShowingNotice = false;
		if (noticeCoroutine != null)
		{
			StopCoroutine(noticeCoroutine);
			noticeCoroutine = null;
		}
		// Deactivating runs OnDisable, which calls ForceStopNotice(true) and clears _chatList.
		gameObject.SetActive(_bShowingNotice);
	}

	public void ForceStopNotice(bool bClear = false)
	{
		StopNoti();
		if (bClear)
		{
			_chatList.Clear();
		}
	}

	private bool IsEndNoti()
	{
		float offSet = -10.0f;
		// Returns true once the label's right edge is more than 10 units left of _leftPointX.
		// Example: with a printed width of 80 it ends when x drops below -490.
		return (_textLabel.transform.localPosition.x + _textLabel.printedSize.x < _leftPointX + offSet);
	}

	private IEnumerator IEnum_ShowText()
	{
		// The loop ends when no entry's start time has passed yet or the banner was stopped;
		// either way StopNoti then hides the object.
		while (FindNextNotice() && _bShowingNotice)
		{
			InitLabel();
			yield return new WaitWhile(() => { return !IsEndNoti(); });

			_curNotice._Playing = false;
		}

		StopNoti();
	}

	private bool FindNextNotice()
	{
		if (_chatList.Count == 0)
		{
			return false;
		}

		if(GetFirChatList() == false)
		{
			return false;
		}

		// The repeat is spent when the notice is chosen, not when it finishes. The entry leaves
		// the queue on the pass that brings its count to zero.
		if (DeleteNotice(_curNotice))
			_chatList.Remove(_curNotice);

		return true;
	}

	private bool GetFirChatList()
	{
		foreach (MainLobbyChatNotice it in _chatList)
		{
			if (it._startTime <= DateTime.UtcNow)
			{
				_curNotice = it;
				return true;
			}
		}

		return false;
	}

	private bool DeleteNotice(MainLobbyChatNotice notice)
	{
		notice._repeatCount--;
		// Counts down by one each call. An entry that starts at 0 or below never equals 0 here, so
		// it stays queued.
		return notice._repeatCount == 0;
	}

	#region Private_Funtion
	private MainLobbyChatNotice MakeNoticeMessageData(string nickName, eChatMessageType chatType, string text, long dt, int count, Color color)
	{
		string delimiter = "<>";
		// Splits on '<' and '>' separately, so each "<>" leaves an empty item between fields.
		// Example: "2<>3<>text<>time" gives 2, "", 3, "", text, "", time, which is why the fields
		// sit at even indexes.
		string[] msgs = text.Split(delimiter.ToArray<char>());

		int detailType = 2;
		int chatOrder = 1;
		string message = string.Empty;
		string startTime = string.Empty;

		try
		{
			detailType = System.Convert.ToInt32(msgs[0]);
			chatOrder = System.Convert.ToInt32(msgs[2]);

			if (chatType == eChatMessageType.GMTool_Notice)
			{
				message = msgs[4];
				startTime = (msgs[6]);
			}
			else if (chatType == eChatMessageType.Hero_Notice)
			{
				message = ChatNormal.GetHeroChoiceText(nickName, msgs, false);
			}
		}
		catch(Exception ex)
		{
			// On a missing field or a non-numeric type or order, the exception text becomes the
			// message.
			message = ex.ToString();
		}

		return new MainLobbyChatNotice(message, color, count, dt, detailType, chatOrder, startTime);
	}
	#endregion
}
