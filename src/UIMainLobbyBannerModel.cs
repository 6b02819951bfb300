/*
 * Lobby banner slot: Setup stores the server's banner info and its sequence number, then starts
 * downloading the banner image into the attach offset, using the URL and a version string. A click
 * dispatches on the banner type to do one of three things: force an event popup, jump to a battle
 * mode through the shortcut manager, or open the link URL.
 */
using UnityEngine;
using Network;
using PacketModel;


public class UIMainLobbyBannerModel : MonoBehaviour
{
    public DownLoadTextureSave _bannerDownloader;
    public GameObject _attachBannerOffset;

    public int _seq;
	public enum eBannerType
	{
		inGameOpenEvent = 1,
		inGameMoveContent = 2,
		openWebPage = 3,
		max = 4
	}
	
    private LobbyBannerInfo _info;

    public void Setup(LobbyBannerInfo info, int seq)
    {
        _info = info;
        _seq = seq;

        _bannerDownloader.AutoDownLoadAndAttachTex(_info.banner_img_url, _info.banner_img_ver.ToString(),_attachBannerOffset);
    }

    public void OnClickBanner()
    {
        // Type values outside 1 to 3, including max, do nothing.
        switch ((eBannerType)_info.banner_type_idx)
        {
            case eBannerType.inGameOpenEvent:
                InGameOpenEvent();
                break;
            case eBannerType.inGameMoveContent:
                InGameMoveContent();
                break;
            case eBannerType.openWebPage:
                OpenWebPage();
                break;
        }
    }

    private void OpenWebPage()
    {
       // Null or empty links are ignored.
       if(string.IsNullOrEmpty(_info.link_url)) return;
        Application.OpenURL(_info.link_url);
    }

    private void InGameOpenEvent()
    {
        var eventInfo = new EventInfoData {_eventIdx = _info.event_idx};

        UIManager._Instance.CrateEvent_Force(null, null, (EventSystem.eventPopType)eventInfo._eventIdx);
    }

    private void InGameMoveContent()
    {
        SingletonScene<ShortCutManager>.Instance.ShortCut((eBattleModeType)_info.battle_mode_type);
    }
}
