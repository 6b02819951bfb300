/*
 * Plays back a gold purchase batch one box at a time. Setup sums the drops into the total label
 * and starts RotationGoldItem. That method adds one result box per call and reschedules itself
 * every _boxAppearDelay seconds until every drop is shown, then plays the box-open animation. Each
 * box also steps the top menu's gold and gem counters toward the member's real balances.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using Model;
using PacketModel;

public class UIPopGoldChargeResult : UIBaseModel
{
	public float _ItemWidth = 150;
	public GameObject _gridObj;
	public GameObject _prefabsResultBox;
	public UIScrollView _scorllView;
	public UIGrid _grid;
	public UITargetTo _targetTo;
	public Animator _resultAni;
	public UILabel _totalGoldValue;
	public float _boxAppearDelay = 0.2f;

	private List<DropChargeGoldList> _goldList;
	private List<Cumulative_SellItem_Price> _tableList;
    private int _chargeCount;
    private int _maxCount;
    private int _totalGold;

	/// <summary>
	/// goldList and tableList pair by index, so goldList needs at least one entry and tableList
	/// needs at least goldList.Count entries.
	/// </summary>
	public void Setup(List<DropChargeGoldList> goldList, List<Cumulative_SellItem_Price> tableList)
	{
		_chargeCount = 0;
		_maxCount = goldList.Count;
		_goldList = goldList;
        _tableList = tableList;
        _goldList.ForEach(obj => _totalGold += obj.gold_vlaue);
        SetTotalGold();
        RotationGoldItem();
	}
    
	private void RotationGoldItem()
	{
		GameObject sweepBox = CreateSweepBox();
		_grid.Reposition();
		_targetTo.targetObject = sweepBox;

		bool isfinshRotation = IsFinshRotation();

		if (!isfinshRotation)
		{
			// Invoke finds the method by its string name, so renaming RotationGoldItem stops the
			// sequence.
			Invoke("RotationGoldItem", _boxAppearDelay);
		}
		else
		{
			//마지막 상자 열기 연출
			AnimatorWrapper.Play(_resultAni, "UI_Ani_GoldBox_Open", 0);

            // Only batches of two to nine, with quota left, recheck gems; a shortfall closes the
            // popup.
            if (_maxCount > 1 && _maxCount < 10 && SingletonMono<UIVipManager>.Instance.GetRemainContentBuyCount(eVIPContent.gold) > 0)
            {
                
                if (!UIContentChecker.EnoughtGemLessGemCreatePop(SingletonMono<UIVipManager>.Instance.GetCost(eVIPContent.gold), DataString.GetUIString("Jam_Lack_Popup")))
                {
                    BtnPopUpBack();
                    return;
                }
            }
		}
	}

	private GameObject CreateSweepBox()
	{
        DropChargeGoldList info = _goldList[_chargeCount];
		int cashValue = _tableList[_chargeCount].Buy_Item_Value;
		GameObject instObj = BLUtils.CopyGameObjectWithParent(_prefabsResultBox, _gridObj);

		GoldChargeResultListItem uiModel = instObj.GetComponent<GoldChargeResultListItem>();
		uiModel.SetupUI(info, cashValue);

        long currentGold = QueryData._HeroInfo._MemberInfo.gold;
        // The counter moves only while it stays within the real balance: shown 1000, drop 200 and
        // real 1400 give 1200.
        if(UIManager._Instance._TopMenu._Gold + info.gold_vlaue <= currentGold)
        {
            UIManager._Instance._TopMenu._Gold += info.gold_vlaue;
        }
        long currentGem = QueryData._HeroInfo._MemberInfo.gem;
        // Gems drop by the tier cost only if the shown value stays at or above the real gem count.
        if(UIManager._Instance._TopMenu._Gem - cashValue >= currentGem)
        {
            UIManager._Instance._TopMenu._Gem -= cashValue;
        }
		
		_chargeCount++;
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Coin_Get, 1);

		return instObj;
	}

	private bool IsFinshRotation()
	{
		return _chargeCount == _maxCount ? true : false;
	}

	private void SetTotalGold()
	{
        string value = BLUtils.SetCommaString(_totalGold);
        _totalGoldValue.text = value;
	}

    /// <summary>
    /// Closes the popup, restores guild lobby movement, resyncs the top menu with real values and
    /// reopens the gold charge popup.
    /// </summary>
    public void Btn_ClickOK()
    {
        BtnPopUpBack();
        UIManager._Instance.SetGuildLobbyMove(true);
        UIManager._Instance.UpdateTopMenu();
        UIManager._Instance.CreateChargeGold();
    }
}
