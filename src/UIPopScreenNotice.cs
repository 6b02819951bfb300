/*
 * Runs a scrolling on-screen notice with the same queue rules as the lobby banner. It keeps at
 * most ten entries, drops the oldest _dt first, and orders them by _order. A coroutine shows each
 * entry whose start time has passed until its label scrolls off the left edge. It differs in
 * reading start times as GMT adjusted to UTC, always queuing GM-tool notices at the front, and
 * removing an entry once its repeat count reaches zero or below.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Linq;
using System.Globalization;

public class ScreenNoticeData
{
    public eChatMessageType _chatType;
    public string _msg;         //채팅
    public Color _color;        //채팅 색깔
    public int _repeatCount;    //반복 횟수
    public long _dt;            //받아온 시간(DT)
    public int _order;
    public DateTime _startTime;
    public bool _Playing;

    public ScreenNoticeData()
    {

    }

    public ScreenNoticeData(ChatData chat)
    {
        _chatType = chat._msgType;
        _msg = chat._msg;
        _color = chat._color;
        _repeatCount = chat._repeatCount;
        _dt = chat._dateTime;
        _order = chat._order;

        IFormatProvider provider = new CultureInfo("fr-FR", true);
        _startTime = DateTime.UtcNow;
        // " GMT" with AdjustToUniversal yields a UTC time to compare with DateTime.UtcNow. A
        // failed parse leaves DateTime.MinValue, so the notice is due at once. chat is a copy, so
        // the caller's string stays unchanged.
        if (chat._dateTimeInString != "0")
        {
            chat._dateTimeInString = string.Format("{0}{1}", chat._dateTimeInString, " GMT");
            DateTime.TryParse(chat._dateTimeInString, provider, DateTimeStyles.AllowInnerWhite | DateTimeStyles.AdjustToUniversal, out _startTime);
        }
    }

    /// <summary>
    /// Splits on '&lt;' and '&gt;' one at a time, so fields sit at even indexes. For a GM notice,
    /// "1&lt;&gt;4&lt;&gt;text&lt;&gt;100" gives order 4, message "text" and _dt 100. Missing or
    /// non-numeric fields throw.
    /// </summary>
    private void MakeNoticeMessageData(string nickName, string text)
    {
        string delimiter = "<>";
        string[] msgs = text.Split(delimiter.ToArray<char>());

        _order = Convert.ToInt32(msgs[2]);

        if (_chatType == eChatMessageType.GMTool_Notice)
        {
            _msg = msgs[4];
            _dt = System.Convert.ToInt64(msgs[6]);
        }
        else if(_chatType == eChatMessageType.Hero_Notice)
        {
            _msg = ChatNormal.GetHeroChoiceText(nickName, msgs, false);
        }
    }
}
public class UIPopScreenNotice : UIBaseModel
{
    public UILabel _textLabel;
    public TweenPosition _tweenPos;

    private const int MaxNoti = 10;

    public List<ScreenNoticeData> _chatList = new List<ScreenNoticeData>();

    private Coroutine noticeCoroutine;
    private bool _bShowingNotice = false;

    private float _leftPointX = -400.0f;
    private ScreenNoticeData _curNotice = new ScreenNoticeData();

    public void SetUp()
    {
        // StopNoti clears the flag, ends any coroutine and deactivates the object, which also
        // clears the queue through OnDisable.
        StopNoti();
    }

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
        // The oldest-_dt entry is dropped first, which keeps the queue at ten or fewer.
        if (_chatList.Count >= MaxNoti)
        {
            // 가장 시간이 오래 된 것 삭제
            RemoveOldestNotice();
        }

        ScreenNoticeData newNotice = new ScreenNoticeData(notice);
        if (_chatList.Count == 0)
        {
            _chatList.Add(newNotice);
        }
        else if (notice._msgType == eChatMessageType.GMTool_Notice)
        {
            // The new GM notice always goes to the front. When the banner shows something other
            // than a playing GM notice, the new one also takes over the label at once and spends
            // one repeat, leaving the queue if that was its last.
            if (_curNotice._Playing && _curNotice._chatType == eChatMessageType.GMTool_Notice)
            {
                _chatList.Insert(0, newNotice);
            }
            else
            {
                _chatList.Insert(0, newNotice);
                if (_bShowingNotice)
                {
                    _curNotice = newNotice;
                    InitLabel();
                    if (DeleteNotice(newNotice))
                        _chatList.Remove(newNotice);
                }
            }
        }
        else
        {
            AddNoticeToOrder(newNotice);
        }

        // Returns at once when the banner is already showing, so this only starts a banner that
        // was idle.
        PlayNoti(); // 현재 채팅 재생
    }

    private void RemoveOldestNotice() // 가장 시간이 오래 된 것 삭제
    {
        ScreenNoticeData notice = null;
        long firstGetDataDT = long.MaxValue;

        _chatList.ForEach((obj) =>
        {
            // For _dt values 7, 2, 2 the first 2 is removed; equal values keep the earlier entry.
            notice = (firstGetDataDT > obj._dt) ? obj : notice;
            firstGetDataDT = Math.Min(firstGetDataDT, obj._dt);
        });

        if (notice != null)
        {
            _chatList.Remove(notice);
        }
    }

    private void AddNoticeToOrder(ScreenNoticeData lobbyNotice)
    {
        int order = _chatList.Count;
        // Inserts after the last entry whose _order is equal or lower, so equal orders keep
        // arrival order. A new entry lower than all others goes to index 0.
        foreach (var notice in _chatList.Reverse<ScreenNoticeData>())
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
        // Activated first, since Unity cannot start coroutines on an inactive object.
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
        // Ends once the label's right edge passes 10 units beyond _leftPointX, i.e. below -410.
        return (_textLabel.transform.localPosition.x + _textLabel.printedSize.x < _leftPointX + offSet);
    }

    private IEnumerator IEnum_ShowText()
    {
        // Each pass takes the first due entry in queue order. When none is due, or showing was
        // stopped, the loop exits and StopNoti hides the banner.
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

        if (GetFirChatList() == false)
        {
            return false;
        }

        // The repeat is spent on selection, so an entry with a count of 1 leaves the queue here
        // but is still shown this one time.
        if (DeleteNotice(_curNotice))
            _chatList.Remove(_curNotice);

        return true;
    }

    private bool GetFirChatList()
    {
        foreach (ScreenNoticeData it in _chatList)
        {
            // Entries with future start times are skipped, so a due entry further back in the
            // queue can be shown first.
            if (it._startTime <= DateTime.UtcNow)
            {
                _curNotice = it;
                return true;
            }
        }

        return false;
    }

    private bool DeleteNotice(ScreenNoticeData notice)
    {
        notice._repeatCount--;
        // Unlike the lobby banner, a count of 0 or below also removes the entry.
        return notice._repeatCount <= 0;
    }
}
