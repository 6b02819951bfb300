/*
 * Confirmation popup shown before an equipment upgrade that includes a grade-up. Setup fills two
 * item slots (the current gear, and the gear it becomes after the given grade-ups at its raised
 * level), a grid of the gear steps passed through, and the gold cost. It then registers Exit with
 * the Android back-key manager. OK runs the stored callback and then exits; cancel and the back
 * key only exit, which unregisters the back key and destroys the popup object.
 */
using PacketModel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipUpgradeConfirmPopup : MonoBehaviour
{
  #region Variable
  public UIDataModel.UIItemObject _curItem;
  public UIDataModel.UIItemObject _combineItem;
  public UILabel _costGold;
  public UIBaseGrid _grid;
  public Action _okCallBack;
  ArrayList _dataList = new ArrayList();
  #endregion

  #region Function
  public void Setup(int gold, SubHeroEquipment curItem, int levelUpCount, int gradeUpCount, Action okcallBack)
  {
    SetEquipmentData(curItem, levelUpCount, gradeUpCount);
    SetGold(gold);

    _okCallBack = okcallBack;
    SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
  }

  void SetEquipmentData(SubHeroEquipment curitem , int levelUpCount, int gradeUpCount)
  {
    DataForm.ItemGear _baseItem = DataForm.ItemHeader.GetItemAccGearData(curitem.item_index);
    DataForm.ItemGear _upItem = _baseItem;
    ArrayList _dataList = new ArrayList();
    // Walks gradeUpCount steps along GetNextItem, adding each gear passed through before
    // advancing. For gradeUpCount 2 it lists the base gear and its next gear, and _upItem ends two
    // grades above the base.
    for (int i = 0; i < gradeUpCount; i++)
    {
      var _temp = _upItem;
      _dataList.Add(_temp);
      _upItem = _temp.GetNextItem();
    }

    _curItem.SetupGearCombineItem(curitem.item_index, curitem.reinforce_level, 0, true);
    // The result slot shows the gear reached after the loop, at the current reinforce level plus
    // levelUpCount.
    _combineItem.SetupGearCombineItem(_upItem._item_Idx, curitem.reinforce_level + levelUpCount, 0, true);
    _grid.SetData(_dataList);
  }

  private void SetupUpgradeItem(DataForm.ItemGear item, int lv)
  {
    _combineItem.SetupGearCombineItem(item._item_Idx, lv, 0, true);
  }

  /// <summary>
  /// Rebuilds the _dataList field from the item list, one scroll entry per item. InitGrid must be
  /// called afterwards for the grid to show it.
  /// </summary>
  public void SetData(List<ItemInfo> list)
  {
    _dataList.Clear();
    foreach (ItemInfo item in list)
    {
      ItemInfo_Scroll _item = new ItemInfo_Scroll();
      _item.ItemIndex = item.item_index;
      _item.ItemCount = item.item_count;
      _dataList.Add(_item);
    }
  }

  public void SetGold(int gold)
  {
    _costGold.text = BLUtils.SetCommaString(gold);
  }

  public void InitGrid()
  {
    _grid.SetData(_dataList);
  }

  #endregion

  #region Btn
  public void Click_BtnCancel()
  {
    Exit();
  }

  public void Click_BtnOk()
  {
    if (_okCallBack != null)
    {
      _okCallBack();
    }
    Exit();
  }

  public void Exit()
  {
    // Removes the same delegate that Setup registered, before the popup object is destroyed.
    SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
    Destroy(gameObject);
  }

  #endregion
}
