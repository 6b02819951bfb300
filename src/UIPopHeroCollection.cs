/*
 * Shows the hero-recall popup, which resets a hero to grade 1 and level 1 and refunds part of what
 * was spent on it, for either a gem price or a gold price. Setup reads prices and refund rates in
 * SetData. For a hero above level 1, SetCollectionInfo then runs four phases in order: skills,
 * experience, promotion and gear. Each phase adds gold into _getGemTypeGold and _getGoldTypeGold,
 * and each item phase collects materials in the shared _itemList, spawns icons for them in its own
 * grid, and then clears the list. A button press checks funds, refuses if any jewel is equipped,
 * asks for confirmation, and after the server replies shows the reward and runs Setup again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using PacketModel;
/// <summary>
/// 영웅 해금 정보
/// </summary>
public class UIPopHeroCollection : UIBaseModel
{
    // -- 영웅회수 정보 오브젝트 --
    public GameObject[] _collectionAfter;
    /// <summary>
    /// Element 0 is shown when the hero cannot be recalled (level 1) and element 1 when it can.
    /// _collectionGoldButton follows the same rule.
    /// </summary>
    public GameObject[] _collectionGemButton;
    public GameObject[] _collectionGoldButton;
    /// <summary>
    /// Element 0 shows the gem-mode refund rate and element 1 the gold-mode rate.
    /// </summary>
    public UILabel[] _collectionInfo;
    public UILabel _collectionGold;
    /// <summary>
    /// Element 0 shows the gem price and element 1 the gold price.
    /// </summary>
    public UILabel[] _collectionPrice;

    // -- 고양이 정보 오브젝트 --
    public UIDataModel.UnitIconModelBase _iconBefore;
    /// <summary>
    /// The after icon always shows grade 1 and level 1, keeping the hero's current star count.
    /// </summary>
    public UIDataModel.UnitIconModelBase _iconAfter;
    public UIGrid _heroExpItemGrid;
    public UIGrid _heroGradeGrid;
    public UIGrid _gearGradeGrid;
    
    // -- 변수, 데이터 영역 --
    private int _heroLevel;
    private int _buyPriceGem;
    private int _buyPriceGold;
    /// <summary>
    /// Whole-number percentages read from the balance table. GetPercentValue divides by 100 after
    /// multiplying by one of them.
    /// </summary>
    private int _getPercentGem;
    private int _getPercentGold;
    /// <summary>
    /// These are the gold refund totals for gem mode and for gold mode, summed across all phases.
    /// Only ResetData sets them back to zero, so Setup adds to whatever they already hold.
    /// </summary>
    private int _getGemTypeGold;
    private int _getGoldTypeGold;
    /// <summary>
    /// This is true only above level 1. At level 1 both prices are 0 and no refund phase runs.
    /// </summary>
    private bool _isCollection;

    private List<HeroSkill> _skillList = new List<HeroSkill>();
    /// <summary>
    /// A scratch list shared by the experience, promotion and gear phases, and later by the reward
    /// popup. Each user must leave it empty for the next.
    /// </summary>
    private List<ItemInfo> _itemList = new List<ItemInfo>();

    private QueryForm.HeroInfoData _heroData;
    private SubMemberHeroInfo _heroInfo;
    private eUnitName _heroNumber;

    /// <summary>
    /// 해금 비용 체크
    /// </summary>
    /// <param name="isGem"></param>
    /// <returns></returns>
    private bool IsCollectionBuyPrice(bool isGem)
    {
        // Both branches return UIContentChecker's verdict. The gem branch also passes the text key
        // for the shortage popup.
        if (isGem)
        {
            return UIContentChecker.EnoughtGemLessGemCreatePop(_buyPriceGem, DataString.GetUIString("Jam_Lack_Popup"), null, null, null, null);
        }
        else
        {
            return UIContentChecker.EnoughtGoldLessGoldCreatePop(_buyPriceGold);
        }
    }

    /// <summary>
    /// 오브젝트 초기화
    /// </summary>
    private void ResetData()
    {
        // The totals must be zeroed here because the phases only ever add to them.
        _getGemTypeGold = 0;
        _getGoldTypeGold = 0;

        // The spawned icons are destroyed so that the next Setup does not append to the old ones.
        NGUITools.DestroyChildren(_heroExpItemGrid.transform);
        NGUITools.DestroyChildren(_heroGradeGrid.transform);
        NGUITools.DestroyChildren(_gearGradeGrid.transform);
    }

    /// <summary>
    /// 회수 퍼센트 값을 구한다.
    /// value/100 * percent (나머지값은 버림)
    /// </summary>
    /// <returns></returns>
    private int GetPercentValue(int value, bool isGem)
    {
        // The value is widened to long so that value × percent cannot overflow int before the
        // division. For example, 1,234 at 30 gives 37,020 / 100 = 370, with the remainder dropped.
        long percent = isGem ? _getPercentGem : _getPercentGold;
        long tempValue = value;
        return (int)((tempValue * percent) / 100);
    }

    /// <summary>
    /// 데이터 셋팅
    /// </summary>
    /// <param name="heroData"></param>
    private void SetData(QueryForm.HeroInfoData heroData)
    {
        _heroData = heroData;
        _heroInfo = _heroData._heroInfo;
        _heroNumber = (eUnitName)_heroInfo.hero_seq;
        _heroLevel = _heroInfo.hero_level;
        // Convert.ToInt32 rounds the float rate to the nearest whole number, with a .5 going to
        // the even neighbour.
        _getPercentGem = Convert.ToInt32(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Hero_Collection_Gem_Rate));
        _getPercentGold = Convert.ToInt32(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Hero_Collection_Gold_Rate));
        _isCollection = _heroLevel > 1;
        // The price grows with level. For example, a balance value of 100 at level 7 gives 700.
        _buyPriceGem = _isCollection ? GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Collection_Price_Gem) * _heroLevel : 0;
        _buyPriceGold = _isCollection ? GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Collection_Price_Gold) * _heroLevel : 0;
    }
    
    /// <summary>
    /// 영웅 정보 셋팅
    /// </summary>
    /// <param name="target"></param>
    private void SetHeroInfo(UIDataModel.UnitIconModelBase target)
    {
        // The before icon shows the current grade and level, and the after icon grade 1 and level
        // 1.
        var grade = target == _iconBefore ? (ePromotion)_heroInfo.hero_grade : ePromotion.Grade_1;
        var star = _heroInfo.hero_star;
        var level = target == _iconBefore ? _heroLevel : 1;

        // The string array pairs the "{0}" token with the level text that replaces it.
        target.Setup(_heroNumber, grade, star, DataString.GetUIString("ui_level_info_string", new string[] { "{0}", level.ToString() }), true, true);
        target.SetPromotionName(grade, true);
        target.SetHeroFaceAni(_heroNumber, true);

        // These toggles do not depend on target, so the two SetHeroInfo calls set them the same
        // way.
        BLUtils.SetGameObjectActive(_collectionAfter[0], !_isCollection);
        BLUtils.SetGameObjectActive(_collectionAfter[1], _isCollection);
    }

    /// <summary>
    /// 회수 정보 셋팅
    /// </summary>
    private void SetCollectionInfo()
    {
        // At level 1 no phase runs, so the gold totals are left as they are.
        if (_isCollection)
        {
            SetCollectionSkill();
            SetCollectionExp();
            SetCollectionHero();
            SetCollectionGear();
        }
        BLUtils.SetLabelText(_collectionInfo[0], DataString.GetUIString("Here_Recall_Popup_Dec_Per",
            new string[] { "<>value<>", _getPercentGem.ToString() }));
        BLUtils.SetLabelText(_collectionInfo[1], DataString.GetUIString("Here_Recall_Popup_Dec_Per",
            new string[] { "<>value<>", _getPercentGold.ToString() }));
        // This label shows only the gem-mode gold refund.
        BLUtils.SetLabelText(_collectionGold, BLUtils.SetCommaString(_getGemTypeGold));
    }

    /// <summary>
    /// 회수 스킬 정보 셋팅
    /// </summary>
    private void SetCollectionSkill()
    {
        //보유한 스킬만 필터링
        GetHeroSkill();

        //스킬 정보 셋팅
        SetHeroSkill();

        // Clearing the list lets the next GetHeroSkill start empty.
        _skillList.Clear();
    }

    /// <summary>
    /// 회수 경험치 정보 셋팅
    /// </summary>
    private void SetCollectionExp()
    {
        // 포션 list
        List<DataForm.ItemEtcMaterial> expItem = GameData.GetTable<DataTable.ItemEtcMaterial>().GetDataList(eItem_Type_Idx.Hero_Exp_Potion);
        // 지급할 경험치
        long totalCount = _heroInfo.hero_exp;
        // 포션 레벨 높은순으로 정렬
        expItem.Sort((x, y) => y.Item_Level.CompareTo(x.Item_Level));

        // 경험치만큼 반복
        for (int i = 0; i < totalCount; i++)
        {
            // 경험치 등급순으로 포션 체크
            for (int j = 0; j < expItem.Count; j++)
            {
                // 해당 경험치에 맞는 포션 계산
                int itemValue = (int)(totalCount / expItem[j].Item_Value_Cnt);

                //경험치 포션이 1개이상일 경우
                if (itemValue >= 1)
                {
                    // The exp is split into potions greedily in order of Item_Level, highest
                    // first. Each potion takes as many whole units of its Item_Value_Cnt as fit,
                    // and the remainder moves on to the next potion. For example, with 2,500 exp,
                    // a top potion worth 1,000 and the next worth 100, this gives 2 of the first
                    // (500 left) and then 5 of the second (0 left). Counts for an index already in
                    // the list are added to its entry.
                    ItemInfo itemInfo = _itemList.Find(list => list.item_index == expItem[j]._item_Idx);

                    //list해당 아이템이 있을경우
                    if (itemInfo != null)
                    {
                        //계산된 포션 수량 더하기
                        itemInfo.item_count += itemValue;
                        //차감
                        totalCount -= expItem[j].Item_Value_Cnt * itemValue;
                    }
                    else
                    {
                        //get아이템 보관함 새로 만들기
                        ItemInfo getInfo = new ItemInfo();
                        getInfo.item_index = expItem[j]._item_Idx;
                        getInfo.item_count = itemValue;
                        _itemList.Add(getInfo);
                        //차감
                        totalCount -= expItem[j].Item_Value_Cnt * itemValue;
                    }
                }
            }
        }
        //Get보관함 아이템 생성
        SetHeroExp();

        // The list is cleared so that the next phase starts empty.
        _itemList.Clear();
    }

    /// <summary>
    /// 회수 승급 정보 셋팅
    /// </summary>
    private void SetCollectionHero()
    {
        int totalGold = 0;
        // 현재 등급에서 이전 등급 모두 리스트 가져오기
        List<DataForm.GradePromotion> promotionList = GameData.GetTable<DataTable.Promotion>().FindNowToBefore((ePromotion)_heroInfo.hero_grade);
        // 해당 등급에 맞는 정보 계산
        for (int i = 0; i < promotionList.Count; i++)
        {
            // 획득할 아이템 정보 찾아서 list에 넣기
            GetHeroItem(promotionList[i]);

            // Gold is summed over every grade from the current one downward, and the percentages
            // are applied once to the sum. For example, 10,000 at 50 and 30 gives 5,000 and 3,000.
            totalGold += promotionList[i].Hero_Grade_Promotion_Gold;
        }
        _getGemTypeGold += GetPercentValue(totalGold, true);
        _getGoldTypeGold += GetPercentValue(totalGold, false);

        //Get보관함 아이템 생성
        SetHeroItem();

        _itemList.Clear();
    }

    /// <summary>
    /// 회수 장비 정보 셋팅
    /// </summary>
    private void SetCollectionGear()
    {
        int totalUpgradeGold = 0;
        int totalGolds = 0;
        int totalStoneValue = 0;

        // 유저 장비
        List<PacketModel.SubHeroEquipment> equipList = _heroData._heroEquipList;
        // 영웅 데이터
        DataForm.BaseStats heroData = GameData.GetTable<DataTable.Stats>().GetData(_heroNumber);
        // 장비 각성
        DataTable.Equip_Awaken_Table equipAwakenTable = GameData.GetTable<DataTable.Equip_Awaken_Table>();
        // 강화 비용
        DataTable.ItemUpgradeInfo upgradeTable = GameData.GetTable<DataTable.ItemUpgradeInfo>();
        // 장비 승급
        DataTable.ItemAccGearBase gearGradeTable = GameData.GetTable<DataTable.ItemAccGearBase>();

        for (int i = 0; i < equipList.Count; i++)
        {
            // 장비 정보
            PacketModel.SubHeroEquipment equipInfo = equipList[i];

            // The part index drives the awaken lookup, the material lookup and the promotion-gold
            // lookup, each through its own cast.
            byte parts = equipInfo.item_parts_index;

            // Awaken rows are matched to this hero's role, subtype and element, together with the
            // awaken info the hero has for this part.
            List<DataForm.EquipAwaken> awakenList = equipAwakenTable.FindDataList(
                (int)heroData.Role_Idx, (int)heroData.SubType_Idx, parts,
                QueryData._HeroInfo.FindHeroGearAwakenInfo(_heroInfo.hero_no, (eItem_Parts_Idx)parts), (int)heroData.Element);
            // 현재 강화레벨
            int equipLevel = equipInfo.reinforce_level;

            // 승급, 강화 비용 계산
            if (equipLevel > 1)
            {
                // 획득할 아이템 정보 찾아서 list에 넣기
                GetEquipItem(equipInfo);


                // Upgrade gold covers the levels from 1 up to the current one. Gear at level 0 or
                // 1 skips this whole block and refunds only its awaken costs.
                totalUpgradeGold += upgradeTable.CalcLevelupGold(1, equipLevel); //강화 비용
                // Promotion gold is looked up one step below the item's current grade index.
                totalUpgradeGold += gearGradeTable.CalcGearGradeupGold((eItem_Parts_Idx)parts, _heroNumber,
                    equipInfo._itemHeader._Item_Grade_Idx - 1); //승급비용
                // Stone counts build up in a separate total, which SetGearItem turns into a single
                // entry.
                totalStoneValue += upgradeTable.CalcStoneCost(1, equipLevel);
            }

            // 각성 비용 계산
            for (int j = 0; j < awakenList.Count; j++)
            {
                // Each awaken row contributes two materials. GetGearAwakenItem drops any whose
                // index or count is 0.
                GetGearAwakenItem(awakenList[j]._table.Demand_Awaken_Stone_Idx, awakenList[j]._table.Demand_Awaken_Stone_Count); //각성석
                GetGearAwakenItem(awakenList[j]._table.Demand_Key_Item_Idx, awakenList[j]._table.Demand_Key_Item_Count); //강화석

                totalGolds += awakenList[j]._table.Cost_Gold;  //골드  
            }
        }
        // The percentage is applied to each total on its own, so rounding down happens twice. For
        // example, totals of 3 and 3 at 50 give 1 + 1 = 2, not 3.
        _getGemTypeGold += GetPercentValue(totalUpgradeGold, true) + GetPercentValue(totalGolds, true);
        _getGoldTypeGold += GetPercentValue(totalUpgradeGold, false) + GetPercentValue(totalGolds, false);

        // The combined stone count goes in as one more entry before the icons are spawned.
        SetGearItem(totalStoneValue);
        _itemList.Clear();
    }

    /// <summary>
    /// 해금 버튼 셋팅
    /// </summary>
    private void SetCollectionButton()
    {
        BLUtils.SetGameObjectActive(_collectionGemButton[0], !_isCollection);
        BLUtils.SetGameObjectActive(_collectionGemButton[1], _isCollection);
        BLUtils.SetGameObjectActive(_collectionGoldButton[0], !_isCollection);
        BLUtils.SetGameObjectActive(_collectionGoldButton[1], _isCollection);
        // Both prices are written even when they are 0, as they are at level 1.
        BLUtils.SetLabelText(_collectionPrice[0], BLUtils.SetCommaString(_buyPriceGem));
        BLUtils.SetLabelText(_collectionPrice[1], BLUtils.SetCommaString(_buyPriceGold));
    }
    /// <summary>
    /// 보유한 스킬 필터
    /// </summary>
    private void GetHeroSkill()
    {
        // This fills _skillList with the skills to refund. It skips levels below 1, keeps every
        // passive skill, and keeps an active skill only if the ActiveSkill table has a row for
        // this hero.
        for (int i = 0; i < _heroData._heroSkillList.Count; i++)
        {
            HeroSkill heroSkill = _heroData._heroSkillList[i];
            // 스킬 레벨이 없으면 continue
            if (heroSkill.skill_level < 1)
            {
                continue;
            }

            // 패시브 스킬
            if (BLUtils.IsPassiveSkill(heroSkill))
            {
                _skillList.Add(heroSkill);
            }
            // 액티브 스킬
            else
            {
                DataForm.ActiveSkill data = GameData.GetTable<DataTable.ActiveSkill>().GetData(
                        _heroNumber, heroSkill.skill_index);
                if (data == null)
                {
                    continue;
                }
                _skillList.Add(heroSkill);
            }
        }
    }

    /// <summary>
    /// 계산된 회수금 정보 셋팅
    /// </summary>
    private void SetHeroSkill()
    {
        int tempSkillCost = 0;
        for (int i = 0; i < _skillList.Count; i++)
        {
            // The method adds the cost of each level step from 1 to skill_level - 1. For example,
            // a level-4 skill adds the costs for steps 1, 2 and 3, and a level-1 skill adds
            // nothing.
            for (int j = 1; j < _skillList[i].skill_level; j++)
            {
                tempSkillCost += GameData.GetTable<DataTable.SkillUpCost>()
                    .GetData(j, _skillList[i].skill_slot, BLUtils.IsPassiveSkill(_skillList[i]));
            }
        }

        _getGemTypeGold += GetPercentValue(tempSkillCost, true);
        _getGoldTypeGold += GetPercentValue(tempSkillCost, false);
    }

    /// <summary>
    /// list에 담긴 경험치 아이템 생성
    /// </summary>
    private void SetHeroExp()
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            // The shown count is the item count scaled by the gem rate and rounded down, and
            // counts that round to 0 get no icon. For example, 5 potions at 30 give 1.
            int percentValue = GetPercentValue(_itemList[i].item_count, true);
            if (percentValue > 0)
            {
                GameObject objTemp = BLUtils.CreateGameObjectWithParent(_heroExpItemGrid.gameObject, ConstValues.ResName._resItem_collection_object);
                var itemObjModel = objTemp.GetComponent<UIDataModel.UIItemObject>();
                itemObjModel.SetCommonStyle(_itemList[i].item_index, percentValue, eBattleModeType.Non);
                itemObjModel.SetUseToolTip();
                // UIDragScrollView lets a drag that starts on the icon scroll the grid.
                objTemp.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 회수 승급 재료 정보 셋팅
    /// </summary>
    /// <param name="heroGrade"></param>
    private void GetHeroItem(DataForm.GradePromotion heroGrade)
    {
        List<ItemInfo> tempInfoList = new List<ItemInfo>();
        // A grade's three material slots are read together as index and count pairs.
        int[] matrialIdx = new int[] { heroGrade.Material_Idx_1, heroGrade.Material_Idx_2, heroGrade.Material_Idx_3 };
        int[] matrialCnt = new int[] { heroGrade.Material_Cnt_1, heroGrade.Material_Cnt_2, heroGrade.Material_Cnt_3 };
        // 아이템 idx, 총 수량 담기
        for (int i = 0; i < matrialIdx.Length; i++)
        {
            ItemInfo info = new ItemInfo();
            info.item_index = matrialIdx[i];
            info.item_count = matrialCnt[i];

            tempInfoList.Add(info);
        }

        // 총 수량 더하기
        for (int i = 0; i < tempInfoList.Count; i++)
        {
            // Materials are merged by index, so a material used across several grades appears once
            // with the summed count.
            ItemInfo itemInfo = _itemList.Find(list => list.item_index == tempInfoList[i].item_index);

            //list해당 아이템이 있을경우
            if (itemInfo != null)
            {
                //재료 수량 더하기
                itemInfo.item_count += tempInfoList[i].item_count;
            }
            else
            {
                //get아이템 보관함 새로 만들기
                ItemInfo getInfo = new ItemInfo();
                getInfo.item_index = tempInfoList[i].item_index;
                getInfo.item_count = tempInfoList[i].item_count;
                _itemList.Add(getInfo);
            }
        }
    }

    /// <summary>
    /// list에 담긴 승급석 아이템 생성
    /// </summary>
    private void SetHeroItem()
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            int percentValue = GetPercentValue(_itemList[i].item_count, true);
            if (percentValue > 0)
            {
                GameObject objTemp = BLUtils.CreateGameObjectWithParent(_heroGradeGrid.gameObject, ConstValues.ResName._resItem_collection_object);
                var itemObjModel = objTemp.GetComponent<UIDataModel.UIItemObject>();
                itemObjModel.SetCommonStyle(_itemList[i].item_index, percentValue, eBattleModeType.Non);
                itemObjModel.SetUseToolTip();
                objTemp.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 회수 장비 승급 재료 정보 셋팅
    /// </summary>
    /// <param name="equipInfo"></param>
    private void GetEquipItem(SubHeroEquipment equipInfo)
    {
        eItem_Parts_Idx parts = (eItem_Parts_Idx)equipInfo.item_parts_index;
        // Material rows are looked up for this part and hero at the grade one below the current
        // one, the same grade step used for the promotion gold.
        List<DataForm.ItemGear> gearInfoList = GameData.GetTable<DataTable.ItemAccGearBase>().FindGearItemInfoList(parts, _heroNumber,
                equipInfo._itemHeader._Item_Grade_Idx - 1);
        for (int i = 0; i < gearInfoList.Count; i++)
        {
            Dictionary<int, int> materialInfo = gearInfoList[i]._itemMaterialInfo._materials;
            for (int j = 0; j < materialInfo.Count; j++)
            {
                //키 밸류 정보 가져오기
                KeyValuePair<int, int> obj = materialInfo.ElementAt(j);
                // Each dictionary key is an item index and each value a count, and both are merged
                // by index into _itemList.
                ItemInfo itemInfo = _itemList.Find(list => list.item_index == obj.Key);

                //list해당 아이템이 있을경우
                if (itemInfo != null)
                {
                    //총 수량 더하기
                    itemInfo.item_count += obj.Value;
                }
                else
                {
                    //get아이템 보관함 새로 만들기
                    ItemInfo getInfo = new ItemInfo();
                    getInfo.item_index = obj.Key;
                    getInfo.item_count = obj.Value;
                    _itemList.Add(getInfo);
                }
            }
        }
    }

    /// <summary>
    /// 회수 장비 각성 재료 정보 셋팅
    /// </summary>
    /// <param name="itemIdx"></param>
    /// <param name="count"></param>
    private void GetGearAwakenItem(int itemIdx, int count)
    {
        // A slot with index 0 or count 0 is treated as empty and contributes nothing.
        if (itemIdx == 0 || count == 0)
        {
            return;
        }

        //총 수량 더하기
        ItemInfo itemInfo = _itemList.Find(list => list.item_index == itemIdx);

        //list해당 아이템이 있을경우
        if (itemInfo != null)
        {
            //재료 수량 더하기
            itemInfo.item_count += count;
        }
        else
        {
            //get아이템 보관함 새로 만들기
            ItemInfo getInfo = new ItemInfo();
            getInfo.item_index = itemIdx;
            getInfo.item_count = count;
            _itemList.Add(getInfo);
        }
    }

    //<summary>
    //list에 담긴 강화,각성,승급석 아이템 생성
    //</summary>
    private void SetGearItem(int stoneValue)
    {
        //list에 강화석 추가
        ItemInfo gearStone = new ItemInfo();
        // The stone total is stored under this fixed item index.
        gearStone.item_index = 400401;
        gearStone.item_count = stoneValue;
        _itemList.Add(gearStone);

        for (int i = 0; i < _itemList.Count; i++)
        {
            // This scales by the gem rate the same way as the other item phases.
            int percentValue = GetPercentValue(_itemList[i].item_count, true);
            if (percentValue > 0)
            {
                GameObject objTemp = BLUtils.CreateGameObjectWithParent(_gearGradeGrid.gameObject, ConstValues.ResName._resItem_collection_object);
                var itemObjModel = objTemp.GetComponent<UIDataModel.UIItemObject>();
                itemObjModel.SetCommonStyle(_itemList[i].item_index, percentValue, eBattleModeType.Non);
                itemObjModel.SetUseToolTip();
                objTemp.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// 해금시 장착된 보석 검사
    /// </summary>
    /// <param name="isGem"></param>
    private void CheckJewelEquip(bool isGem)
    {
        var jewelData = _heroData._heroJewelList;
        // Any nonzero jewel_idx shows the failure dialog and returns, so the confirmation never
        // opens.
        for(int i=0; i < jewelData.Count; ++i)
        {
            if(jewelData[i].jewel_idx != 0)
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Here_Recall_Fail_Jewel"));
                return;
            }
        }
        CreateCollectionQuestionPopup(isGem);
    }

    /// <summary>
    /// 해금 확인 팝업
    /// </summary>
    /// <param name="isGem"></param>
    private void CreateCollectionQuestionPopup(bool isGem)
    {
        var heroData = GameData.GetTable<DataTable.Stats>().GetData(_heroNumber);
        int coin = isGem ? _buyPriceGem : _buyPriceGold;
        // These mode-dependent values pass unchanged to the popup and to HeroItemRecall.
        int prefabIdx = isGem ? 9010 : 9020;
        int sendType = isGem ? 2 : 1;
        string percent = isGem ? _getPercentGem.ToString() : _getPercentGold.ToString();
        
        BLUtils.CreateDialoguePopHeroCollection(UIPopup.ePopLayer.Layer_2,
            DataString.GetUIString("Here_Item_Recall"),
            DataString.GetUIString("Here_Recall_Popup_Dec_Per", new string[] { "<>value<>", percent }),
            DataString.GetUIString("Here_Recall_Popup_Dec", new string[] { "<>value<>", heroData._UnitName }),
            prefabIdx, coin,
            DataString.GetUIString("Here_Recall_Button"),
            DataString.GetUIString("common_pop_button_cancel_button"),
            (isOk) =>
            {
                if (isOk)
                {
                    // The server call is made only after the player confirms.
                    Network.ServerControl._RealServer.HeroItemRecall(_heroInfo.hero_no, sendType,
                        (result)=>
                        {
                            // Order matters here. SetDropItem fills _itemList, and
                            // CreateRewardPopup reads it, then calls ResetData and clears the
                            // list. Setup then rebuilds the popup from the hero entry with the
                            // same hero_seq, re-found in the refreshed list.
                            UIManager._Instance.UpdateTopMenu();
                            SetDropItem(isGem);
                            CreateRewardPopup(percent);
                            Setup(QueryData._HeroInfo._HeroInfoDataList.Find(obj=> obj._heroInfo.hero_seq == _heroData._heroInfo.hero_seq));
                        });
                }
            });
    }

    /// <summary>
    /// 획득한 재화 보관함에 넣기
    /// </summary>
    /// <param name="isGem"></param>
    private void SetDropItem(bool isGem)
    {
        //get보관함에 골드 추가
        List<DropItem> tempDrop = QueryData._StageInfo._stageDropItemList;
        // The gold refund for the chosen mode is appended to the stage drop list, and the whole
        // list is then merged into _itemList.
        DropItem dropTemp = new DropItem();
        dropTemp.item_index = DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Gold)._item_Idx;
        dropTemp.item_count = isGem ? _getGemTypeGold : _getGoldTypeGold;
        tempDrop.Add(dropTemp);

        for (int i = 0; i < tempDrop.Count; i++)
        {
            // Entries with a count of zero or less are skipped.
            if (tempDrop[i].item_count > 0)
            {
                ItemInfo itemInfo = _itemList.Find(list => list.item_index == tempDrop[i].item_index);
                //list해당 아이템이 있을경우
                if (itemInfo != null)
                {
                    //골드 수량 더하기
                    itemInfo.item_count += tempDrop[i].item_count;
                }
                else
                {
                    //get아이템 보관함 새로 만들기
                    ItemInfo getInfo = new ItemInfo();
                    getInfo.item_index = tempDrop[i].item_index;
                    getInfo.item_count = tempDrop[i].item_count;
                    _itemList.Add(getInfo);
                }
            }
        }
    }

    /// <summary>
    /// 회수 완료 팝업 생성
    /// </summary>
    /// <param name="percent"></param>
    private void CreateRewardPopup(string percent)
    {
        // The reward list is passed in before ResetData and the clear run.
        UIManager._Instance.CreatePackageItemPopupRewardGet(_itemList,
            DataString.GetUIString("Here_Recall_Complet",
            new string[] { "<>value<>", percent }));
        ResetData();
        _itemList.Clear();
    }

    #region 버튼 이벤트
    /// <summary>
    /// 창 닫기
    /// </summary>
    public void BtnExit()
    {
        UIPopUpStack.BackOrExitProc();
    }

    /// <summary>
    /// 로드스톤으로 해금하기
    /// </summary>
    public void BtnCollectionGem()
    {
        // The funds check comes before the jewel check, and only if both pass does the
        // confirmation popup open.
        if (IsCollectionBuyPrice(true))
        {
            CheckJewelEquip(true);
        }
    }

    /// <summary>
    /// 징표로 해금하기
    /// </summary>
    public void BtnCollectionGold()
    {
        if (IsCollectionBuyPrice(false))
        {
            CheckJewelEquip(false);
        }
    }
    #endregion

    public void Setup(QueryForm.HeroInfoData heroData)
    {
        // SetData must run first, because every later step reads the fields it sets.
        SetData(heroData);
        SetCollectionInfo();
        SetCollectionButton();
        SetHeroInfo(_iconBefore);
        SetHeroInfo(_iconAfter);
    }
}
