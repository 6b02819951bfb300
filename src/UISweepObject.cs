/*
 * Fills one entry of the sweep results scroll view: battle number, experience, gold including any
 * event bonus, dropped items laid out in a row, and an entry effect. SetSweepItems handles entries
 * with drops and also refreshes the bonus-event badge. SetNothingItem shows the empty-drop object
 * instead. Both store the battle mode first, because the gold bonus and the badge are looked up
 * for that mode.
 */
using UnityEngine;
using System.Collections.Generic;
using PacketModel;
using EventSystem;

/*************************************************************
 * @brief 소탕 스크롤뷰 오브젝트
 ************************************************************/
public class UISweepObject : MonoBehaviour
{
	public GameObject _prefabsItem;
	public UILabel	_labelBattleNo;
	public UILabel	_labelGetExp;
	public UILabel	_labelGetGold;
	public GameObject _itemAnchor;
	public GameObject _nothingItem;
	public GameObject _gainItem;
	public UITweener _effTween;
	public GameObject _effObj;

    public GameObject _objBonusEvent;
    public UILabel _lblBonusValue;

    /// <summary>
    /// Mode used for event bonus lookups; both entry methods set it before anything reads it.
    /// </summary>
    eBattleModeType _battleType;
   
	public void SetSweepItems( Camera cam, int battleNo, int gainExp, int gainGold, List<DropItem> items, float itemWidth, eBattleModeType battleType , bool isNotEffect = false )
	{
        _battleType = battleType;

        // 걸린 시간(성공 횟수에 따른 전투 횟수)
        SetBattleNo( battleNo );
		
		// 획득 경험치
		SetGainExp( gainExp );

		// 획득 골드
		SetGainGold( gainGold );

		// 아이템
		SetGainItems( cam, items, itemWidth );

		// When isNotEffect is true the effect is skipped; when false the tween plays and the
		// effect object is shown.
		SetEff( isNotEffect );

        // Bonus 이벤트 정보 처리
        SetBonusEvent();
	}

	public void SetNothingItem( int battleNo, int gainExp, int gainGold, eBattleModeType battleType, bool isNotEffect = false )
	{
        _battleType = battleType;

		// 걸린 시간(성공 횟수에 따른 전투 횟수)
		SetBattleNo( battleNo );
		
		// 획득 경험치
		SetGainExp( gainExp );
		
		// 획득 골드
		SetGainGold( gainGold );

		_nothingItem.SetActive( true );
		_gainItem.SetActive( false );

		SetEff( isNotEffect );
	}

	void SetEff( bool isShow )
	{
		if( isShow == false )
		{
			_effTween.PlayForward();
			_effObj.SetActive( true );
		}
	}

	void SetGainItems( Camera cam, List<DropItem> items, float itemWidth )
	{
		_nothingItem.SetActive( false );

		// Each drop gets a copy of the item prefab under _itemAnchor, placed at x = itemWidth * i.
		// With a width of 100, the third item sits at 200.
		for( int i = 0; i < items.Count; ++i )
		{
			DropItem item = items[i];
			DataForm.ItemHeader itemInfo = DataForm.ItemHeader.GetItemHeader( item.item_index );

			GameObject itemObj = BLUtils.CopyGameObjectWithParent( _prefabsItem, _itemAnchor );
            UIDataModel.UIItemObject uiItemObj = itemObj.GetComponent<UIDataModel.UIItemObject>();
			uiItemObj.SetSweepItem( cam, itemInfo, item.item_count, _battleType );
			
			itemObj.transform.localPosition = new Vector3( itemWidth * i, 0.0f, 0.0f );
		}
	}
	
	void SetBattleNo( int no )
	{
		// The UI string receives the token "<>Count<>" paired with the battle number.
		_labelBattleNo.text = DataString.GetUIString( "adventure_battle_result_pass_popup_num", new string[]{"<>Count<>", no.ToString()} );
	}
	
	void SetGainExp( int exp )
	{
		_labelGetExp.text = BLUtils.SetCommaString( exp );
	}
	
	void SetGainGold( int gold )
	{
		_labelGetGold.text = BLUtils.SetCommaString( gold );

        // 이벤트에 따른 보너스 계산
        int bnousValue = GetBnousValue(_battleType, Reward_Inc_Type.Gold_Inc, gold);
        // Rewrites the label with base gold plus the event bonus.
        _labelGetGold.text = BLUtils.SetCommaString( gold + bnousValue );
    }

    /// <summary>
    /// Returns 0 when the mode has no bonus event or no matching increase info. Otherwise it
    /// returns the extra amount from the event's math type and value, cast to int.
    /// </summary>
    private int GetBnousValue(eBattleModeType battleType, Reward_Inc_Type eventIncType, int baseValue)
    {
        if( QueryData._EventInfo.IsExistBonusEvent(battleType) == false)
        {
            return 0;
        }
        
        PacketModel.EventDoubleContentsInfo bounsInfo = QueryData._EventInfo.GetDoubleEventInfo(battleType, eventIncType);
        if( null == bounsInfo )
        {
            return 0;
        }

        // 이벤트 계산
       return (int)StaticFunction.StatMath.CalcMathTypeValue((eMathType)bounsInfo.val_type_idx, baseValue, bounsInfo.val_type_value);
    }

    /// <summary>
    /// The badge shows only when the mode has a bonus event and its item text is non-empty. If no
    /// value label is assigned, the badge stays shown with no text set.
    /// </summary>
    public void SetBonusEvent()
    {
        if(null == _objBonusEvent)
            return;
        
        // Bonus 정보 처리
        if( QueryData._EventInfo.IsExistBonusEvent(_battleType) == false)
        {
            _objBonusEvent.SetActive(false);
            return;
        }

        _objBonusEvent.SetActive(true);

        // 이벤트 정보
        string eventText = QueryData._EventInfo.GetOutputString(_battleType, Reward_Inc_Type.Item_Inc);
        if( _lblBonusValue )
        {
            if(string.IsNullOrEmpty(eventText) == false)
                _lblBonusValue.text = eventText;
            else
                _objBonusEvent.SetActive(false);
        }
    }
}
