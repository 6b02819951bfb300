/*
 * Side tab for one event: Setup looks up the event's data by index for its tab text and icon,
 * stores the event and click callback, refreshes the notice state and then shows the notice mark
 * from it. SetSelect swaps the on and off objects, and OnClick passes the stored event back.
 */
using DG.Tweening;
using UnityEngine;

public class UI_SideSelect_Event : MonoBehaviour {
	public DownLoadTextureSave _icon;
	public UILabel[] _lblName;
	public GameObject _btnOn;
	public GameObject _btnOff;
	public GameObject _noticeMark;

	public int _eventIdx;

	System.Action<EventInfoData> _onclick;
	EventInfoData _data;

	public void Setup(EventInfoData eventdata, System.Action<EventInfoData> onClick) {
		var name = "Title";
		var data = SingletonMono<EventController>.Instance.GetData(eventdata._eventIdx);
		name = data.tab_text;
		SetName(name);
		SetIcon (data);
		SetName (name);

		_data = eventdata;
		_eventIdx = eventdata._eventIdx;
		_onclick = onClick;

		// The event index is cast to EventSystem.eventPopType; the notice is updated before
		// IsEventNoti reads it.
		UpdateNotice((EventSystem.eventPopType)_eventIdx);
		SetNotice (SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_eventIdx));
	}

	public void SetSelect(bool select) {
		_btnOn.SetActive (select);
		_btnOff.SetActive (!select);
	}

	public void SetNotice(bool isNotice) {
		BLUtils.SetGameObjectActive (_noticeMark, isNotice );
	}

	private void UpdateNotice(EventSystem.eventPopType eventType) {
		SingletonMono<EventNoticeManager>.Instance.UpdateEventNoti (eventType);
	}

	void SetName(string name) {
		for (int i = 0; i < _lblName.Length; i++) {
			_lblName [i].text = name;
		}
	}

	private void SetIcon(PacketModel.EventBaseInfo info) {
		// The icon is fetched from the event's resource URL, with its resource version passed as a
		// string.
		_icon.AutoDownLoadAndAttachTex(info.resource_url, info.resource_ver.ToString(), _icon.gameObject, null, false );
	}

	void OnClick() {
		if (_onclick != null)
			_onclick (_data);
			
	}
}
