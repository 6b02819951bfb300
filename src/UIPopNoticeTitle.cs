/*
 * Builds the lobby notice board. It keeps only type-1 notices inside their exposure window and
 * sorts them by notice_order. The first one with a URL image becomes the main banner, and each
 * notice gets one row object in the table. If no notice qualifies, Setup stops before the banner,
 * rows, SDK event or back key are set up.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopNoticeTitle : UIButtonController
{
    public UILabel _titleLabel;
    public DownLoadTextureSave _bannerDownLoader;
    public UITable _UITable;

    private List<PacketModel.NoticeList> _noticeList;
    private PacketModel.NoticeList _mainBanner;

    public void Setup(List<PacketModel.NoticeList> noticeList)
    {
        if (!SetNoticeList(noticeList))
        {
            return;
        }
        _noticeList.Sort((x, y) => x.notice_order.CompareTo(y.notice_order));
        SetMainBanner();
        SetDescObjectes();

        Singleton<SDKManager>._Instance.SetGameEvent(1018);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnClose);
    }

    private bool SetNoticeList(List<PacketModel.NoticeList> noticeList)
    {
        _noticeList = new List<PacketModel.NoticeList>();

        noticeList.ForEach((o) =>
        {
            if (o.notice_type == 1 && IsShow(o))
            {
                _noticeList.Add(o);
            }
        });

        if (null == _noticeList || _noticeList.Count == 0)
        {
            return false;
        }

        return true;
    }

    private void SetMainBanner()
    {
        // The main banner is the first sorted notice whose image string passes BLUtils.IsURL. If
        // none passes, the title and banner stay as they were and banner clicks do nothing.
        _mainBanner = _noticeList.Find((o) => { return BLUtils.IsURL(o.banner_img_url); });

        if (null == _mainBanner)
        {
            return;
        }

        _titleLabel.text = _mainBanner.banner_title_name;
        _bannerDownLoader.AutoDownLoadAndAttachTex(_mainBanner.banner_img_url, _mainBanner.version_code.ToString(), _bannerDownLoader.gameObject, () => { }, false);
    }

    private void SetDescObjectes()
    {
        int count = _noticeList.Count;

        for (int i = 0; i < count; i++)
        {
            PacketModel.NoticeList data = _noticeList[i];
            GameObject go = BLUtils.CreateGameObjectWithParent(_UITable.gameObject, ConstValues.ResName._resNoticeTitleObject);
            UIPopNoticeTitleObject comp = go.GetComponent<UIPopNoticeTitleObject>();
            comp.Setup(data);
            // Each row plays its tweens forward as soon as it is created.
            TabOpen(comp);
        }
    }

    private void TabOpen(UIPopNoticeTitleObject comp)
    {
        comp.PlayTween();
    }

    public void OnClickMainBanner()
    {
        if (null == _mainBanner)
        {
            return;
        }

        if (BLUtils.IsURL(_mainBanner.banner_link_url))
        {
            Application.OpenURL(_mainBanner.banner_link_url);
        }
    }

    private bool IsShow(PacketModel.NoticeList data)
    {
        System.DateTime startDateTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(data.exposure_start_date);
        System.DateTime endDateTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(data.exposure_end_date);
        System.DateTime today = System.DateTime.Now;

        int startCheck = System.DateTime.Compare(today, startDateTime);
        int endCheck = System.DateTime.Compare(today, endDateTime);

        // Start is inclusive and end is exclusive, both compared in local time. A notice ending at
        // 18:00 is hidden from 18:00 on.
        return startCheck >= 0 && endCheck < 0;
    }

    public void BtnClose()
    {
        Singleton<SDKManager>._Instance.SetGameEvent(1019);

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnClose);
        // Unity defers Destroy to the end of the frame, so the lobby flag below is still cleared.
        Destroy(gameObject);

        QueryData._NoticeInfo._IsLobbyShow = false;
    }
}
