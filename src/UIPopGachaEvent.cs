/*
 * Event summon popup opened over the main gacha popup: shows event summon prices and counts, lists
 * one toggle per event once the shared query object reports the last event index, and downloads
 * the chosen event's info image. A button press writes an event choice into the shared gacha query
 * object, checks the price, asks for confirmation and sends the event reward request. During the
 * summon view both this popup and the main one are hidden, and closing refreshes the main popup
 * before leaving.
 */
using System.Collections;
using UnityEngine;

using DataTable;

public class UIPopGachaEvent : UIBaseModel
{
	public UILabel _gemSingleLabels = null;
	public UILabel _gemMultiLabels = null;

	public UILabel _btnEventSingleLabel = null;
	public UILabel _btnEventMultiLabel = null;

	public GameObject _eventInfo = null;
	public GameObject[] _btnEventList = null;
	public UIScrollView _btnEventListScrollView = null;

	private int _singleCount = 0;
	private int _multiCount = 0;
	private int _maxIndex = 0;

	private QueryForm.Gacha _gachaData = null;
	private GachaBaseInfo _gachaBase = null;
	/// <summary>
	/// Read from _gachaData._PopGacha, which UIPopGacha sets in its SetData, so BtnClose relies on
	/// that popup having woken first.
	/// </summary>
	private GameObject _popGacha = null;
	private WaitUntil _delayUntil;

	public override void Create()
	{
		base.Create();
		Setup();
	}

    #region UIButtonMessage

    // 이벤트 상점 닫기
    public void BtnClose()
	{
		_popGacha.GetComponent<UIPopGacha>().Setup();
		UIPopUpStack.BackOrExitProc();
	}

	public void BtnEventSingle()
	{
		SetChoiceInfo(eGachaStyle.Single);
		CheckNeedPrice();
	}

	public void BtnEventMulti()
	{
		SetChoiceInfo(eGachaStyle.Multi);
		CheckNeedPrice();
	}

	public void ToggleEvent()
	{
		// Only a toggle being switched on is handled; its parent's name is matched against the
		// event button names to find the chosen index.
		UIToggle toggle = UIToggle.current;
		if(!toggle.value)
			return;

		for(int i = 0; i < _btnEventList.Length; ++i)
		{
			if(_btnEventList[i].name == toggle.transform.parent.name)
			{
				_gachaData._ChoiceEventIndex = i;
				StartCoroutine(SetInfoImageList());
				return;
			}
		}
	}
    #endregion

    private void Setup()
	{
		SetData();
		SetEventInfo();
		StartCoroutine(SetBtnEventList());
		StartCoroutine(SetInfoImageList());
	}

	private void SetData()
	{
		_gachaData = QueryData._Gacha;
		_gachaBase = GameData.GetTable<GachaBaseInfo>();

		_popGacha = _gachaData._PopGacha;
		_singleCount = _gachaBase.GetGachaCount(eGachaType.Event, eGachaStyle.Single);
		_multiCount = _gachaBase.GetGachaCount(eGachaType.Event, eGachaStyle.Multi);
		_maxIndex = _gachaData._MaxEventIndex;
		// The lambda reads the last event index again on each check, so the coroutines wait until
		// the event data is loaded (-1 means none is); 0 is one event.
		_delayUntil = new WaitUntil(() => { _maxIndex = _gachaData._MaxEventIndex; return (_maxIndex >= 0); } );
	}

	private void SetEventInfo()
	{
		BLUtils.SetLabelText(_gemSingleLabels, BLUtils.SetCommaString(_gachaData.NeedSellCost(eGachaType.Event, eGachaStyle.Single)));
		BLUtils.SetLabelText(_gemMultiLabels, BLUtils.SetCommaString(_gachaData.NeedSellCost(eGachaType.Event, eGachaStyle.Multi)));

		BLUtils.SetLabelText(_btnEventSingleLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _singleCount.ToString()));
		BLUtils.SetLabelText(_btnEventMultiLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _multiCount.ToString()));
	}

	private IEnumerator SetBtnEventList()
	{
		yield return _delayUntil;
		// Scrolling turns on only above six events (last index over 5); buttons 0 through
		// _maxIndex are shown, so the array needs at least _maxIndex + 1 entries.
		_btnEventListScrollView.enabled = _maxIndex > 5;

		for(int i = 0; i < _btnEventList.Length; ++i)
		{
			BLUtils.SetGameObjectActive(_btnEventList[i], false);
		}

		for(int i = 0; i <= _maxIndex; ++i)
		{
			BLUtils.SetGameObjectActive(_btnEventList[i], true);
		}

		int idx = _gachaData._ChoiceEventIndex;
		// Restores the selection saved in the shared query object.
		_btnEventList[idx].GetComponentInChildren<UIToggle>().value = true;

		StopCoroutine(SetBtnEventList());
	}

	private IEnumerator SetInfoImageList()
	{
		yield return _delayUntil;
		BLUtils.SetGameObjectActive(_eventInfo, true);
		DownLoadTextureSave downLoader = _eventInfo.GetComponent<DownLoadTextureSave>();
		// The downloader component is added on first use and reused after.
		if(downLoader == null)
		{
			downLoader = _eventInfo.AddComponent<DownLoadTextureSave>();
		}
		
		int index = _gachaData._ChoiceEventIndex;
		downLoader.AutoDownLoadAndAttachTex(_gachaData.GetInfoUrl(index), _gachaData.GetInfoUrlVersion(index).ToString(), _eventInfo);
		

		StopCoroutine(SetInfoImageList());
	}

	private void SetChoiceInfo(eGachaStyle gachaStyle)
	{
		_gachaData._SummonType = eGachaType.Event;
		// Event summons are always priced in gems, set before the need and have prices are read.
		_gachaData._PriceType = eGachaPriceType.Gem;		
		_gachaData._SummonCount = gachaStyle == eGachaStyle.Single ? _singleCount : _multiCount;
		_gachaData._NeedPrice = _gachaData.UseNeedPriceCount();
		_gachaData._HavePrice = _gachaData.UseHavePriceCount();
		_gachaData._SummonIndex = _gachaBase.GetGachaIndex(eGachaType.Event, gachaStyle);
	}

	private void CheckNeedPrice()
	{
		if(_gachaData._HavePrice >= _gachaData._NeedPrice)
			CreatePopupSummon();
		else
			UIManager._Instance.CreateGachaNeedPrice(BtnClose);
	}

	private void CreatePopupSummon()
	{
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("Gacha_Event_10_PopUp_Info", "<>Value1<>", BLUtils.SetCommaString(_gachaData._NeedPrice), "<>Value2<>", BLUtils.SetCommaString(_gachaData._SummonCount)), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (bool onYes) =>
		{
			if(!onYes)
				return;

			Network.ServerControl._RealServer.GachaEventReward(_gachaData._SummonIndex,
			 (string resultReward) =>
			{			
				UIManager._Instance.CreateSummon(() => 
				{
					// The summon view's close callback re-shows both popups hidden when the reply
					// arrived.
					BLUtils.SetGameObjectActive(this.gameObject, true);
					BLUtils.SetGameObjectActive(_popGacha, true);
				});
				BLUtils.SetGameObjectActive(this.gameObject, false);
				BLUtils.SetGameObjectActive(_popGacha, false);
			});
		});
	}
}
