/*
 * Shows the normal and rare summon offers, with prices, ticket or currency icons, discounts and a
 * free-summon countdown, and starts a summon when a button is pressed. Awake caches the tables and
 * the fixed single-summon costs once. Each OnEnable reruns Setup, which re-reads the changing
 * counts, hides every button and icon, then turns on only those that apply. A button press writes
 * the chosen type, count and index into the shared gacha query object, compares have and need
 * prices, and either opens a confirm dialog that sends the reward request or opens a shortage
 * popup. A coroutine ticks once per second, decrementing local countdowns and redrawing prices
 * when none is left.
 */
using System.Collections;
using UnityEngine;

using DataTable;
using Network;

public class UIPopGacha : UIBaseModel
{
	public UILabel _goldSingleLabels = null;
	public UILabel _goldMultiLabels = null;
	public UILabel _gemSingleLabels = null;
	public UILabel _gemMultiLabels = null;

	public UILabel[] _goldSingleDiscountLabels = null;
	public UILabel[] _goldMultiDiscountLabels = null;
	public UILabel[] _gemSingleDiscountLabels = null;
	public UILabel[] _gemMultiDiscountLabels = null;

	public UILabel _normalFreeInfoLabels = null;
	public UILabel _rareFreeInfoLabels = null;

	public GameObject _btnNormalSingle = null;
	public GameObject _btnNormalFreeSingle = null;
	public GameObject _btnRareSingle = null;
	public GameObject _btnRareFreeSingle = null;

	public UILabel _btnNormalSingleLabel = null;
	public UILabel _btnNormalMultiLabel = null;
	public UILabel _btnRareSingleLabel = null;
	public UILabel _btnRareMultiLabel = null;

	public GameObject _singleNormalGoldIcon = null;
	public GameObject _multiNormalGoldIcon = null;
	public GameObject _singleNormalTicketIcon = null;
	public GameObject _multiNormalTicketIcon = null;

	public GameObject _singleRareGemIcon = null;
	public GameObject _multiRareGemIcon = null;
	public GameObject _singleRareTicketIcon = null;
	public GameObject _multiRareTicketIcon = null;

	public UISprite _sprNormalTitle = null;
	public UISprite _sprRareTitle = null;

	public GachaFocusHeroInfo _focusHeroInfo = null;

	/// <summary>
	/// Refresh times are seconds, counted down locally by the coroutine between Setup calls; the
	/// have counts are snapshots taken by SetChangeData.
	/// </summary>
	private int _normalFreeRefreshTime = 0;
	private int _rareFreeRefreshTime = 0;
	private int _haveFreeNormal = 0;
	private int _haveFreeRare = 0;
	private int _totalFreeNormal = 0;
	private int _totalFreeRare = 0;
	/// <summary>
	/// Needed tickets and sell costs cover a single summon only and are read once in SetData, so
	/// they stay fixed for the object's lifetime.
	/// </summary>
	private int _needTicketNormal = 0;
	private int _needTicketRare = 0;
	private int _haveTicketNormal = 0;
	private int _haveTicketRare = 0;
	private int _needSellNormal = 0;
	private int _needSellRare = 0;

	private QueryForm.Gacha _gachaData = null;
	private GachaSlotInfo _gachaSlot = null;
	private GachaBaseInfo _gachaBase = null;
	/// <summary>
	/// Handle of the running countdown, kept so StartGachaFreeInfo can stop the previous run before
	/// starting a new one.
	/// </summary>
	private IEnumerator _gachaFreeInfo = null;
	private WaitForSeconds _delayTime;

	/// <summary>
	/// Runs before the first OnEnable, so the tables and fixed costs exist before Setup reads them.
	/// </summary>
	private void Awake()
	{
		SetData();
	}

	private void OnEnable()
	{
		Setup();
	}

    #region UIButtonMessage

    public void BtnCommonSingle()
	{
		SetChoiceInfo(eGachaType.Normal, eGachaStyle.Single);
	}

	public void BtnCommonMulti()
	{
		SetChoiceInfo(eGachaType.Normal, eGachaStyle.Multi);
	}

	/// <summary>
	/// The free case is not passed here; the request reads _gachaData.IsGachaFree() when it is
	/// sent.
	/// </summary>
	public void BtnCommonFree()
	{
		SetChoiceInfo(eGachaType.Normal, eGachaStyle.Single);
	}

	public void BtnRareSingle()
	{
		SetChoiceInfo(eGachaType.Rare, eGachaStyle.Single);
	}

	public void BtnRareMulti()
	{
		SetChoiceInfo(eGachaType.Rare, eGachaStyle.Multi);
	}

	public void BtnRareFree()
	{
		SetChoiceInfo(eGachaType.Rare, eGachaStyle.Single);
	}

	// 비율보기
	public void BtnDropRatingInfo()
	{
		// The rate popup goes on layer 2; its Setup registers the back key that destroys it.
		GameObject gb = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.PopsNames._gachaDropInfo);
		UIPopGachaRatingInfo info = gb.GetComponent<UIPopGachaRatingInfo>();
		info.Setup();
	}

    #endregion

    /// <summary>
    /// SetChangeData runs first because the checks in SetGachaInfo read the counts it stores;
    /// ResetInfo hides everything so SetGachaInfo only switches on what applies.
    /// </summary>
    public void Setup()
	{
		SetChangeData();
		ResetInfo();
		SetGachaInfo();
		BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _sprNormalTitle, "Img_Gacha_Normal");
		BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _sprRareTitle, "Img_Gacha_Rare");
	}

	private void SetData()
	{
		_gachaData = QueryData._Gacha;
		_gachaSlot = GameData.GetTable<GachaSlotInfo>();
		_gachaBase = GameData.GetTable<GachaBaseInfo>();
		// Allocated once, so the countdown ticks reuse one wait object instead of creating one per
		// second.
		_delayTime = new WaitForSeconds(1);
		_totalFreeNormal = _gachaBase.GetGachaFreeCount(eGachaType.Normal, eGachaStyle.Single);
		_totalFreeRare = _gachaBase.GetGachaFreeCount(eGachaType.Rare, eGachaStyle.Single);
		_needTicketNormal = _gachaData.NeedTicketCount(eGachaType.Normal, eGachaStyle.Single);
		_needTicketRare = _gachaData.NeedTicketCount(eGachaType.Rare, eGachaStyle.Single);
		_needSellNormal = _gachaData.NeedSellCost(eGachaType.Normal, eGachaStyle.Single);
		_needSellRare = _gachaData.NeedSellCost(eGachaType.Rare, eGachaStyle.Single);
		// 해당 팝업의 정보를 넘겨줘서 더티 플래그 작업 시 미리 한번 그려줄수 있도록 유도
		_gachaData._PopGacha = base.gameObject;
		// _focusHeroInfo must be assigned in the inspector; its Setup runs once here, not on each
		// show.
		_focusHeroInfo.Setup();
	}

	private void SetChangeData()
	{
		// Re-read on every Setup; the coroutine decrements these copies, so a change in the query
		// object shows only after the next Setup.
		_normalFreeRefreshTime = _gachaData.GachaFreeRefreshTime(eGachaType.Normal);
		_rareFreeRefreshTime = _gachaData.GachaFreeRefreshTime(eGachaType.Rare);
		_haveFreeNormal = _gachaData.HaveFreeCount(eGachaType.Normal);
		_haveFreeRare = _gachaData.HaveFreeCount(eGachaType.Rare);
		_haveTicketNormal = _gachaData.HaveTicketCount(eGachaType.Normal);
		_haveTicketRare = _gachaData.HaveTicketCount(eGachaType.Rare);
	}

	// 기본 정보 반영
	private void ResetInfo()
	{
		BLUtils.SetGameObjectActive(_btnNormalSingle, false);
		BLUtils.SetGameObjectActive(_btnNormalFreeSingle, false);
		BLUtils.SetGameObjectActive(_btnRareSingle, false);
		BLUtils.SetGameObjectActive(_btnRareFreeSingle, false);

		BLUtils.SetGameObjectActive(_singleNormalGoldIcon, false);
		BLUtils.SetGameObjectActive(_multiNormalGoldIcon, false);
		BLUtils.SetGameObjectActive(_singleNormalTicketIcon, false);
		BLUtils.SetGameObjectActive(_multiNormalTicketIcon, false);

		BLUtils.SetGameObjectActive(_singleRareGemIcon, false);
		BLUtils.SetGameObjectActive(_multiRareGemIcon, false);
		BLUtils.SetGameObjectActive(_singleRareTicketIcon, false);
		BLUtils.SetGameObjectActive(_multiRareTicketIcon, false);

		BLUtils.SetLabelText(_normalFreeInfoLabels, string.Empty);
		BLUtils.SetLabelText(_rareFreeInfoLabels, string.Empty);

		// The free-info panels stay hidden until SetGachaFreeInfo shows them for a type that still
		// has free uses.
		BLUtils.SetGameObjectActive(_normalFreeInfoLabels.transform.parent.gameObject, false);
		BLUtils.SetGameObjectActive(_rareFreeInfoLabels.transform.parent.gameObject, false);
	}

	private void SetGachaInfo()
	{
		SetBaseInfo();
	}

	// 기본 정보 반영
	private void SetBaseInfo()
	{
		SetPriceInfo();
		SetDiscountInfo();
		StartGachaFreeInfo();
	}

	// 가격 반영
	private void SetPriceInfo()
	{
		// For each type exactly one of the paid and free single buttons is active, as decided by
		// IsGachaFree.
		BLUtils.SetGameObjectActive(_btnNormalSingle, !IsGachaFree(eGachaType.Normal));
		BLUtils.SetGameObjectActive(_btnNormalFreeSingle, IsGachaFree(eGachaType.Normal));
		BLUtils.SetGameObjectActive(_btnRareSingle, !IsGachaFree(eGachaType.Rare));
		BLUtils.SetGameObjectActive(_btnRareFreeSingle, IsGachaFree(eGachaType.Rare));

		// The single icon shows currency when the summon is free or tickets are short, and shows
		// the ticket only when it is paid and enough tickets are held; multi summons always show
		// currency and never a ticket.
		BLUtils.SetGameObjectActive(_singleNormalGoldIcon, IsGachaFree(eGachaType.Normal) || !IsGachaTicket(eGachaType.Normal));
		BLUtils.SetGameObjectActive(_multiNormalGoldIcon, true);
		BLUtils.SetGameObjectActive(_singleNormalTicketIcon, !IsGachaFree(eGachaType.Normal) && IsGachaTicket(eGachaType.Normal));
		BLUtils.SetGameObjectActive(_multiNormalTicketIcon, false);

		BLUtils.SetGameObjectActive(_singleRareGemIcon, IsGachaFree(eGachaType.Rare) || !IsGachaTicket(eGachaType.Rare));
		BLUtils.SetGameObjectActive(_multiRareGemIcon, true);
		BLUtils.SetGameObjectActive(_singleRareTicketIcon, !IsGachaFree(eGachaType.Rare) && IsGachaTicket(eGachaType.Rare));
		BLUtils.SetGameObjectActive(_multiRareTicketIcon, false);

		// 1회, 10회 버튼 텍스트 반영
		BLUtils.SetLabelText(_btnNormalSingleLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _gachaBase.GetGachaCount(eGachaType.Normal, eGachaStyle.Single).ToString()));
		BLUtils.SetLabelText(_btnNormalMultiLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _gachaBase.GetGachaCount(eGachaType.Normal, eGachaStyle.Multi).ToString()));
		BLUtils.SetLabelText(_btnRareSingleLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _gachaBase.GetGachaCount(eGachaType.Rare, eGachaStyle.Single).ToString()));
		BLUtils.SetLabelText(_btnRareMultiLabel, DataString.GetUIString("Gacha_Button_Right", "<>Value1<>", _gachaBase.GetGachaCount(eGachaType.Rare, eGachaStyle.Multi).ToString()));

		// 가격 반영
		BLUtils.SetLabelText(_goldSingleLabels, GetSinglePrice(eGachaType.Normal).ToString());
		BLUtils.SetLabelText(_goldMultiLabels, BLUtils.SetCommaString(_gachaData.NeedSellCost(eGachaType.Normal, eGachaStyle.Multi)));
		BLUtils.SetLabelText(_gemSingleLabels, GetSinglePrice(eGachaType.Rare).ToString());
		BLUtils.SetLabelText(_gemMultiLabels, BLUtils.SetCommaString(_gachaData.NeedSellCost(eGachaType.Rare, eGachaStyle.Multi)));
	}

	// 할인 정보 반영
	private void SetDiscountInfo()
	{
		Model.Gacha_Base_Table normalSingleInfo = _gachaBase.GetBaseNormalData(eGachaStyle.Single);
		Model.Gacha_Base_Table normalMultiInfo = _gachaBase.GetBaseNormalData(eGachaStyle.Multi);
		Model.Gacha_Base_Table rareSingleInfo = _gachaBase.GetBaseRareData(eGachaStyle.Single);
		Model.Gacha_Base_Table rareMultiInfo = _gachaBase.GetBaseRareData(eGachaStyle.Multi);

		// Slot 0 of each discount array gets the original cost and every later slot the sale
		// percent; all four arrays are indexed by the gold-single array's length, so none may be
		// shorter.
		for(int i = 0; i < _goldSingleDiscountLabels.Length; ++i)
		{
			string normalSingleText = (i == 0) ? BLUtils.SetCommaString(normalSingleInfo.Oroginal_Cost) : BLUtils.SetSalePercentString(normalSingleInfo.Discount_Rate);
			string normalMultiText = (i == 0) ? BLUtils.SetCommaString(normalMultiInfo.Oroginal_Cost) : BLUtils.SetSalePercentString(normalMultiInfo.Discount_Rate);
			string rareSingleText = (i == 0) ? BLUtils.SetCommaString(rareSingleInfo.Oroginal_Cost) : BLUtils.SetSalePercentString(rareSingleInfo.Discount_Rate);
			string rareMultiText = (i == 0) ? BLUtils.SetCommaString(rareMultiInfo.Oroginal_Cost) : BLUtils.SetSalePercentString(rareMultiInfo.Discount_Rate);

			BLUtils.SetLabelText(_goldSingleDiscountLabels[i], normalSingleText);
			BLUtils.SetLabelText(_goldMultiDiscountLabels[i], normalMultiText);
			BLUtils.SetLabelText(_gemSingleDiscountLabels[i], rareSingleText);
			BLUtils.SetLabelText(_gemMultiDiscountLabels[i], rareMultiText);

			// Discount labels show only when the rate is above 1, and for single summons only when
			// not free, since a free single already shows 0.
			BLUtils.SetGameObjectActive(_goldSingleDiscountLabels[i].gameObject, normalSingleInfo.Discount_Rate > 1 && !IsGachaFree(eGachaType.Normal));
			BLUtils.SetGameObjectActive(_goldMultiDiscountLabels[i].gameObject, normalMultiInfo.Discount_Rate > 1);
			BLUtils.SetGameObjectActive(_gemSingleDiscountLabels[i].gameObject, rareSingleInfo.Discount_Rate > 1 && !IsGachaFree(eGachaType.Rare));
			BLUtils.SetGameObjectActive(_gemMultiDiscountLabels[i].gameObject, rareMultiInfo.Discount_Rate > 1);
		}
	}

	// 고른 소환 정보 확인
	private void SetChoiceInfo(eGachaType gachaType, eGachaStyle gachaStyle)
	{
		// Only Normal and Rare set count and index; any other type leaves the previous values in
		// the shared query object.
		switch(gachaType)
		{
		case eGachaType.Normal:
			_gachaData._SummonCount = _gachaBase.GetGachaCount(eGachaType.Normal, gachaStyle);
			_gachaData._SummonIndex = _gachaBase.GetGachaIndex(eGachaType.Normal, gachaStyle);
			break;
		case eGachaType.Rare:
			_gachaData._SummonCount = _gachaBase.GetGachaCount(eGachaType.Rare, gachaStyle);
			_gachaData._SummonIndex = _gachaBase.GetGachaIndex(eGachaType.Rare, gachaStyle);
			break;
		}

		// The choice is stored on the shared query object before the price methods run, and
		// CheckNeedPrice then compares the two values they returned.
		_gachaData._SummonType = gachaType;
		_gachaData._NeedPrice = _gachaData.UseNeedPriceCount();
		_gachaData._HavePrice = _gachaData.UseHavePriceCount();
		_gachaData.SetPriceType(gachaType);

		CheckNeedPrice();
	}

	// 소환에 필요한 가격 확인
	private void CheckNeedPrice()
	{
		// An equal amount is enough; any shortage opens the need-price popup instead of the
		// confirm dialog.
		if(_gachaData._HavePrice >= _gachaData._NeedPrice)
			CreatePopupSummon();
		else
			UIManager._Instance.CreateGachaNeedPrice();
	}

	// 최종 소환 확인 팝업 생성
	private void CreatePopupSummon()
	{
		// Declining sends nothing. On the server reply the summon view opens, this popup is
		// deactivated and quest progress is checked with the stored type and count; the free flag
		// is sent as 0 or 1.
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, _gachaData.GetSummonPopupInfo(), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (bool onYes) =>
		{
			if(!onYes)
				return;

			ServerControl._RealServer.GachaReward(_gachaData._SummonIndex, _gachaData.SendTicketCount(), System.Convert.ToInt32(_gachaData.IsGachaFree()), (string resultReward) =>
			{
				UIManager._Instance.CreateSummon(() => { });
				BLUtils.SetGameObjectActive(this.gameObject, false);
				QuestProcessMgr.Check_Gacha_Complete(_gachaData._SummonType, _gachaData._SummonCount);
			});
		});
	}

	// 무료 소환 정보 갱신
	private void StartGachaFreeInfo()
	{
		// Setup and each tick both restart the countdown, so stopping the old handle keeps at most
		// one run going.
		if(_gachaFreeInfo != null)
			StopCoroutine(_gachaFreeInfo);

		_gachaFreeInfo = SetGachaFreeInfo();
		StartCoroutine(_gachaFreeInfo);
	}

	/// <summary>
	/// Each run is one tick: it redraws the free labels, then either refreshes prices and ends, or
	/// waits a second and restarts. Example: timer 1 with one free use left shows 1, stores 0 and
	/// waits; the next tick finds no wait needed, shows the free count and swaps in the free
	/// button.
	/// </summary>
	private IEnumerator SetGachaFreeInfo()
	{
		// isWait is computed before this tick decrements the timers. The tick that shows 1
		// therefore still waits once more, and the tick after that refreshes the buttons.
		bool isWait = (_normalFreeRefreshTime > 0 && _haveFreeNormal > 0) || (_rareFreeRefreshTime > 0 && _haveFreeRare > 0);

		// 무료 소환 횟수 또는 시간 갱신
		if(IsGachaFree(eGachaType.Normal))
		{
			BLUtils.SetLabelText(_normalFreeInfoLabels, DataString.GetUIString("Gacha_Dailly_Free_Count", "<>Value1<>", _haveFreeNormal.ToString(), "<>Value2<>", _totalFreeNormal.ToString()));
		}
		else if(_haveFreeNormal > 0)
		{
			// Post-decrement: the label shows the current seconds and the field keeps one less, so
			// a shown 3 leaves 2 for the next tick.
			BLUtils.SetLabelText(_normalFreeInfoLabels, DataString.GetUIString("Gacha_Free_Time", "<>Value1<>", BLUtils.SecHourMinSecToString(_normalFreeRefreshTime--)));
		}
		else
			BLUtils.SetLabelText(_normalFreeInfoLabels, string.Empty);

		if(IsGachaFree(eGachaType.Rare))
		{
			BLUtils.SetLabelText(_rareFreeInfoLabels, DataString.GetUIString("Gacha_Dailly_Free_Count", "<>Value1<>", _haveFreeRare.ToString(), "<>Value2<>", _totalFreeRare.ToString()));
		}
		else if(_haveFreeRare > 0)
		{
			BLUtils.SetLabelText(_rareFreeInfoLabels, DataString.GetUIString("Gacha_Free_Time", "<>Value1<>", BLUtils.SecHourMinSecToString(_rareFreeRefreshTime--)));
		}
		else
			BLUtils.SetLabelText(_rareFreeInfoLabels, string.Empty);

		// 비활성화 처리
		BLUtils.SetGameObjectActive(_normalFreeInfoLabels.transform.parent.gameObject, _haveFreeNormal > 0);
		BLUtils.SetGameObjectActive(_rareFreeInfoLabels.transform.parent.gameObject, _haveFreeRare > 0);

		// With no countdown left, prices and discounts are redrawn so a timer that reached 0
		// switches to the free button; the coroutine then ends until the next Setup.
		if(!isWait)
		{
			SetPriceInfo();
			SetDiscountInfo();
			yield break;
		}

		yield return _delayTime;
		// Restarting through StartGachaFreeInfo stores a fresh enumerator as the handle instead of
		// looping inside this one.
		StartGachaFreeInfo();
	}

	//////////////////////////////////////////////////////////////////////////
	// 1회 소환 가격
	private int GetSinglePrice(eGachaType gachaType)
	{
		// Free comes first, then tickets, then currency: with 3 tickets held and 1 needed, a paid
		// summon returns 1 and not the sell cost.
		if(IsGachaFree(gachaType))
			return 0;

		if(IsGachaTicket(gachaType))
			return gachaType == eGachaType.Normal ? _needTicketNormal : _needTicketRare;

		return gachaType == eGachaType.Normal ? _needSellNormal : _needSellRare;
	}
	//////////////////////////////////////////////////////////////////////////
	// 무료 소환이 가능한가?
	private bool IsGachaFree(eGachaType gachaType)
	{
		switch(gachaType)
		{
		case eGachaType.Normal:
			// A type is free only with a non-zero remaining count and a timer at or below 0; types
			// other than Normal and Rare are never free.
			return _haveFreeNormal != 0 && _normalFreeRefreshTime <= 0;
		case eGachaType.Rare:
			return _haveFreeRare != 0 && _rareFreeRefreshTime <= 0;
		}
		return false;
	}

	// 소환권으로 가능한가?
	private bool IsGachaTicket(eGachaType gachaType)
	{
		switch(gachaType)
		{
		case eGachaType.Normal:
			// Tickets are checked against the single-summon need only; multi summons never use
			// this check.
			return _haveTicketNormal >= _needTicketNormal;
		case eGachaType.Rare:
			return _haveTicketRare >= _needTicketRare;
		}
		return false;
	}
}
