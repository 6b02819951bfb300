/*
 * Plays back a multi-battle sweep one battle at a time. Setup stores the drops and per-battle exp
 * and gold, takes the battle count from the highest item_rownum, and starts RotationDropItem,
 * which reschedules itself with Invoke until every battle is shown. Each step builds a result box
 * with that battle's non-potion drops, merges its exp potions into a shared potion row, points the
 * scroll target at the new box, and adjusts the top menu gold and stamina. Drops are grouped by
 * item_rownum matching the 1-based _battleCounter.
 */
using PacketModel;
using System.Collections.Generic;
using UnityEngine;
using UIDataModel;

public class UIPopSweep : UIBaseModel
{
	public float 				_ItemWidth					= 135f;
	public float				_boxAppearDelay				= 0.2f;
	public GameObject			_anchorExpPotion;
	public List<GameObject>		_expPotionList;
	public GameObject			_anchorSweepBox;
	public GameObject			_prefabsResultBox;
	public GameObject			_prefabsSweepItem;
	public UIScrollView			_scorllView;
	public UIGrid				_grid;
	public UITargetTo			_targetTo;
	private List<DropItem>		_dropItems;
	private int					_battleCounter;
	private int					_maxBattle;
	private int					_gainExp;
	private int					_gainGold;
	private int					_playToken;
	private List<UIItemObject>	_expPotions			= new List<UIItemObject>();
	private eBattleModeType		_battleType;
	
	public void Setup(List<DropItem> dropItems, StageDropInfo dropInfo, int playToken, eBattleModeType battleModeType)
	{
		_battleType		= battleModeType;

		_dropItems		= dropItems;
		_battleCounter = 1;
		_gainExp = dropInfo.exp;
		_gainGold = dropInfo.gold;
		_playToken = playToken;
		SetMaxBattle();
		
		// The displayed stamina is first raised by the full sweep cost, then lowered by one token
		// per step, e.g. stamina 40 with token 6 over 5 battles shows 70 and ends at 40.
		UIManager._Instance._TopMenu._Stamina = QueryData._HeroInfo._MemberInfo.stamina + (_playToken * _maxBattle);

		RotationDropItem();
	}

	private void RotationDropItem()
	{
		// True for every battle except the last when there is more than one. With _maxBattle 3,
		// counters 1 and 2 give true and 3 gives false, while a single battle gives false.
		bool isNotEff = _maxBattle > 1 ? (_battleCounter - 1 > (_maxBattle - 2) ? false : true) : false;

		GameObject sweepBox = CreateSweepBox(UIManager._Instance._UICamera, GetRotationDropItem(_battleCounter), _battleCounter, _gainExp, _gainGold, isNotEff);
		AddExpPotion(GetRotationExpPotion(_battleCounter), _battleCounter);

		_grid.Reposition();
		_targetTo.targetObject = sweepBox;

		// Incremented before the finish check, so after showing battle n the counter holds n+1.
		_battleCounter++;

		UIManager._Instance._TopMenu._Gold += _gainGold;
		UIManager._Instance._TopMenu._Stamina -= _playToken;

		if(false == IsFinshRotationDropItem())
		{
			// Applies the same test to the incremented counter: no delay while more than one
			// battle remains and _boxAppearDelay before the last box. With _maxBattle 3, the delay
			// after battle 1 is 0 and after battle 2 is _boxAppearDelay.
			float delay = _maxBattle > 1 ? (_battleCounter -1 > (_maxBattle - 2) ? _boxAppearDelay : 0) : _boxAppearDelay;
			// Invoke finds the method by its name string, so the string must match
			// RotationDropItem.
			Invoke("RotationDropItem", delay);
		}
	}

	private bool IsFinshRotationDropItem()
	{
		// True once battle _maxBattle has been shown. With no drops _maxBattle is 0, so this is
		// true from the start.
		return (_battleCounter - 1) >= _maxBattle;
	}

	/// <summary>
	/// True when the list holds no item other than exp potions and index-0 entries. An empty list
	/// also counts as nothing.
	/// </summary>
	private bool IsNothingRotation(List<DropItem> dropItems)
	{
		int itemCnt = 0;

		dropItems.ForEach(obj =>
		{
			if(!IsExpPotion(obj.item_index) && !IsNothingItem(obj.item_index))
			{
				itemCnt++;
			}
		});

		return itemCnt == 0;
	}

	private GameObject CreateSweepBox(Camera cam, List<DropItem> dropItems, int battleCount, int gainExp, int gainGold, bool isNotEff)
	{
		var box = BLUtils.CopyGameObjectWithParent(_prefabsResultBox, _anchorSweepBox);
		var uiObject = box.GetComponent<UISweepObject>();

		// Both branches play the same coin sound and differ only in whether item slots are laid
		// out.
		if(IsNothingRotation(dropItems))
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Coin_Get, 1.0f);
			uiObject.SetNothingItem(battleCount, gainExp, gainGold, _battleType, isNotEff);
		}
		else
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Coin_Get, 1.0f);
			uiObject.SetSweepItems(cam, battleCount, gainExp, gainGold, dropItems, _ItemWidth, _battleType, isNotEff);
		}

		return box;
	}
	
	/// <summary>
	/// Returns the drops for one battle, matched by item_rownum, leaving out exp potions because
	/// those go to the shared potion row.
	/// </summary>
	private List<DropItem> GetRotationDropItem(int counter)
	{
		var list = new List<DropItem>();
		
		for(int i = 0; i < _dropItems.Count; i++)
		{
			var drop = _dropItems[i];
			if(drop.item_rownum == counter && !IsExpPotion(drop.item_index))
			{
				list.Add(drop);
			}
		}
		return list;
	}

	private List<DropItem> GetRotationExpPotion(int counter)
	{
		var list = new List<DropItem>();
		
		for(int i = 0; i < _dropItems.Count; i++)
		{
			var drop = _dropItems[i];
			if(drop.item_rownum == counter && IsExpPotion(drop.item_index))
			{
				list.Add(drop);
			}
		}
		return list;
	}

	/// <summary>
	/// A potion kind already shown gets its count raised through UpdateCount. A new kind takes the
	/// next slot in _expPotionList, so that list needs at least as many slots as there are distinct
	/// potion kinds.
	/// </summary>
	private void AddExpPotion(List<DropItem> expPotions, int battleCount)
	{
		if(expPotions == null)
			return;
			
		// The slot index starts at the number of potions already shown and advances once for each
		// new kind added in this call.
		int potionCOunt = _expPotions.Count;

		expPotions.ForEach(o =>
		{
			var item = GetExpPotionInfo(o.item_index);
			if(IsUpdateExpPotion(item))
			{
				item.UpdateCount(o.item_count);
			}
			else
			{
				var box = BLUtils.CopyGameObjectWithParent(_prefabsSweepItem, _expPotionList[potionCOunt]);
				var expPotion = box.GetComponent<UIItemObject>();
				var header = DataForm.ItemHeader.GetItemHeader(o.item_index);

				expPotion.SetSweepItem(UIManager._Instance._UICamera, header, o.item_count, _battleType);
				box.transform.localPosition = new Vector3(0, 0, 0);
				// Starts at 0.7 scale and tweens to full size over 0.2 seconds.
				box.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
				TweenScale.Begin(box, 0.2f, new Vector3(1f, 1f, 1f));
				potionCOunt++;
				_expPotions.Add(expPotion);
			}
		});		
		
	}

	private bool IsUpdateExpPotion(UIItemObject item)
	{
		return item != null;
	}

	private UIItemObject GetExpPotionInfo(int itemidx)
	{
		return _expPotions.Find(obj => obj._ItemHeader._item_Idx == itemidx);
	}

	/// <summary>
	/// Index 0 is checked first so the item table is never asked about an empty slot.
	/// </summary>
	private bool IsExpPotion(int itemidx)
	{
		if(IsNothingItem(itemidx))
			return false;

		return DataForm.ItemHeader.GetItemTypeIdx(itemidx) == eItem_Type_Idx.Hero_Exp_Potion;
	}

	private bool IsNothingItem(int itemidx)
	{
		return itemidx == 0;
	}
	
	/// <summary>
	/// The highest item_rownum wins, e.g. rows 1, 3, 2 give 3 battles.
	/// </summary>
	private void SetMaxBattle()
	{
		_maxBattle = 0;		
		
		for(int i = 0; i < _dropItems.Count; i++)
		{
			if(_dropItems[i].item_rownum > _maxBattle)
			{
				_maxBattle = _dropItems[i].item_rownum;
			}
		}
	}

	public void BtnExit()
	{
		// The back-key action runs only after every battle box has been shown.
		if(IsFinshRotationDropItem())
			SingletonMono<AndroidBackKeyManager>.Instance.CurrentBackKey();
	}
}
