/*
 * Equipment upgrade page. It works out how many level-ups and grade-ups a hero's gear can take
 * with the gold and materials held, and lets the player choose counts with hold-to-repeat plus and
 * minus buttons. It previews the cost, materials and stats, then sends the upgrade to the server.
 * UISetting drives the flow: CalLevelUpCount fills the affordable maxima and _calResultStatus,
 * CheckUpgradeCount turns these into the selected counts, and SetUpgradeInfo replays the selection
 * to fill the total gold, the resulting gear and the material list. Click_Upgrade checks the
 * selection against the maxima and may show a confirmation popup; CallbackOk then sends the
 * request, with _blockBtn held until a reply or an error arrives.
 */
using DataForm;
using DataTable;
using PacketModel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Balance = DataForm.Balance;

public class EquipUpgrade_ContentPage : EquipItemBase_ContentPage
{
  #region Variable
  public UIDataModel.UIItemObject _combineItem;
  public UILabel _costGold;
  public UILabel _enableUpgradeCount;
  public GameObject _nextItemMax;
  public GameObject _btnPlus;
  public GameObject _btnMinusDisable;
  public GameObject _btnPlusDisable;
  public GameObject _btnUpgradeDisable;
  public UIBaseGrid _materialGrid;
  public GameObject _levelupEffect;
  public GameObject _levelupTweener;
  public ParticleSystem _levelupParticle;
  List<UITweener> _levelUpTweens;
  public GameObject _gradeUpCountObj;
  public UILabel _gradeUpCountLabel;
  public GameObject _noMatItemObj;
  public UILabel _matLabel;
  /// <summary>
  /// Gold for the current selection. SetUpgradeInfo resets it and adds to it through AddCost.
  /// </summary>
  int _calTotalGold = 0;
  /// <summary>
  /// Selected number of level-ups. The plus and minus handlers move it, and it is clamped to
  /// _maxLevelUpCount.
  /// </summary>
  int _calLastCount = 0;
  int _calGradeUpCount = 0;
  /// <summary>
  /// Summed material needs of the selected grade-ups. MatAddItemList builds it, and SetData shows
  /// it in the material grid.
  /// </summary>
  List<ItemInfo> _enoughItemIdx = new List<ItemInfo>();
  /// <summary>
  /// Upper bounds that CalLevelUpCount computes from the gold and items held; the selection is
  /// checked against them.
  /// </summary>
  int _maxLevelUpCount;
  int _maxGradeUpCount;
  /// <summary>
  /// Level-up index at which the last simulated grade-up happened. CallbackOk compares it with
  /// _calLastCount.
  /// </summary>
  int _isLastCountGradeUp = 0;
  int _maxLevel;
  /// <summary>
  /// Set when a plus press runs past the maxima, so that releasing the button shows the CheckNoti
  /// message once.
  /// </summary>
  bool _isShowNoti = false;
  /// <summary>
  /// These flags keep the 0.3-second Invoke repeat of MinusInvoke and PlusInvoke going while a
  /// button is held.
  /// </summary>
  bool _leftBtnPress = false;
  bool _rightBtnPress = false;
  ItemGear _calUpgradeItem;
  ArrayList _dataList = new ArrayList();
  eCheckStatus _calResultStatus;
  #endregion

  #region Function
  public override void Init(eHeroInfoContentPage page)
  {
    base.Init(page);
  }

  public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts)
  {
    _currentHero = data;
    _currentPartsIdx = parts;
    // Team max level from the balance table. It caps the selection and decides the max-level
    // displays.
    _maxLevel = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Team_MaxLevel);
    _currentGear = QueryData._HeroInfo.GetEquipItemToPart(data._heroInfo.hero_no, (int)parts);
    _BaseStatsInfo = GetTableBaseStat((eUnitName)_currentHero._heroInfo.hero_seq);

    _materialGrid._onClickActionGameObject = BtnOnClickMaterial;
    InitLevelUpEffect();
  }

  void InitLevelUpEffect()
  {
    _levelUpTweens = new List<UITweener>();
    _levelupEffect.SetActive(false);

    // Collects every UITweener on the tweener object, so that RunLevelupEffect can restart each
    // one from the beginning.
    UITweener[] tween = _levelupTweener.GetComponents<UITweener>();
    for (int i = 0; i < tween.Length; i++)
    {
      _levelUpTweens.Add(tween[i]);
    }
  }

  void RunLevelupEffect()
  {
    _levelupEffect.SetActive(true);
    _levelupParticle.Play();
    _levelUpTweens.ForEach((obj) =>
    {
      obj.ResetToBeginning();
      obj.PlayForward();
    });
  }
  #endregion

  #region Virtual Function
  public override void RefreshUI()
  {
    UISetting(); ;
  }

  public override void SetUI()
  {
    UISetting();
  }

  private void UISetting()
  {
    SetupBaseItem(_currentGear);
    SetupNowPropertys(_currentGear);
    SetWarPoint();
    CheckGrade();
    CheckBtnDisable();
  }

  public void SetData(List<ItemInfo> list)
  {
    // Sorts by grade in descending order (y compared with x), so higher-grade materials come first
    // in the grid.
    list.Sort(delegate (ItemInfo x, ItemInfo y)
    {
      ItemGear xItem = GameData.GetTable<ItemAccGearBase>().GetData(x.item_index);
      ItemGear yItem = GameData.GetTable<ItemAccGearBase>().GetData(y.item_index);
      return yItem._Item_Grade_Idx.CompareTo(xItem._Item_Grade_Idx);
    });

    // 저장된 리스트 갱신
    _dataList.Clear();
    foreach (ItemInfo item in list)
    {
      ItemInfo_Scroll _item = new ItemInfo_Scroll();
      _item.ItemIndex = item.item_index;
      _item.ItemCount = item.item_count;
      _dataList.Add(_item);
    }
  }

  public void InitGrid(bool isMaxLv)
  {
    // The placeholder is shown only when no material is needed. Its text switches to the
    // no-more-refinement message when isMaxLv is true.
    BLUtils.SetGameObjectActive(_noMatItemObj, _dataList.Count == 0);
    string _key = isMaxLv == false ? "gear_material_error1" : "Dialogue_Refinement_Not_More";
    BLUtils.SetLabelText(_matLabel, DataString.GetUIString(_key));
    _materialGrid.SetData(_dataList);
  }
  #endregion

  public override void SetupBaseItem(SubHeroEquipment selectedItem)
  {
    _targetItem.SetupItemControllor(selectedItem, QueryData._HeroInfo, _currentHero, _pageIdx);
  }

  void SetupNowPropertys(SubHeroEquipment baseItem)
  {
    BLUtils.CreatUIProperty(CalcStats(baseItem.item_index, baseItem.reinforce_level), _beforePreoperty);
  }

  void SetupPreviewStats(SubHeroEquipment baseItem, ItemGear comineItem, int upgradeLv)
  {
    float[] now = CalcStats(baseItem.item_index, baseItem.reinforce_level);
    float[] after = CalcStats(comineItem._item_Idx, upgradeLv);

    BLUtils.CreatUIProperty(now, after, _afterPreoperty, true);
  }

  void SetupViewGetPlace(int itemIdx)
  {
    GameObject popUpPrefab = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resGetItemPlace);
    var iPop = popUpPrefab.GetComponent<UIGetPlaceControllor>();
    iPop.Setup(itemIdx);
    iPop.RegisterActiveCallback(_contentHideCallBack);
    iPop.Create();
  }

  void SetBtnDisable(bool isDisable)
  {
    BLUtils.SetGameObjectActive(_btnUpgradeDisable, isDisable);
  }

  void BtnOnClickMaterial(GameObject obj)
  {
    UIDataModel.MaterialItemObject_ScrollView cs = obj.GetComponent<UIDataModel.MaterialItemObject_ScrollView>();
    SetupViewGetPlace(cs._data.ItemIndex);
  }

  #region LevelUp
  private float[] CalcStats(int itemIdx, int itemLevel = 1) => BLUtils.CalcItemStatsToLevel(itemIdx, itemLevel);

  private void CheckBtnDisable(bool isOnlyGradeUp = false)
  {
    // Plus is disabled once the selection has reached both maxima. Minus is disabled when the
    // selected level count is 0 or 1; for example, _calLastCount 1 hides minus.
    bool _btnOn = _calLastCount >= _maxLevelUpCount && _calGradeUpCount >= _maxGradeUpCount;

    bool _leftOn = isOnlyGradeUp == false ? _calLastCount - 1 < 0 : _calLastCount - 1 < 0;
    _leftOn = _calLastCount == 1 ? true : _leftOn;
    _btnMinusDisable.SetActive(_leftOn);
    _btnPlusDisable.SetActive(_btnOn);
  }

  private void CheckGrade()
  {
    // The gear level may not pass the hero level, so the simulation runs at most hero level minus
    // reinforce level. For example, hero 30 and gear 25 allow up to 5 level-ups.
    CalLevelUpCount(_currentGear, _currentHero._heroInfo.hero_level - _currentGear.reinforce_level);
    CheckUpgradeCount();
    SetUpgradeInfo(_currentGear, _calLastCount, _calGradeUpCount);
  }

  private void CalLevelUpCount(SubHeroEquipment baseItem, int maxCount)
  {
    int totalGold = 0;
    bool haveMatItem = true;
    List<ItemInfo> prvMatList = new List<ItemInfo>();
    _maxGradeUpCount = 0;
    _maxLevelUpCount = 0;
    _calResultStatus = eCheckStatus.enable;

    ItemGear calUpgradeItem = ItemHeader.GetItemAccGearData(baseItem.item_index);
    // If the current grade still has levels left but the gear already stands at the hero level,
    // nothing is possible: the status becomes maxLv and both maxima stay 0.
    bool _remain = ItemHeader.CalcRemainCountToMaxLevel(calUpgradeItem._item_Idx, baseItem.reinforce_level) != 0;
    bool _lastLv = baseItem.reinforce_level >= _currentHero._heroInfo.hero_level;
    if (_remain && _lastLv)
    {
      _calResultStatus = eCheckStatus.maxLv;
      return;
    }

    int _calCost = GameData.GetTable<ItemUpgradeInfo>().CalcGoldOnceLevelUpCost(baseItem.reinforce_level);
    // At the last level of the current grade, a grade-up must come before any level-up. If the
    // helper refuses, the maxima stay 0 and the status is whatever the helper set.
    if (ItemHeader.CalcRemainCountToMaxLevel(calUpgradeItem._item_Idx, baseItem.reinforce_level) == 0)
    {
      if (SetCalLevelUpCountMoveGradeUp(ref calUpgradeItem, ref haveMatItem, ref totalGold, ref prvMatList) == false)
      {
        return;
      }
    }

    ItemUpgradeInfo _data = GameData.GetTable<ItemUpgradeInfo>();
    // Each step checks the cumulative gold including the next level's cost. On a shortfall the
    // status records the reason and the loop stops. After each level, when the new level closes
    // the grade, a grade-up is tried against the materials already collected in prvMatList.
    for (int i = 0; i < maxCount; i++)
    {
      _calCost = _data.CalcGoldOnceLevelUpCost(baseItem.reinforce_level + i);
      // 스테이터스 체크
      _calResultStatus = CheckResourcesStatus(totalGold + _calCost, haveMatItem);
      if (_calResultStatus != eCheckStatus.enable)
      {
        break;
      }


      totalGold += _calCost;
      _maxLevelUpCount++;

      if (ItemHeader.CalcRemainCountToMaxLevel(calUpgradeItem._item_Idx, baseItem.reinforce_level + _maxLevelUpCount) == 0)
      {
        if (SetCalLevelUpCountMoveGradeUp(ref calUpgradeItem, ref haveMatItem, ref totalGold, ref prvMatList, true) == false)
        {
          break;
        }
      }
    }

    // If one more level would reach the hero level, the status becomes maxLv, so CheckNoti shows
    // the level-cap message. For example, gear 25 with 4 affordable levels and hero 30 gives
    // 25+4+1=30, which is maxLv.
    _lastLv = baseItem.reinforce_level + _maxLevelUpCount + 1 >= _currentHero._heroInfo.hero_level;
    if (_lastLv)
    {
      _calResultStatus = eCheckStatus.maxLv;
      return;
    }
  }

  /// <summary>
  /// Tries one simulated grade-up. The first check looks at the materials held alone; later checks
  /// add the needs already collected in enoughItemIdx, and haveMatItem stays false once it is
  /// false. On success it merges the needs, moves to the next gear, adds the mix gold and
  /// increments _maxGradeUpCount. It returns false when resources are short, and also when there is
  /// no next gear, in which case the status stays enable.
  /// </summary>
  private bool SetCalLevelUpCountMoveGradeUp(ref ItemGear calUpgradeItem, ref bool haveMatItem, ref int calTotalGold, ref List<ItemInfo> enoughItemIdx, bool bCheckEnoughtItem = false)
  {
    // 그레이드업

    ItemGear _upgradeItemBase = ItemHeader.GetItemAccGearData(calUpgradeItem._item_Idx);
    List<ItemGearAccMaterialData> _matList = _upgradeItemBase.GetItemMateriaDataList();
    if (bCheckEnoughtItem)
    {
      haveMatItem = haveMatItem && CheckHaveItem(enoughItemIdx, _matList);
    }
    else
    {
      haveMatItem = CheckHaveItem(_matList);
    }

    int _increaseGold = _upgradeItemBase._MaterialMix_Gold;
    _calResultStatus = CheckResourcesStatus(calTotalGold + _increaseGold, haveMatItem);
    if (_calResultStatus != eCheckStatus.enable)
    {
      return false;
    }

    // 업그레이드 후 재료소모 예상리스트 계산
    MatAddItemList(_matList, ref enoughItemIdx);
    // 그레이드업한 무기로 업그레이드 계산
    calUpgradeItem = GameData.GetTable<ItemAccGearBase>().GetNextItem(calUpgradeItem.Next_Item_Idx);
    if (calUpgradeItem == null)
    {
      return false;
    }
    calTotalGold = calTotalGold + _increaseGold;
    _maxGradeUpCount++;
    return true;
  }

  /// <summary>
  /// Replays one grade-up on the _calUpgradeItem field without checking resources; the selection is
  /// checked against the maxima in SetUpgradeInfo. It records the level index of the grade-up and
  /// adds its mix gold.
  /// </summary>
  private void SetGradeup(ref int costGold, ref int calGradeUpCount, int lastCountGradeUp)
  {

    ItemGear _upgradeItemBase = ItemHeader.GetItemAccGearData(_calUpgradeItem._item_Idx);
    List<ItemGearAccMaterialData> _matList = _upgradeItemBase.GetItemMateriaDataList();
    costGold = _upgradeItemBase._MaterialMix_Gold;
    MatAddItemList(_matList, ref _enoughItemIdx);
    _calUpgradeItem = GameData.GetTable<ItemAccGearBase>().GetNextItem(_calUpgradeItem.Next_Item_Idx);
    _isLastCountGradeUp = lastCountGradeUp;

    AddCost(_upgradeItemBase._MaterialMix_Gold, 0);
    calGradeUpCount = calGradeUpCount + 1;

  }

  private void SetUpgradeInfo(SubHeroEquipment baseItem, int levelUpCount, int gradeupCount = 0)
  {
    int _gradecount = 0;
    int _calCost = 0;
    int _lvupcount = 0;

    _calTotalGold = 0;
    _isLastCountGradeUp = 0; // 마지막 레벨업에서 그레이드업 했는지 

    _calUpgradeItem = ItemHeader.GetItemAccGearData(baseItem.item_index);
    _enoughItemIdx.Clear();

    // A selection with only grade-ups applies a single grade-up, and only when the gear is at its
    // grade's last level.
    if (levelUpCount == 0 && gradeupCount > 0)
    {
      if (ItemHeader.CalcRemainCountToMaxLevel(_calUpgradeItem._item_Idx, baseItem.reinforce_level) == 0)
      {
        SetGradeup(ref _calCost, ref _gradecount, 0);
      }
    }
    else
    {
      // For each level, AddCost adds that level's cost; it passes 0, so _calLastCount is not
      // changed. If the gear is already at the grade's end, a grade-up comes first. After each
      // level that closes a grade, another grade-up is applied while some are still selected. For
      // example, 3 levels and 1 grade-up, with the grade closing 2 levels up, gives 3 level costs
      // plus the mix gold and _isLastCountGradeUp 2.
      for (int i = 0; i < levelUpCount; i++)
      {
        _calCost = GameData.GetTable<ItemUpgradeInfo>().CalcGoldOnceLevelUpCost(baseItem.reinforce_level + i);
        AddCost(_calCost, 0);

        if (i == 0 && ItemHeader.CalcRemainCountToMaxLevel(_calUpgradeItem._item_Idx, baseItem.reinforce_level) == 0)
        {
          if (_gradecount < gradeupCount)
            SetGradeup(ref _calCost, ref _gradecount, i);
        }

        _lvupcount++;

        if (ItemHeader.CalcRemainCountToMaxLevel(_calUpgradeItem._item_Idx, baseItem.reinforce_level + _lvupcount) == 0)
        {
          if (_gradecount < gradeupCount)
            SetGradeup(ref _calCost, ref _gradecount, _lvupcount);
        }
      }
    }

    bool _lastLvGrade = ItemHeader.CalcRemainCountToMaxLevel(_calUpgradeItem._item_Idx, baseItem.reinforce_level + levelUpCount) != 0;
    // True only when the target level reaches the team max while the reached gear still has levels
    // left in its grade. InitGrid then uses the no-more-refinement text.
    bool _lastLv = baseItem.reinforce_level + levelUpCount >= _maxLevel ? _lastLvGrade : false;

    SetData(_enoughItemIdx);
    InitGrid(_lastLv);

    // The upgrade button is greyed out when the selection goes past what CalLevelUpCount found
    // affordable.
    SetBtnDisable(levelUpCount > _maxLevelUpCount || _gradecount > _maxGradeUpCount);
    SetLevelUpCount(levelUpCount);
    SetGradeUpCount(_gradecount);

    SetUpgradeCostGold(_calTotalGold);
    SetupUpgradeItem(baseItem, _calUpgradeItem, baseItem.reinforce_level + levelUpCount);

    SetupPreviewStats(_currentGear, _calUpgradeItem, baseItem.reinforce_level + levelUpCount);
  }

  /// <summary>
  /// Merges materials by item index, adding to an entry that already exists. For example, 2 of an
  /// item and then 3 of the same item leave one entry with 5.
  /// </summary>
  private void MatAddItemList(List<ItemGearAccMaterialData> materialList, ref List<ItemInfo> itemList)
  {
    foreach (var mat in materialList)
    {
      ItemInfo info = itemList.Find((obj) => obj.item_index == mat.materialData._item_Idx);
      if (info != null)
      {
        info.item_count += mat.Material_Cnt;
      }
      else
      {
        ItemInfo add = new ItemInfo();
        add.item_index = mat.materialData._item_Idx;
        add.item_count = mat.Material_Cnt;
        itemList.Add(add);
      }
    }
  }

  /// <summary>
  /// Both callers pass 0 for levelUpCount, so only the gold total grows here.
  /// </summary>
  private void AddCost(int gold, int levelUpCount)
  {
    _calTotalGold += gold;
    _calLastCount += levelUpCount;
  }

  private void SetupUpgradeItem(SubHeroEquipment baseItem, ItemGear item, int lv)
  {
    int _maxLevel = (int)GameData.GetBalanceTableValueByFloat(Balance.Team_MaxLevel);
    bool _lastLvGrade = ItemHeader.CalcRemainCountToMaxLevel(item._item_Idx, lv) != 0;
    bool _lastLv = lv >= _maxLevel ? _lastLvGrade : false;
    // The max marker is shown under the same rule that sets _lastLv in SetUpgradeInfo.
    BLUtils.SetGameObjectActive(_nextItemMax, _lastLv);
    _combineItem.SetupGearCombineItem(item._item_Idx, lv, 0, true);
  }

  private void SetLevelUpCount(int count)
  {
    _enableUpgradeCount.text = count.ToString();
  }

  private void SetGradeUpCount(int count)
  {
    BLUtils.SetGameObjectActive(_gradeUpCountObj, count > 0);
    BLUtils.SetLabelText(_gradeUpCountLabel, $"+{count}");
  }

  private void SetUpgradeCostGold(int costGold)
  {
    // The cost colour depends on the member's current gold compared with the cost.
    BLUtils.SetCostColor(_costGold, QueryData._HeroInfo._MemberInfo.gold, costGold);
    _costGold.text = BLUtils.SetCommaString(costGold);
  }
  #endregion

  #region Check

  /// <summary>
  /// Gold is checked before materials, so when both are short the result is lessGold.
  /// </summary>
  private eCheckStatus CheckResourcesStatus(int checkGold, bool haveMatItem)
  {
    if (UIContentChecker.IsEnoughGold(checkGold) == false)
    {
      return eCheckStatus.lessGold;
    }
    else if (haveMatItem == false)
    {
      return eCheckStatus.lessMaterial;
    }
    return eCheckStatus.enable;
  }

  private bool CheckHaveItem(List<ItemGearAccMaterialData> materialList)
  {
    for (int i = 0; i < materialList.Count; i++)
    {
      ItemGearAccMaterialData _mat = materialList[i];
      // 보유 소지량 체크
      SubItemInfo _item = QueryData._HeroInfo.GetItemData(_mat.materialData._item_Idx);
      if (_item == null || _item.item_count < _mat.Material_Cnt)
      {
        return false;
      }
    }
    return true;
  }
  /// <summary>
  /// Checks a later grade-up against the needs already collected. Each earlier material must be
  /// held for its earlier count plus this step's count of the same item; the step's other materials
  /// are checked alone. For example, earlier 4 of A, and a step needing 2 A and 1 B, requires at
  /// least 6 A and 1 B.
  /// </summary>
  private bool CheckHaveItem(List<ItemInfo> prvMatList, List<ItemGearAccMaterialData> materialList)
  {
    List<ItemGearAccMaterialData> copychecked = new List<ItemGearAccMaterialData>();
    for (int i = 0; i < prvMatList.Count; i++)
    {
      ItemInfo material = prvMatList[i];
      ItemGearAccMaterialData sameData = materialList.Find((obj) => obj.materialData._item_Idx == material.item_index);
      if (sameData != null)
      {
        copychecked.Add(sameData);
      }
      int sameMatCount = (sameData != null ? sameData.Material_Cnt : 0);
      // 보유 소지량 체크
      SubItemInfo _item = QueryData._HeroInfo.GetItemData(material.item_index);
      if (_item == null || _item.item_count < material.item_count + sameMatCount)
      {
        return false;
      }
    }

    foreach (ItemGearAccMaterialData _mat in materialList)
    {
      if (copychecked.Contains(_mat))
      {
        continue;
      }
      // 보유 소지량 체크
      SubItemInfo _item = QueryData._HeroInfo.GetItemData(_mat.materialData._item_Idx);
      if (_item == null || _item.item_count < _mat.Material_Cnt)
      {
        return false;
      }
    }
    return true;
  }
  #endregion

  private void CallbackOk()
  {
    // Blocks further clicks until SetupSuccess's callback or ErrorCallBack clears the flag.
    _blockBtn = true;
    if (_calLastCount == 0)
    {
      BackUpEquips();

      Network.ServerControl._RealServer._OnError = ErrorCallBack;
      // With no level-up selected, this is a grade-up only, so the single request by item index is
      // sent.
      Network.ServerControl._RealServer.EquipItemUpgrade(_currentHero._heroInfo.hero_no, _currentGear.item_index, (result) =>
      {
        SetupSuccess();
      });
    }
    else
    {
      BackUpEquips();

      Network.ServerControl._RealServer._OnError = ErrorCallBack;
      // The multi request sends the target level. The grade-up flag is true when some grade-up was
      // affordable and the last simulated grade-up happened at the final selected level.
      Network.ServerControl._RealServer.EquipItemUpgradeMulti(_currentHero._heroInfo.hero_no, _currentGear.item_parts_index, _currentGear.reinforce_level + _calLastCount, (_maxGradeUpCount > 0) && _isLastCountGradeUp == _calLastCount, (result) =>
      {
        SetupSuccess();
      }, true);
    }
  }

  private void PlayUpgradeSound() => SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_Hero_01);

  public void ErrorCallBack(int errorKey)
  {
    NetWorkErrorManager._Instance.CreateDialogueErrorMsg(errorKey.ToString());
    _blockBtn = false;
  }

  /// <summary>
  /// Tutorial path: it does nothing but clear the flag when no grade-up is selected, and otherwise
  /// always asks the multi request for a grade-up.
  /// </summary>
  public void TutorialUpdate(bool isUseTutorial)
  {
    if (_calGradeUpCount == 0)
    {
      SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp_Detail = false;
      return;
    }

    SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp_Detail = true;

    BackUpEquips();
    if (_calLastCount == 0)
    {
      Network.ServerControl._RealServer.EquipItemUpgrade(_currentHero._heroInfo.hero_no, _currentGear.item_index, (result) =>
      {
        TutorialUpdateCallBack();
      });
    }
    else
    {
      Network.ServerControl._RealServer.EquipItemUpgradeMulti(_currentHero._heroInfo.hero_no, _currentGear.item_parts_index, _currentGear.reinforce_level + _calLastCount, true, (result) =>
      {
        TutorialUpdateCallBack();
      }, isUseTutorial);
    }
  }

  private void TutorialUpdateCallBack()
  {
    UIManager._Instance.UpdateTopMenu();
    if (_refreshUICallBack != null)
    {
      _refreshUICallBack(true);
      SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp_Detail = false;
    }
  }

  public void SetupSuccess()
  {
    Network.ServerControl._RealServer._OnError = null;
    // Quest progress counts only the level-ups, and only when there are any.
    if (_calLastCount > 0)
      QuestProcessMgr.Check_HeroUpgrade_Complete(_calLastCount, (int)eQUEST_CATEGORY.CAT_EQUIP_LEVEL_UP);

    UIManager._Instance.UpdateTopMenu();
    SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp);
    // 강화 성공

    if (_calGradeUpCount > 0)
    {
      PlayUpgradeSound();
      // A grade-up shows the promotion notice with the reached gear and level; otherwise the
      // level-up effect and message play. In both paths _blockBtn is released only when the
      // success callback is set.
      GameObject _popUpPrefab = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resItemCombine_Success);
      var _script = _popUpPrefab.GetComponent<UIPopItemPromotionNotice>();
      _script.Create();
      _script.SetItem(_currentGear, _calUpgradeItem, _currentGear.reinforce_level + _calLastCount);

      if (_cotentEquipSuccessCallBack != null)
      {
        _cotentEquipSuccessCallBack();
        _blockBtn = false;
      }
    }
    else
    {
      RunLevelupEffect();
      CreateLabelMsgPop("gear_levelup_ok", () =>
      {
        if (_cotentEquipSuccessCallBack != null)
        {
          _cotentEquipSuccessCallBack();
          _blockBtn = false;
        }
      });
    }
  }

  public void OnClickJewelEquip()
  {
    UI.UIHeroInfoController._current.OpenJewel();
  }

  /// <summary>
  /// Shows the message matching the last computed status; nothing is shown during a tutorial.
  /// </summary>
  private void CheckNoti()
  {
    if (SingletonMono<TutorialManager>.Instance.IsPlaying())
    {
      return;
    }

    if (_calResultStatus == eCheckStatus.maxLv)
    {
      BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Equip_LV_Max_Over"));
    }
    if (_calResultStatus == eCheckStatus.lessGold)
    {
      BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_gold_buy_check_error"));
    }
    if (_calResultStatus == eCheckStatus.lessMaterial)
    {
      BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Equip_Upgrade_Material_Enough"));
    }
  }

  #region Btn
  public void Click_Upgrade()
  {
    if (_blockBtn)
    {
      return;
    }
    bool _canUpgrade = _maxGradeUpCount > 0 || _maxLevelUpCount > 0 ? true : false;

    // The upgrade goes ahead only when something is affordable and both selected counts are within
    // the maxima; otherwise the matching notice is shown.
    if (_canUpgrade && _maxLevelUpCount >= _calLastCount && _maxGradeUpCount >= _calGradeUpCount)
    {
      if (_calGradeUpCount != 0)
      {
        // A selection with a grade-up goes through the confirmation popup, which gets CallbackOk
        // as its OK action.
        GameObject popUpPrefab = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resUI_pop_ItemGradeUp);
        EquipUpgradeConfirmPopup iPop = popUpPrefab.GetComponent<EquipUpgradeConfirmPopup>();
        iPop.Setup(_calTotalGold, _currentGear, _calLastCount, _calGradeUpCount, CallbackOk);
      }
      else
      {
        CallbackOk();
      }
    }
    else
    {
      CheckNoti();
    }
  }

  public void BtnPlusPress(bool isPress)
  {
    if (_btnPlusDisable.activeInHierarchy)
      return;

    CancelInvoke("PlusInvoke");
    // A selection of grade-up only (0 levels, 1 grade-up) cannot be raised, so the press is
    // ignored.
    if (_calLastCount == 0 && _calGradeUpCount == 1)
    {
      return;
    }

    _rightBtnPress = true;
    PlusInvoke();
  }

  public void BtnPlusRelease()
  {
    CancelInvoke("PlusInvoke");
    if (_calLastCount == 0 && _calGradeUpCount == 1)
    {
      return;
    }

    if (_isShowNoti)
    {
      _isShowNoti = false;
      CheckNoti();
    }

    _rightBtnPress = false;
    // Re-simulates the final selection. When no level-up is affordable and the gear is below the
    // team max, one level is previewed.
    SetUpgradeInfo(_currentGear, _maxLevelUpCount != 0 || _currentGear.reinforce_level >= _maxLevel ? _calLastCount : 1, _calGradeUpCount);
    CheckBtnDisable();
  }

  public void BtnMaxUpgrade()
  {
    CheckUpgradeCount();
    SetUpgradeInfo(_currentGear, _calLastCount, _calGradeUpCount);
    CheckBtnDisable();
  }

  private void CheckUpgradeCount()
  {
    // Starts from the maxima. With no affordable level-up and the gear at its grade's end, one
    // grade-up is selected. A level count of 0 then becomes 0 at the team max or when a grade-up
    // is selected, and 1 otherwise. For example, no affordable levels with levels left in the
    // grade gives 1 level and 0 grade-ups.
    _calLastCount = _maxLevelUpCount <= 0 ? 0 : _maxLevelUpCount;
    _calGradeUpCount = _maxGradeUpCount;
    _calGradeUpCount = _maxLevelUpCount != 0 || ItemHeader.CalcRemainCountToMaxLevel(_currentGear.item_index, _currentGear.reinforce_level) != 0 ? _calGradeUpCount : 1;

    _calLastCount = _calLastCount == 0 ? _currentGear.reinforce_level >= _maxLevel ? 0 : _calGradeUpCount > 0 ? 0 : 1 : _calLastCount;
  }

  public void BtnMinusPress(bool isPress)
  {
    if (_btnMinusDisable.activeInHierarchy)
      return;

    CancelInvoke("MinusInvoke");
    if (_calLastCount == 0 && _calGradeUpCount == 1)
    {
      return;
    }
    if (_calLastCount == 0 && _calGradeUpCount == 0)
    {
      return;
    }
    _leftBtnPress = true;
    MinusInvoke();
  }

  public void BtnMinusRelease()
  {
    if (_btnMinusDisable.activeInHierarchy)
      return;

    CancelInvoke("MinusInvoke");
    if (_calLastCount == 0 && _calGradeUpCount == 1)
    {
      return;
    }
    if (_calLastCount == 0 && _calGradeUpCount == 0)
    {
      return;
    }
    _leftBtnPress = false;
    SetUpgradeInfo(_currentGear, _maxLevelUpCount != 0 ? _calLastCount : 1, _calGradeUpCount);
    CheckBtnDisable();
  }

  /// <summary>
  /// Counts how many grade ends fall within levels 0 to _calLastCount, capped at _maxGradeUpCount.
  /// If that is more than the selected grade-ups, the press adds a grade-up instead of a level. For
  /// example, from reinforce 8 with the grade closing at 10, 2 levels and 0 grade-ups, a press
  /// raises the grade-ups to 1 and keeps 2 levels.
  /// </summary>
  public void PlusInvoke()
  {
    int _newCount = 0;
    int _currentLv = _currentGear.reinforce_level;
    ItemGear _gradeNext = ItemHeader.GetItemAccGearData(_currentGear.item_index);
    for (int i = 0; i <= _calLastCount; i++)
    {
      if (_gradeNext != null && ItemHeader.CalcRemainCountToMaxLevel(_gradeNext._item_Idx, _currentLv + i) == 0
        && _newCount < _maxGradeUpCount)
      {
        _gradeNext = GameData.GetTable<ItemAccGearBase>().GetNextItem(_gradeNext.Next_Item_Idx);
        _newCount++;
      }
    }

    if (_newCount > _calGradeUpCount && _calGradeUpCount < _maxGradeUpCount)
    {
      _calGradeUpCount = _newCount;
    }
    else
    {
      _calLastCount++;
      // Going past both maxima clamps the level count to the team max, selects the extra grade-up
      // if the maximum level closes a grade, and flags the notice for release.
      if (_calLastCount > _maxLevelUpCount && _calGradeUpCount >= _maxGradeUpCount)
      {
        _calLastCount = _maxLevelUpCount <= 0 ? 0 : _maxLevelUpCount + 1;


        if (_calLastCount + _currentLv >= _maxLevel)
        {
          _calLastCount = _maxLevel - _currentLv;
        }

        // 그레이드업 등장 갯수
        if (ItemHeader.CalcRemainCountToMaxLevel(_gradeNext._item_Idx, _currentLv + _maxLevelUpCount) == 0)
        {
          _calGradeUpCount = _newCount;
          _calGradeUpCount++;
          _calLastCount = _maxLevelUpCount;
        }

        _isShowNoti = true;
      }
    }
    _calLastCount = Mathf.Min(_calLastCount, _maxLevelUpCount);

    if (_rightBtnPress)
    {
      // While the button is held, the label shows 1 when nothing is affordable and the gear is
      // below the team max, and the selected count otherwise.
      SetLevelUpCount(_maxLevelUpCount <= 0 ? _currentLv < _maxLevel ? 1 : 0 : _calLastCount);
      SetGradeUpCount(_calGradeUpCount);
      Invoke("PlusInvoke", 0.3f);
    }
  }


  /// <summary>
  /// Recounts the grade-ups within the selection, up to the current count, and remembers the level
  /// index of the last one.
  /// </summary>
  public void MinusInvoke()
  {
    // 기존 리스트의 레벨업에 따른 그레이드 계산
    int _newCount = 0;
    int _lastLv = 0;
    int _currentLv = _currentGear.reinforce_level;
    ItemGear _gradeNext = ItemHeader.GetItemAccGearData(_currentGear.item_index);
    for (int i = 0; i <= _calLastCount; i++)
    {
      if (_gradeNext != null && ItemHeader.CalcRemainCountToMaxLevel(_gradeNext._item_Idx, _currentLv + i) == 0
        && _newCount < _calGradeUpCount)
      {
        _gradeNext = GameData.GetTable<ItemAccGearBase>().GetNextItem(_gradeNext.Next_Item_Idx);
        _newCount++;
        _lastLv = i;
      }
    }

    _calGradeUpCount = _newCount;
    // When the selection ends exactly at that grade-up's level, minus removes the grade-up first.
    // For example, 2 levels with a grade-up at index 2 become 2 levels with 0 grade-ups, and the
    // next press drops to 1 level.
    if (_calGradeUpCount != 0 && _calLastCount == _lastLv && _newCount == _calGradeUpCount)
    {
      _calGradeUpCount--; // 레벨 최고레벨, 그레이드 가능상태
    }
    else
    {
      // Otherwise one level is removed, with a floor of 1, or 0 when no level-up is affordable.
      _calLastCount--;
      if (_calLastCount < 1) // 레벨 1 , 그레이드 불가
        _calLastCount = _maxLevelUpCount <= 0 ? 0 : 1;
    }

    if (_leftBtnPress)
    {
      SetLevelUpCount(_maxLevelUpCount <= 0 ? 1 : _calLastCount);
      SetGradeUpCount(_calGradeUpCount);
      Invoke("MinusInvoke", 0.3f);

    }
  }
  #endregion
}
