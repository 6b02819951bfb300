/*
 * Reveals PvP rewards as boxes opened one after another. Setup groups the raw reward indices into
 * distinct items with counts, fills one box per anchor and opens them in turn; each finished Open
 * removes the front item and opens the next box. If a batch ends with items left, its boxes are
 * destroyed and a new batch is built from the rest, so rewards beyond the anchor count appear in
 * later rounds. Closing only works once every item is consumed.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

public class UIPvpResultBox : UIBaseModel
{
	public GameObject _boxPrefabs;
	public List<GameObject> _itemAnchors;

	private int _openCount = 0;

	private List<PacketModel.SubItemInfo> _items = new List<PacketModel.SubItemInfo>();
	private List<PvpResultBoxObject> _itemBoxs = new List<PvpResultBoxObject>();

	public void Setup(List<int> rewardItems)
    {
		_openCount = 0;
		GroupingItem(rewardItems);
		
		CreateBox();
		OpenBox();
    }

    private void CreateBox()
    {
        for (int i = 0; i < _itemAnchors.Count; i++)
        {
			// With fewer items than anchors, the extra anchors stay empty.
			if (i >= _items.Count)
				break;

			var boxObj = BLUtils.CopyGameObjectWithParent(_boxPrefabs, _itemAnchors[i]);
			var box = boxObj.GetComponent<PvpResultBoxObject>();
			box.Setup(_items[i].item_index, _items[i].item_count);

			_itemBoxs.Add(box);
        }
    }

	private void OpenBox()
    {
        if (_openCount < _itemBoxs.Count)
        {
			_itemBoxs[_openCount].Open(() =>
			{
				// Boxes are built from _items starting at index 0, so the front item always
				// belongs to the box just opened.
				_items.RemoveAt(0);
				_openCount++;
				OpenBox();
			});
		}
		else
		{
			if (IsFinshOpens() == false)
			{
				_openCount = 0;
				DestoryItemBoxs();
				CreateBox();
				OpenBox();
            }
		}
	}

	private void DestoryItemBoxs()
    {
        for (int i = 0; i < _itemBoxs.Count; i++)
        {
			_itemBoxs[i].Destory();
		}
		_itemBoxs.Clear();
	}

	private bool IsFinshOpens()
    {
		return _items.Count == 0;
    }

	/// <summary>
	/// Example: [5, 7, 5] gives entries (5, count 2) and (7, count 1), in first-seen order.
	/// </summary>
	private void GroupingItem(List<int> rewardItems)
    {
		for (int i = 0; i < rewardItems.Count; i++)
		{
			var itemIdx = rewardItems[i];
			var finder = _items.Find(obj => obj.item_index == itemIdx);
			if (finder == null)
                _items.Add(new PacketModel.SubItemInfo { item_index = itemIdx, item_count = 1 });
			else
				finder.item_count++;
        }
	}

	public void BtnClose()
    {
        if (IsFinshOpens())
        {
			Exit();
		}
	}
}
