/*
 * Runs a popup where the player picks how many of the fixed-index item to convert into a chosen
 * soul stone. The plus, minus and max buttons move _currentCount between 0 and the owned amount
 * and refresh the labels. Change passes the count to the caller's callback and closes. Setup
 * registers the back key, and closing removes it.
 */
using UnityEngine;
using DataForm;
using PacketModel;


public class UIPopSoulStoneChange : MonoBehaviour {
	public UIDataModel.UIItemObject _perpectStone;
	public UIDataModel.UIItemObject _soulStone;
	public UILabel _perpectStoneCount;
	public UILabel _soulStoneCount;
	public UILabel _changeCount;
	public UIButtonToogle _plusButton;
	public UIButtonToogle _maxButton;
	public UIButtonToogle _changeButton;
	private const int _perpectSoulIndex = 480000;	// 영혼의 조각 인덱스
	private int _currentCount = 0;					// 현재 체인지 카운트임
	private int _maxPerPectSoulCount = 0;			// 영혼의 조각 최대 개수임
	private int _maxSoulStoneCount = 0;				// 선택한 영혼의 조각임
	private System.Action<int> _onCallBack;			// 닫아질 때 콜백들임 변환 된 개수임
	public void Setup(int soulIdx, System.Action<int> okCallBack)	// 세팅임
	{
		_onCallBack = okCallBack;
		var perp_item = QueryData._HeroInfo.GetItemPerpectStoneData();
		_maxPerPectSoulCount = perp_item != null ? perp_item.item_count : 0;

		var soul_item = QueryData._HeroInfo.GetItemData(soulIdx);
		_maxSoulStoneCount = soul_item != null ? soul_item.item_count : 0;

		_perpectStone.SetCommonStyle(_perpectSoulIndex, 0, eBattleModeType.Non);
		_soulStone.SetCommonStyle(soulIdx, 0, eBattleModeType.Non);

		SetCount();

		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickClose);
	}
	public void SetCount()				// 개수 설정
	{
		// NGUI color tags color the first number; with 12 owned and a count of 3 it reads 3 / 12.
		var perp_count_str = string.Format("[FFF552FF]{0} / [ffffff]{1}", _currentCount.SetCommaString(), _maxPerPectSoulCount.SetCommaString());
		_perpectStoneCount.SetLabelText(perp_count_str);

		// Shows the stone total after conversion against what is owned now: owning 40 with a count
		// of 3 reads 43 / 40.
		var count_str = string.Format("[FFF552FF]{0} / [ffffff]{1}", (_currentCount + _maxSoulStoneCount).SetCommaString(), _maxSoulStoneCount.SetCommaString());
		_soulStoneCount.SetLabelText(count_str);

		_changeCount.SetLabelText(_currentCount.SetCommaString());
	}
	public void SetButton() {
		// Plus and max receive true once the count reaches a nonzero maximum; change receives true
		// only when some are owned.
		var disable = _maxPerPectSoulCount != 0 && _currentCount == _maxPerPectSoulCount;
		_plusButton.Setup(disable);
		_maxButton.Setup(disable);

		_changeButton.Setup(0 != _maxPerPectSoulCount);
	}

	public void OnClickClose()			// 닫기
	{
		// Destroy takes effect at the end of the frame, so the back key removal after it still
		// runs.
		GameObject.Destroy(this.gameObject);
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickClose);
	}

	public void OnClickMax()			// 맥스
	{
		_currentCount = _maxPerPectSoulCount;
		SetCount();
	}

	public void OnClickChange()			// 변환
	{
		// With none owned, a notice is shown and the popup stays open without calling back.
		if (0 == _maxPerPectSoulCount) {
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("allround_soul_exchange"));
			return;
		}
		if (_onCallBack != null) {
			_onCallBack(_currentCount);
		}
		OnClickClose();
	}

	public void OnClickPlus()			// +
	{
		_currentCount++;
		// Clamps to the owned amount: with 5 owned, a sixth press stays at 5; with none owned it
		// stays 0.
		if (_currentCount >= _maxPerPectSoulCount) {
			_currentCount = _maxPerPectSoulCount;
		}
		SetCount();
	}

	public void OnClickMinus()			// -
	{
		// Floors at zero, so pressing at 0 keeps 0.
		_currentCount--;
		if (_currentCount <= 0) {
			_currentCount = 0;
		}
		SetCount();
	}
}
