/*
 * Fills one reward slot from an item index. ItemHeader supplies the icon, grade frame, name and
 * the hero-soul or weapon-skin-piece markers, and the count label gets comma grouping. Pressing
 * the slot shows a tooltip anchored at _anchor_tooltip, and releasing it hides the tooltip.
 */
using DataForm;
using UnityEngine;

public class AccumulateRewardModel : MonoBehaviour
{
	public UISprite _reward;

	public UISprite _promotion;

	public UISprite _bgPromotion;

	public UILabel _rewardName;

	public UILabel _rewardCount;

	public GameObject _heroPiece;

	public GameObject _heroBox;

	public GameObject _gearPiece;

	public GameObject _anchor_tooltip;

	private ItemHeader _itemHeader;

	/// <summary>
	/// SetCommonStyle runs first because the tooltip handler reads the _itemHeader it stores.
	/// </summary>
	public void SetDailyReward(int itemIdx, int itemCount)
	{
		SetCommonStyle(itemIdx, itemCount);
		SetUseToolTip();
	}

	private void SetCommonStyle(int itemIdx, int count)
	{
		_itemHeader = ItemHeader.GetItemHeader(itemIdx);
		SetItemSprites(_itemHeader);
		SetCount(count);
		SetItemPiece(_itemHeader);
		SetRewardName(_itemHeader._Item_Name);
	}

	private void SetItemSprites(ItemHeader item)
	{
		ItemHeader.SetItemSpr(_reward, item._item_Type_Idx, item._item_Icon_Name);
		ItemHeader.SetupPromotionSpr(_promotion, _bgPromotion, item._Item_Grade_Idx);
	}

	private void SetCount(int count)
	{
		// Optional references are tested with Unity's bool conversion, so an unassigned or
		// destroyed label is skipped.
		if ((bool)_rewardCount)
		{
			BLUtils.SetGameObjectActive(_rewardCount.gameObject, true);
			BLUtils.SetLabelText(_rewardCount, BLUtils.SetCommaString(count));
		}
	}

	private void SetRewardName(string itemName)
	{
		if ((bool)_rewardName)
		{
			BLUtils.SetLabelText(_rewardName, itemName);
		}
	}

	private void SetItemPiece(ItemHeader itemHeader)
	{
		if ((bool)_heroPiece)
		{
			BLUtils.SetGameObjectActive(_heroPiece, itemHeader.IsPieceInvenHeroSoul());
		}
		if ((bool)_heroBox)
		{
			BLUtils.SetGameObjectActive(_heroBox, itemHeader.IsCompleteInvenHeroSoul());
		}
		if ((bool)_gearPiece)
		{
			BLUtils.SetGameObjectActive(_gearPiece, itemHeader.IsWeaponSkinPiece());
		}
	}

	private void SetUseToolTip()
	{
		// The handler is added with +=, so each SetDailyReward call adds one more onPress
		// subscription.
		UIEventListener.Get(base.gameObject).onPress += OnPressItemInfo;
	}

	private void OnPressItemInfo(GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			SingletonScene<ToolTipManager>.Instance.ShowToolTip(_anchor_tooltip, go, _itemHeader);
		}
		else
		{
			SingletonScene<ToolTipManager>.Instance.HideToolTip();
		}
	}
}
