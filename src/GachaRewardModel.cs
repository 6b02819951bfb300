/*
 * Shows an item tooltip while the object is held down and hides it on release, using the item
 * header passed to SetUseToolTip.
 */
using DataForm;
using UnityEngine;
using DataTable;

/// <summary>
/// 보상 모델
/// </summary>
public class GachaRewardModel : MonoBehaviour
{
	public GameObject _anchorTooltip;

	private ItemHeader _itemHeader;

	public void SetUseToolTip(ItemHeader itemHeader)
	{
		_itemHeader = itemHeader;
		// Each call adds another press handler.
		UIEventListener.Get(gameObject).onPress += OnPressItemInfo;
	}

	void OnPressItemInfo(GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			SingletonScene<ToolTipManager>.Instance.ShowToolTip(_anchorTooltip, go, _itemHeader, null);
		}
		else
		{
			SingletonScene<ToolTipManager>.Instance.HideToolTip();
		}
	}
}
