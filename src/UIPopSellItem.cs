/*
 * Sells one inventory item. The user picks a count from 1 to the owned count using buttons that
 * repeat faster the longer they are held, and the shown gold is count × _Sell_Gold. BtnSell sends
 * the sale to the server. Its callback re-reads the owned count, refreshes the top menu and this
 * popup, reports the item to the opener, shows a notice with the gold and closes the popup.
 */
using DataForm;
using UnityEngine;

public class UIPopSellItem : UIBaseModel
{
	public UIDataModel.UIItemListObject _item;
	public UITweenScore _tweenGainGold;
	public UILabel _labelCurrentSellCount;
	public GameObject _btnIncrease;
	public GameObject _btnDecrease;
	public TweenScale _tweenIncrease;
	public TweenScale _tweenDecrease;

	private System.Action<UIDataModel.UIItemListObject> _onSellFinsh;
	private UIDataModel.UIItemListObject _targetItem;
	private int _currentSellCount;
	private int _totalHaveCount;
	private bool _isIncrease;
	private bool _isDecrease;
	private float _pressTime;
	/// <summary>
	/// Seconds between repeated steps while a button is held; Update lowers it as _accelerationStep
	/// grows.
	/// </summary>
	private float _onPressDelay = 0.5f;
	private int _accelerationStep;
	private static float[] _pressDelayTimeList = new[] { 0.5f, 0.25f, 0.1f, 0.01f };
	/// <summary>
	/// Thresholds compared with _accelerationStep to pick a delay from _pressDelayTimeList.
	/// </summary>
	public enum eAcceleration_Step
	{
		Step1 = 3,
		Step2 = 7,
		Step3 = 14,
		Step4 = 20,

		max = 21,
	}

	public void Setup(UIDataModel.UIItemListObject target, System.Action<UIDataModel.UIItemListObject> onSellFinsh)
	{
		_onSellFinsh = onSellFinsh;
		_targetItem = target;

		_currentSellCount = 1;
		_totalHaveCount = _targetItem._itemHeader._HaveCount;

		SetItem(_targetItem._itemHeader);
		SetCurrentSellCount(_currentSellCount);
		SetGainGold(_currentSellCount);

		RegistBtn();
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnExit);
	}

	/// <summary>
	/// 총 보상 받을 골드 갱신.
	/// </summary>
	/// <param name="count"></param>
	void SetGainGold(long count)
	{
		_tweenGainGold.StartCounter(CalcSellGold(count));
	}

	long CalcSellGold(long count)
	{
		// The multiplication is done in long; for example, 3 items at 120 gold each give 360.
		return (count * _targetItem._itemHeader._Sell_Gold);
	}

	void SetCurrentSellCount(int count)
	{
		_labelCurrentSellCount.text = BLUtils.SetCommaString(count);
	}

	void SetItem(ItemHeader header)
	{
		_item.SetSellInfo(header, UIDataModel.eItemDetailType.normal);
	}


	void RegistBtn()
	{
		UIEventListener.Get(_btnIncrease).onPress += BtnIncrease;
		UIEventListener.Get(_btnDecrease).onPress += BtnDecrease;
	}

	void UpdateUI()
	{
		SetGainGold(_currentSellCount );
		SetCurrentSellCount(_currentSellCount);
	}

	#region Dcs
	public void BtnSell()
	{
		// Rejects a count of zero, a count above the owned amount, or owning none.
		if (_currentSellCount > _totalHaveCount || _currentSellCount == 0 || _totalHaveCount == 0)
			return;

		// The gold is computed before the request, so the notice shows the amount sold, not a
		// value after UpdateAll resets the count.
		long gainGold = CalcSellGold(_currentSellCount);

		Network.ServerControl._RealServer.ShopItemSell(_targetItem._itemHeader._item_Idx, _currentSellCount, (int)_targetItem._itemHeader._item_Type_Idx, delegate (string result) 
		{
			UpdateAll();
			CreatePopNotice.InvenSellSuccess(gainGold);
			BtnExit();
		});	
	}

	void UpdateAll()
	{
		_totalHaveCount = _targetItem._itemHeader._HaveCount;
		// Resets the count to 1, or to 0 when nothing is left.
		_currentSellCount = _totalHaveCount <= 0 ? 0 : 1;

		UIManager._Instance.UpdateTopMenu();
		SetItem(_targetItem._itemHeader);
		UpdateUI();

		if (_onSellFinsh != null)
		{
			_onSellFinsh(_targetItem);
		}
	}

	public void BtnIncrease(GameObject go, bool isPress)
	{
		_isIncrease = isPress;
		if (_isIncrease)
		{
			IncreaseCount();
		}
	}

	void IncreaseCount()
	{
		if (_currentSellCount < _totalHaveCount)
		{
			BLUtils.PlayTween(_tweenIncrease);
			_currentSellCount++;
			UpdateUI();

			// Starting from one frame's delta means the repeat delay is measured from this step.
			_pressTime = Time.deltaTime;
		}
	}

	public void BtnDecrease(GameObject go, bool isPress)
	{
		_isDecrease = isPress;
		if (_isDecrease)
		{
			DecreaseCount();
		}
	}

	void DecreaseCount()
	{
		if (_currentSellCount > 1)
		{
			BLUtils.PlayTween(_tweenDecrease);

			_currentSellCount--;
			UpdateUI();
			_pressTime = Time.deltaTime;
		}
	}

	void Update()
	{
		if (_isDecrease || _isIncrease)
		{
			_pressTime += Time.deltaTime;

			// While a button is held, repeat steps 1 and 2 keep 0.5 s, steps 3 to 6 use 0.25 s, 7
			// to 13 use 0.1 s and 14 to 19 use 0.01 s. From step 20 no branch matches, so the
			// delay stays at 0.01 s. If both buttons are held, decrease wins.
			if (_pressTime > _onPressDelay)
			{
				_accelerationStep++;

				if (_accelerationStep < (int)eAcceleration_Step.Step1)
				{
					_onPressDelay = _pressDelayTimeList[0];
				}
				else if (_accelerationStep < (int)eAcceleration_Step.Step2)
				{
					_onPressDelay = _pressDelayTimeList[1];
				}
				else if (_accelerationStep < (int)eAcceleration_Step.Step3)
				{
					_onPressDelay = _pressDelayTimeList[2];
				}
				else if (_accelerationStep < (int)eAcceleration_Step.Step4)
				{
					_onPressDelay = _pressDelayTimeList[3];
				}

				_pressTime = Time.deltaTime;

				if (_isDecrease)
				{
					DecreaseCount();
				}
				else if (_isIncrease)
				{
					IncreaseCount();
				}	
			}
		}
		else
		{
			// Releasing both buttons resets the acceleration, so the next hold starts slow again.
			_accelerationStep = 0;
			_onPressDelay = _pressDelayTimeList[0];
		}
	}

	public void BtnAll()
	{
		// When nothing is owned this sets the count to 0, and BtnSell then refuses.
		_currentSellCount = _totalHaveCount;	
		UpdateUI();
	}
	#endregion

	public void BtnExit()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnExit);
		Destroy(gameObject);
	}
}
