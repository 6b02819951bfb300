/*
 * Shows event notices one at a time in ascending notice_order. Each notice fills the title, a
 * downloaded banner, the exposure date range and an optional shortcut button. Closing, or choosing
 * not to show a notice today, advances to the next notice. After the last notice the popup
 * destroys itself and calls the exit callback. The back key and the shortcut button destroy the
 * popup without calling that callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopNoticeEvent : UIButtonController
{
    public UILabel _titleLabel;
    public UILabel _eventDateTime;
    public DownLoadTextureSave _bannerDownLoader;
    public GameObject _moveButton;

    private List<PacketModel.NoticeList> _noticeList;
    private PacketModel.NoticeList _currentNotice;
    private int _showSeq;

    private System.Action _onExit = delegate () { };

    public void Setup(List<PacketModel.NoticeList> noticeList, System.Action onExit)
    {
        _onExit = onExit;

        _showSeq = 0;
        _noticeList = noticeList;
        // Sorts the caller's list in place. At least one notice is needed, because SetCurrnetSeq
        // reads index 0.
        _noticeList.Sort((x, y) => x.notice_order.CompareTo(y.notice_order));
        SetCurrnetSeq();

        // DestoryEvent removes this registration, and it is the only path here that destroys the
        // popup.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(DestoryEvent);
    }

    private void SetCurrnetSeq()
    {
        _currentNotice = _noticeList[_showSeq];

        // A shortcut index of zero or less means there is no event to jump to.
        _moveButton.SetActive(_currentNotice.event_shortcut_idx > 0);

        SetTitleText();
        SetBannerTexture();
        SetEventDay();
    }

    private void SetTitleText()
    {
        _titleLabel.text = _currentNotice.banner_title_name;
    }

    private void SetBannerTexture()
    {
        _bannerDownLoader.Stop();
        _bannerDownLoader.AutoDownLoadAndAttachTex(_currentNotice.banner_img_url, _currentNotice.version_code.ToString(), _bannerDownLoader.gameObject, null, false);
    }

    private void SetEventDay()
    {
        System.DateTime startDateTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(_currentNotice.exposure_start_date);
        System.DateTime endDateTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(_currentNotice.exposure_end_date);
        // Only year, month and day are shown. They are put into a localized string at its
        // <>Value1<> to <>Value3<> placeholders, and the two dates are joined with a tilde.
        string startDateString = DataString.GetUIString("Event_Time_Info", "<>Value1<>", startDateTime.Year.ToString(), "<>Value2<>",
                                                                                          startDateTime.Month.ToString(), "<>Value3<>",
                                                                                          startDateTime.Day.ToString());
        string endDateString = DataString.GetUIString("Event_Time_Info", "<>Value1<>", endDateTime.Year.ToString(), "<>Value2<>",
                                                                                          endDateTime.Month.ToString(), "<>Value3<>",
                                                                                          endDateTime.Day.ToString());
        _eventDateTime.text = string.Format("{0} ~ {1}", startDateString, endDateString);
    }

    private bool IsURL(string url)
    {
        // Accepts any string that contains either scheme anywhere, not only at its start.
        return !string.IsNullOrEmpty(url) && (url.Contains("http://") || url.Contains("https://"));
    }

    private bool IsEnd()
    {
        return _showSeq >= _noticeList.Count;
    }

    private void NextSeqSetup()
    {
        // Advances first, so IsEnd is true right after the last notice.
        _showSeq++;

        if (IsEnd())
        {
            DestoryEvent();
            _onExit();
        }
        else
        {
            SetCurrnetSeq();
        }
    }

    public void BtnDontShowToday()
    {
        // Marks this notice, keyed by banner image URL and version code, as not to be shown today,
        // then moves on.
        QueryData._NoticeInfo.CheckTodayDontShow(_currentNotice.banner_img_url, _currentNotice.version_code, true);
        NextSeqSetup();
    }

    public void OnClickBanner()
    {
        if (IsURL(_currentNotice.banner_link_url))
        {
            Application.OpenURL(_currentNotice.banner_link_url);
        }
    }

    public void BtnMoveEvent()
    {
        if(_currentNotice.event_shortcut_idx <= 0)
        {
            return;
        }

        // Destroys the popup before the event check, so it closes even when the event is not
        // available.
        DestoryEvent();

        if (!SingletonMono<EventController>.Instance.IsUseEvent(_currentNotice.event_shortcut_idx))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Ingame_Lobby_Notice_No_Event"));
            return;
        }

        // Casts the shortcut index directly to the event popup type.
        UIManager._Instance.CrateEvent_Force(null, null, (EventSystem.eventPopType)_currentNotice.event_shortcut_idx);
    }

    private void DestoryEvent()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(DestoryEvent);
        Destroy(gameObject);
    }

    public void BtnClose()
    {
        NextSeqSetup();
    }
}
