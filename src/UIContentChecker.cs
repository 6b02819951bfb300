/*
 * Decides whether the player can perform each kind of hero or equipment upgrade, and if not, why
 * not. Checks cover equipment promotion and level-up, hero level and promotion, star grade, weapon
 * skins, awakening, skill level and sweeping. Most Check methods return an eCheckStatus and test
 * conditions in a fixed order, so the first failure names the reason. Can/Is methods reduce those
 * results to a bool. Holdings come from QueryData._HeroInfo and rules from GameData tables, read
 * at call time. HaveHeroNotice combines the per-hero checks, and HaveAllHeroNotice and
 * AllHeroNotice run it over every owned hero.
 */
using Model;
using PacketModel;
using System;
using System.Collections.Generic;

/// <summary>
/// Derived from Singleton, but every check is static, so callers use the class name directly; Init
/// only forwards to the base.
/// </summary>
public class UIContentChecker : Singleton<UIContentChecker>
{
	protected override void Init()
	{
		base.Init();
	}
	#region 승급/레벨업
	/// <summary>
	/// Order sets the reported reason: max promotion first, then gold, then materials, then the
	/// hero-based limit. An item short of gold that is also blocked by the hero reports lessGold.
	/// </summary>
	public static eCheckStatus CheckEquipPromotionUpAble(SubHeroEquipment currentEquipItem, ePromotion heroPromotion)
	{
		// This row supplies the promotion gold cost, the material list and the grade used by the
		// hero-limit check.
		var materialDataList = DataForm.ItemHeader.GetItemAccGearData(currentEquipItem.item_index);
		if (DataForm.ItemHeader.IsItemPromotionMax(materialDataList))
		{
			return eCheckStatus.maxEquipPromotion;
		}

		if (IsEnoughGold(materialDataList._MaterialMix_Gold) == false)
		{
			return eCheckStatus.lessGold;
		}

		if (IsEnoughMaterial(materialDataList) == false)
		{
			return eCheckStatus.lessMaterial;
		}

		if (DataForm.ItemHeader.IsItemPromotionUpAbleFromHero(currentEquipItem.reinforce_level, materialDataList._Item_Grade_Idx) == false)
		{
			return eCheckStatus.maxEquipPromotionByHero;
		}

		return eCheckStatus.enable;
	}

	/// <summary>
	/// Stops at the first material the player lacks or holds too few of; an item not held counts as
	/// missing. An empty material list gives true.
	/// </summary>
	public static bool IsEnoughMaterial(DataForm.ItemGear targe)
	{
		bool isItemEnough = true;
		List<DataForm.ItemGearAccMaterialData> data = targe.GetItemMateriaDataList();
		for (int i = 0; i < data.Count; ++i)
		{
			DataForm.ItemGearAccMaterialData accMaterial = data[i];
			SubItemInfo info = QueryData._HeroInfo.GetItemData(accMaterial.materialData._item_Idx);
			if (info == null || info.item_count < accMaterial.Material_Cnt)
			{
				isItemEnough = false;
				break;
			}
		}

		return isItemEnough;
	}

	/// <summary>
	/// Uses the one-step count, so it only asks whether a single level-up is allowed and
	/// affordable. maxLv covers both the item's own cap and the hero-level cap.
	/// </summary>
	public static eCheckStatus CheckEquipLevelUpAble(SubHeroEquipment itemInfo, int heroLevel)
	{
		int equipLevelUpAbleCount = CalcEquipLevelUpOnceAbleCount(itemInfo, heroLevel);
		if (equipLevelUpAbleCount <= 0)
		{
			return eCheckStatus.maxLv;
		}
		if (IsEnoughGold(CalcEquipOneLevelUpGoldCost(itemInfo)) == false)
		{
			return eCheckStatus.lessGold;
		}

		return eCheckStatus.enable;
	}

	/// <summary>
	/// targetLv is a number of levels to add, not an absolute level. The stone cost is summed from
	/// the current reinforce level up to that plus targetLv.
	/// </summary>
	public static int CalcEquipMaxLevelUpStoneCost(SubHeroEquipment item, int targetLv)
	{
		return GameData.GetTable<DataTable.ItemUpgradeInfo>().CalcStoneCost(item.reinforce_level, item.reinforce_level + targetLv);
	}

	/// <summary>
	/// Same convention as the stone cost: reinforce 5 and tagetLevel 3 price the range from level 5
	/// to 8.
	/// </summary>
	public static int CalcEquipMaxLevelUpGoldCost(SubHeroEquipment target, int tagetLevel)
	{
		int targetLevel = target.reinforce_level + tagetLevel;
		return GameData.GetTable<DataTable.ItemUpgradeInfo>().CalcLevelupGold(target.reinforce_level, targetLevel);
	}
	public static int CalcEquipOneLevelUpGoldCost(SubHeroEquipment target)
	{
		return GameData.GetTable<DataTable.ItemUpgradeInfo>().CalcGoldOnceLevelUpCost(target.reinforce_level);
	}

	/// <summary>
	/// Remaining levels are capped by both the item's maximum and the hero level. Example: 10
	/// levels left to max, hero level 20 and reinforce 15 give min(10, 5) = 5. A reinforce level
	/// above the hero level gives a negative result.
	/// </summary>
	public static int CalcEquipLevelUpAbleCount(SubHeroEquipment target, int heroLevel)
	{
		int maxLevel = DataForm.ItemHeader.CalcRemainCountToMaxLevel(target.item_index, target.reinforce_level);
		int heroMaxLevel = heroLevel - target.reinforce_level;
		return Math.Min(maxLevel, heroMaxLevel);
	}

	public static int CalcEquipLevelUpOnceAbleCount(SubHeroEquipment target, int heroLevel)
	{
		int maxLevel = DataForm.ItemHeader.CalcRemainCountToMaxLevel(target.item_index, target.reinforce_level);
		// Example: hero level 20 with reinforce 20 gives 0, and reinforce 19 gives 1.
		int heroMaxLevel = heroLevel - target.reinforce_level < 1 ? 0 : 1;// 레벨업 한번만 했을때 영웅레벨을 초과하는지 확인한다.
		return Math.Min(maxLevel, heroMaxLevel);
	}

	public static eCheckStatus CheckHeroPromotionUp(QueryForm.HeroInfoData heroInfoData)
	{
		// Requirements come from the row for the grade one above the hero's current grade.
		DataForm.GradePromotion data = GameData.GetTable<DataTable.Promotion>().GetData((ePromotion)heroInfoData._heroInfo.hero_grade + 1);

		bool isItemEnough = true;
		// Once an item fails, later items aren't checked. The result is only reported after the
		// promotion and gold checks, so those failures take priority over lessMaterial.
		isItemEnough = CheckPromotionUpItem(data.Material_Idx_1, data.Material_Cnt_1);
		isItemEnough = isItemEnough ? CheckPromotionUpItem(data.Material_Idx_2, data.Material_Cnt_2) : false;
		isItemEnough = isItemEnough ? CheckPromotionUpItem(data.Material_Idx_3, data.Material_Cnt_3) : false;

		if (BLUtils.IsPromotionUp(heroInfoData) == false)
		{
			return eCheckStatus.lessHeroPromotionUp;
		}
		if (IsEnoughGold(data.Hero_Grade_Promotion_Gold) == false)
		{
			return eCheckStatus.lessGold;
		}
		if (isItemEnough == false)
		{
			return eCheckStatus.lessMaterial;
		}

		return eCheckStatus.enable;
	}

	private static bool CheckPromotionUpItem(int itemIdx, int itemCount)
	{
		var data = QueryData._HeroInfo.GetItemData(itemIdx);
		// An item not held counts as zero, so a required count of zero passes.
		int myItemCount = data != null ? data.item_count : 0;
		return myItemCount >= itemCount;
	}

	public static bool IsHeroMaxLevel(int currentLv)
	{
		return currentLv >= GetMaxLv();
	}

	/// <summary>
	/// Order: global max level, then exp potions held, then the hero level against the member
	/// level.
	/// </summary>
	public static eCheckStatus CheckHeroLevelUp(int currentLv)
	{
		if (IsHeroMaxLevel(currentLv))
		{
			return eCheckStatus.maxLv;
		}
		if (IsEnoughtExpPostion() == false)
		{
			return eCheckStatus.lessExpPostion;
		}
		// The hero's level can't pass the member level; at equal levels this reports the team
		// limit.
		if (currentLv >= QueryData._HeroInfo._MemberInfo.level)
		{
			return eCheckStatus.maxHeroLevelLimitTeamLv;
		}
		return eCheckStatus.enable;
	}

	public static int GetMaxLv()
	{
		return GameData.GetBalanceTableValueByInt(DataForm.Balance.Team_MaxLevel);
	}

	/// <summary>
	/// Sums held counts across every hero exp potion entry; one potion of any kind is enough.
	/// </summary>
	public static bool IsEnoughtExpPostion()
	{
		List<DataForm.ItemEtcMaterial> ItemEtcMaterial = QueryData._HeroInfo.GetEtcMaterialItemTypeList(eItem_Type_Idx.Hero_Exp_Potion);

		int haveCount = 0;
		for (int i = 0; i < ItemEtcMaterial.Count; ++i)
		{
			haveCount += ItemEtcMaterial[i]._HaveCount;
		}

		return haveCount > 0;
	}

	#endregion

	#region 요정진화
	/// <summary>
	/// Starts from the soul check for the current star, then refines the result. Without enough
	/// soul, a target step already reached becomes buildUpFinshed. With enough soul, reaching the
	/// target step also gives buildUpFinshed. A target that isn't the immediate next grade gives
	/// NotBuildUpFinsh. Only after those is gold compared with the target's cost.
	/// </summary>
	public static eCheckStatus CheckStarUpgradeAble(Hero_StarGrade_Base currentStar, Hero_StarGrade_Base targetStar, int heroSoulIndex)
	{
		int haveCountSoul = BLUtils.GetSoulHaveCount(heroSoulIndex); // 만족 , 영혼이 부족
		Hero_StarGrade_Base nextStar = GameData.GetStarInfoTable().GetNext(currentStar.Idx);

		var isEnoughSoulStone = BLUtils.IsStarUpgradeAble(haveCountSoul, currentStar.Idx);
		eCheckStatus status = isEnoughSoulStone ? eCheckStatus.enable : eCheckStatus.lessHeroSoul;

		// Same star with targetStar.Step - 1 < currentStar.Step means the current step is at or
		// past the target. Example: target step 2 and current step 2 give 1 < 2, so finished;
		// current step 1 gives 1 < 1, which is false.
		if (status == eCheckStatus.lessHeroSoul
			&& currentStar.Star == targetStar.Star
			&& targetStar.Step - 1 < currentStar.Step)
		{
			status = eCheckStatus.buildUpFinshed;
		}

		if (status == eCheckStatus.enable)
		{
			if (currentStar.Star == targetStar.Star
				&& targetStar.Step - 1 < currentStar.Step)
			{
				status = eCheckStatus.buildUpFinshed;
			}
			else if (nextStar.Idx != targetStar.Idx) // 레벨업 조건이 1칸
			{
				status = eCheckStatus.NotBuildUpFinsh;
			}
			else if (QueryData._HeroInfo._MemberInfo.gold < targetStar.Gold_Cost)
			{
				status = eCheckStatus.lessGold;
			}
		}

		return status;
	}

	/// <summary>
	/// Checks the step from the hero's current star to the next one, passing hero_soul_water as the
	/// soul index.
	/// </summary>
	public static eCheckStatus CheckStarUpgradeAble(QueryForm.HeroInfoData data)
	{
		Hero_StarGrade_Base currentStar = GameData.GetStarInfoTable().GetData(data._heroInfo.hero_star);
		Hero_StarGrade_Base nextStar = GameData.GetStarInfoTable().GetNext(currentStar.Idx);

		return CheckStarUpgradeAble(currentStar, nextStar, data._heroInfo.hero_soul_water);
	}

	#endregion
	#region 무기스킨

	/// <summary>
	/// True as soon as any one of the hero's skins can be summoned or upgraded; a hero with no
	/// skins gives false.
	/// </summary>
	public static bool CheckHeroWeaponSkinSummonAndUpgrade(QueryForm.HeroInfoData data)
	{
		List<DataForm.Weapon_Skin_Table> skinList = GetWeaPonSkinTable().GetSkinList(data._heroInfo.hero_seq);
		bool CanWeaponSkinSummon = false;
		foreach (var item in skinList)
		{
			CanWeaponSkinSummon = CanWeaponSkinSummonWithUpgradeAble(item, true, true);
			if (CanWeaponSkinSummon)
			{
				break;
			}
		}
		return CanWeaponSkinSummon;
	}
	private static DataTable.Weapon_Skin_Table GetWeaPonSkinTable()
	{
		return GameData.GetTable<DataTable.Weapon_Skin_Table>();
	}
	/// <summary>
	/// Default skins never qualify. The cost row is for the next skin level, or level 1 when the
	/// skin isn't owned, so the same check covers a first summon. A missing row gives false.
	/// </summary>
	public static bool CanWeaponSkinSummonWithUpgradeAble(DataForm.Weapon_Skin_Table data, bool checkMaterial, bool checkCost)
	{
		if (GetWeaPonSkinTable().IsDefaultWeaponSkin(data._table))
		{
			return false;
		}

		var memInfo = QueryData._HeroInfo;
		// 추천업그래이드 ( 스킨레벨이 0이상일때만 트루 )
		var haveSkindata = memInfo.GetWeaponSkinInfo(data._table.Weapon_Skin_Idx);
		var skinUpgradeCost = GameData.GetTable<DataTable.Weapon_Skin_Upgrade_Cost>().GetCurrentLevelUpInfo(haveSkindata != null ? haveSkindata.skin_level + 1 : 1);
		if (skinUpgradeCost == null)
		{
			return false;
		}

		var itemCount = memInfo.GetItemData(data._table.Material_Item_Idx);
		int itemHaveCount = 0;
		if (itemCount != null)
		{
			itemHaveCount = itemCount.item_count;
		}

		// Costs in any item type other than gold are compared with gems.
		long haveCoin = skinUpgradeCost.Item_Type_Idx != (int)eItem_Type_Idx.Gold ? memInfo._MemberInfo.gem : memInfo._MemberInfo.gold;
		if (skinUpgradeCost.Up_Grade_Cost > haveCoin)
		{
			return false;
		}
		else
		{
			// Once the coin cost is affordable, the result depends only on having enough shards of
			// the skin's material item.
			return itemHaveCount >= skinUpgradeCost.Need_Shard;
		}

	}
	/// <summary>
	/// Sums the levels of all the hero's skins, then looks for any unopened buff tier whose
	/// required total is met. Example: skins at levels 2 and 3 total 5, so an unopened tier needing
	/// 5 enables and one needing 6 does not.
	/// </summary>
	public static eCheckStatus CheckHeroWeaponSkinBuffOpen(QueryForm.HeroInfoData data)
	{
		eCheckStatus statue = eCheckStatus.ImpossibleOpenWeaponSkinBuff;

		var weaponSkinList = data._weaponSkinList;
		int haveWeaponSkinStar = 0;
		weaponSkinList.ForEach(obj => haveWeaponSkinStar += obj.skin_level);
		var buffAbleList = GameData.GetTable<DataTable.Weapon_Skin_Buff>().GetBuffList(data._heroInfo.hero_seq);

		foreach (var item in buffAbleList)
		{
			var buffList = QueryData._HeroInfo.GetWeaponSkinBuffInfo(data._heroInfo.hero_no, item.Total_Weapon_Grade);
			// A non-null entry means this tier is already opened, so it is skipped.
			if (buffList != null)
			{
				continue;
			}
			if (item.Total_Weapon_Grade <= haveWeaponSkinStar)
			{
				statue = eCheckStatus.enable;
				break;
			}
		}

		return statue;
	}


	#endregion
	#region 각인(장비아이템)
	#region 각인 계급상승
	/// <summary>
	/// Table rows are keyed by the hero's role, subtype and element, the part and the step.
	/// Reaching the balance max step, or having no row for the next step, reports maxLv before any
	/// cost is checked.
	/// </summary>
	public static eCheckStatus CheckRefinement(int currentStep, int heroSeq, int partIndex)
	{
		var tableMng = GameData.GetTable<DataTable.Equip_Awaken_Table>();
		var heroStats = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)heroSeq);
		int equipAwakenMaxStep = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Max_Awaken_Step);
		// 다음 계급이없으면 최대레벨로 처리
		var nextGradeUpInfo = tableMng.FindData((int)heroStats.Role_Idx, (int)heroStats.SubType_Idx, partIndex
				, currentStep + 1, (int)heroStats.Element);
		var currentGradInfo = tableMng.FindData((int)heroStats.Role_Idx, (int)heroStats.SubType_Idx, partIndex
				, currentStep, (int)heroStats.Element);

		if (equipAwakenMaxStep == currentGradInfo._table.Awaken_Step || nextGradeUpInfo == null)
		{
			return eCheckStatus.maxLv;
		}

		// Costs come from the current step's row, checked as awaken stone, then key item, then
		// gold. An index or count of zero counts as met.
		if (EnoughtItem(currentGradInfo._table.Demand_Awaken_Stone_Idx, currentGradInfo._table.Demand_Awaken_Stone_Count) == false)
		{
			return eCheckStatus.lessGearAwakenStone;
		}
		if (EnoughtItem(currentGradInfo._table.Demand_Key_Item_Idx, currentGradInfo._table.Demand_Key_Item_Count) == false)
		{
			return eCheckStatus.lessGearAwakenKeyStoneItem;
		}
		if (IsEnoughGold(currentGradInfo._table.Cost_Gold) == false)
		{
			return eCheckStatus.lessGold;
		}
		return eCheckStatus.enable;
	}
	/// <summary>
	/// Reads the stored awaken value for the part, finds its row and passes that row's Awaken_Step
	/// to the step-based check.
	/// </summary>
	public static eCheckStatus CheckRefinement(long heroNo, int heroSeq, eItem_Parts_Idx partIdx)
	{
		int step = QueryData._HeroInfo.FindHeroGearAwakenInfo(heroNo, partIdx);
		var status = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)heroSeq);
		var currentGradInfo = GameData.GetTable<DataTable.Equip_Awaken_Table>().FindData((int)status.Role_Idx, (int)status.SubType_Idx, (int)partIdx, step, (int)status.Element);
		return CheckRefinement(currentGradInfo._table.Awaken_Step, heroSeq, (int)partIdx);
	}
	/// <summary>
	/// Finds the hero's item for the given part and checks using that item's own part index.
	/// </summary>
	public static eCheckStatus CheckRefinement(QueryForm.HeroInfoData heroData, eItem_Parts_Idx partIdx)
	{
		var parts = heroData.GetItemToParts(partIdx);
		return CheckRefinement(heroData._heroInfo.hero_no, heroData._heroInfo.hero_seq, (eItem_Parts_Idx)(int)parts.item_parts_index);
	}
	#endregion

	/// <summary>
	/// True if any skin can be summoned or upgraded; otherwise true only if a skin buff tier can
	/// open.
	/// </summary>
	public static bool CanHeroWeaponLevelAnSkinUp(QueryForm.HeroInfoData heroData)
	{
		bool isWeaponSkinSummonUpgradable = CheckHeroWeaponSkinSummonAndUpgrade(heroData);
		if (isWeaponSkinSummonUpgradable == false)
		{
			var statue = CheckHeroWeaponSkinBuffOpen(heroData);
			isWeaponSkinSummonUpgradable = statue == eCheckStatus.enable;
		}
		return isWeaponSkinSummonUpgradable;
	}
	#endregion

	#region 영혼석/재화
	/// <summary>
	/// A zero index or zero cost means there is no requirement. Otherwise the held count must reach
	/// the cost, and an item not held fails.
	/// </summary>
	public static bool EnoughtItem(int itemIndex, int Cost)
	{
		if (itemIndex == 0 || Cost == 0)
		{
			return true; // 있어야할 아이템이 없네
		}
		PacketModel.SubItemInfo hearItem = QueryData._HeroInfo.GetItemData(itemIndex);
		return hearItem != null ? hearItem.item_count >= Cost : false;
	}

	public static bool IsEnoughGold(int needGold)
	{
		return QueryData._HeroInfo._MemberInfo.gold >= needGold;
	}
	public static bool EnoughtGem(int cost)
	{
		return QueryData._HeroInfo._MemberInfo.gem >= cost;
	}
	/// <summary>
	/// With too few gems, asks whether to go to the charge shop. Yes calls MoveChargeShop with
	/// onExit, onLoaded and onExitStore, and no calls onCancel. The method returns false at once,
	/// without waiting for the answer.
	/// </summary>
	public static bool EnoughtGemLessGemCreatePop(int cost, string context, Action onExit = null, Action onLoaded = null, Action onCancel = null, Action onExitStore = null)
	{

		if (EnoughtGem(cost) == false)
		{
			BLUtils.CreateDialoguePopQuestion(DataString.GetUIString("Jam_Lack_Popup"), (bYes) =>
			{
				if (bYes)
				{
					SingletonMono<UIVipManager>.Instance.MoveChargeShop(onExit, onLoaded, onExitStore);
				}
				else if (onCancel != null)
				{
					onCancel();
				}
			});
			return false;
		}
		return true;
	}

	/// <summary>
	/// With too little gold, shows a notice and returns false; otherwise returns true without any
	/// popup.
	/// </summary>
	public static bool EnoughtGoldLessGoldCreatePop(int cost, Action onExit = null, Action onLoaded = null, Action onCancel = null)
	{
		if (IsEnoughGold(cost) == false)
		{
			// 재화 부족
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Less_Gold"));
			return false;
		}
		return true;
	}
	#endregion

	#region 소탕관련
	/// <summary>
	/// Returns the stars earned on the stage; a stage with no clear record counts as 0.
	/// </summary>
	private static int GetStageClearCount(bool isHeroDungeon, int stageIdx)
	{
		if (isHeroDungeon)
		{
			return QueryData._HeroDungeonInfo.GetClearStarRate(stageIdx); // 요정던전 소탕 가능한지
		}
		else
		{
			var stageClear = QueryData._StageInfo.GetStageClearInfo(stageIdx); // 스테이지 소탕 가능한지
			return stageClear != null ? stageClear.Clear_Star : 0;

		}
	}
	/// <summary>
	/// Sweeping needs a full 3-star clear. Multi-sweeps also need the VIP level from the balance
	/// table, and hero dungeons need a daily play count below the limit.
	/// </summary>
	public static eCheckStatus CheckSweepStatus(int stageIdx, bool isHeroDungeon, bool isSeveralTime = false)
	{
		int maxStarCount = 3;
		if (GetStageClearCount(isHeroDungeon, stageIdx) < maxStarCount)
		{
			return eCheckStatus.lessStageClearStar;
		}

		if (isSeveralTime && QueryData._HeroInfo._MemberInfo.vip_level < (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.MoppingUp_10_Vip_Level))
		{
			return eCheckStatus.lessVipLevel;
		}

		if (isHeroDungeon)
		{
			int playCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);
			int heroIdx = GameData.GetTable<DataTable.Hero_Dungeon_Base>().GetHeroIdx(stageIdx);

			// The play count is tracked per dungeon hero, which is looked up from the stage index.
			if (QueryData._HeroDungeonInfo.PlayCount(heroIdx) >= playCount)
			{
				return eCheckStatus.lessDungeonTryCount;
			}
		}

		return eCheckStatus.enable;
	}
	#endregion

	#region 스킬레벨업 관련
	/// <summary>
	/// Level 0 means the skill is still locked and reports maxSkillLv, the same status as a skill
	/// that has reached the hero's level. A skill level can't pass the hero level.
	/// </summary>
	public static eCheckStatus CheckSkillLevelUpStatus(int currentSkillLv, SubMemberHeroInfo hero, int skillUpgradeCost)
	{
		if (currentSkillLv == 0)
		{
			return eCheckStatus.maxSkillLv; // 잠금상태 개방이 안됬음.
		}

		if (currentSkillLv >= hero.hero_level)
		{
			return eCheckStatus.maxSkillLv;
		}

		if (IsEnoughGold(skillUpgradeCost) == false)
		{
			return eCheckStatus.lessGold;
		}
		return eCheckStatus.enable;
	}
	#endregion
	#region 요정 상태
	/// <summary>
	/// For each equipped item, tries level-up and then promotion, stopping at the first that is
	/// enabled; a hero with no equipment gives false.
	/// </summary>
	public static bool CanGearGrowAble(QueryForm.HeroInfoData data)
	{
		bool ableGrow = false;
		for (int i = 0; i < data._heroEquipList.Count; ++i)
		{
			PacketModel.SubHeroEquipment equipItem = data._heroEquipList[i];
			ableGrow = CheckEquipLevelUpAble(equipItem, data._heroInfo.hero_level) == eCheckStatus.enable;
			if (ableGrow)
			{
				break;
			}
			ableGrow = CheckEquipPromotionUpAble(equipItem, (ePromotion)data._heroInfo.hero_grade) == eCheckStatus.enable;
			if (ableGrow)
			{
				break;
			}
		}
		return ableGrow;
	}
	public static bool CanItemAwaken(QueryForm.HeroInfoData data)
	{
		bool isCanAwakenUpgrade = false;
		// Walks the parts from head to boots in enum order and returns true on the first part that
		// can be awakened.
		for (eItem_Parts_Idx i = eItem_Parts_Idx.head; i <= eItem_Parts_Idx.boots; i++)
		{
			// The enum value is used as the part index, and the found item's own part index is
			// passed on to the check.
			var equipItem = QueryData._HeroInfo.GetEquipItemToPart(data._heroInfo.hero_no, (int)i);
			var checkValue = CheckRefinement(data._heroInfo.hero_no, data._heroInfo.hero_seq, (eItem_Parts_Idx)(int)equipItem.item_parts_index);
			if (checkValue == eCheckStatus.enable)
			{
				isCanAwakenUpgrade = true;
				break;
			}
		}
		return isCanAwakenUpgrade;
	}
	public static bool CanSkillLevelAble(QueryForm.HeroInfoData data)
	{
		bool isSkillLevelUpgradeAble = false;
		foreach (var item in data._heroSkillList)
		{
			// Only slots up to 3 are considered; higher slots are skipped.
			if (item.skill_slot > 3)
			{
				continue;
			}
			// The cost found for the current level, slot and passive flag is passed as the gold
			// the skill check compares.
			var matrialInfo = GameData.GetTable<DataTable.SkillUpCost>().GetData(item.skill_level, item.skill_slot, BLUtils.IsPassiveSkill(item));
			var skillState = CheckSkillLevelUpStatus(item.skill_level, data._heroInfo, matrialInfo);
			if (skillState == eCheckStatus.enable)
			{
				isSkillLevelUpgradeAble = true;
				break;
			}
		}
		return isSkillLevelUpgradeAble;
	}
	public static bool CanHeroSummonEnable()
	{
		return false;
	}
	/// <summary>
	/// Returns at the first kind of upgrade that is available. The result is an OR of all the
	/// checks, so their order only decides how many checks run.
	/// </summary>
	public static bool HaveHeroNotice(QueryForm.HeroInfoData data)
	{
		// 장비 강화, 스킬 레벨업, 레벨 업, 계급 상승, 별단계 상승, 무기스킨 레벨업, 무기스킨 개방, 각인
		if (CanGearGrowAble(data))
		{
			return true;
		}
		if (CanSkillLevelAble(data))
		{
			return true;
		}
		if (CheckHeroLevelUp(data._heroInfo.hero_level) == eCheckStatus.enable)
		{
			return true;
		}
		if (CheckHeroPromotionUp(data) == eCheckStatus.enable)
		{
			return true;
		}
		if (CheckStarUpgradeAble(data) == eCheckStatus.enable)
		{
			return true;
		}
		if (CheckHeroWeaponSkinSummonAndUpgrade(data))
		{
			return true;
		}
		if (CheckHeroWeaponSkinBuffOpen(data) == eCheckStatus.enable)
		{
			return true;
		}
		// 각인 
		bool isCanAwakenUpgrade = false;
		// The awakening check runs last, per part from head to boots, by the hero's item in each
		// part.
		for (eItem_Parts_Idx i = eItem_Parts_Idx.head; i <= eItem_Parts_Idx.boots; i++)
		{
			if (CheckRefinement(data, i) == eCheckStatus.enable)
			{
				isCanAwakenUpgrade = true;
				break;
			}
		}
		return isCanAwakenUpgrade;
	}
	public static bool HaveAllHeroNotice()
	{
		bool isAnyHaveNotice = false;
		// Stops at the first owned hero with any upgrade available; an empty hero list gives
		// false.
		for (int i = 0; i < QueryData._HeroInfo._HeroInfoDataList.Count; ++i)
		{
			if (HaveHeroNotice(QueryData._HeroInfo._HeroInfoDataList[i]))
			{
				isAnyHaveNotice = true;
				break;
			}
		}
		return isAnyHaveNotice;
	}
	/// <summary>
	/// Same owned-hero pass as HaveAllHeroNotice, plus a pass over every unit name from jordy up to
	/// end. For each hero that isn't owned and has a Stats row, it reports true if the player can
	/// summon that hero.
	/// </summary>
	public static bool AllHeroNotice()
	{
		bool alert = false;
		for (int i = 0; i < QueryData._HeroInfo._HeroInfoDataList.Count; ++i)
		{
			if (HaveHeroNotice(QueryData._HeroInfo._HeroInfoDataList[i]))
			{
				alert = true;
				break;
			}
		}
		for (eUnitName val = eUnitName.jordy; val < eUnitName.end; val++)
		{
			// A hero already owned is skipped, so only unowned heroes count for summoning.
			var checkData = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)val);
			if (checkData != null)
			{
				continue;
			}
			// 영웅소환 완료
			var baseInfo = GameData.GetTable<DataTable.Stats>().GetData(val);
			if (baseInfo == null)
			{
				continue;
			}
			// 영웅 소환이가능
			if (IsSummonAble(val))
			{
				alert = true;
				break;
			}
		}
		return alert;
	}
	/// <summary>
	/// Compares the souls held for the hero's soul item with the soul cost of its first star grade.
	/// </summary>
	public static bool IsSummonAble(eUnitName data)
	{
		var baseInfo = GameData.GetTable<DataTable.Stats>().GetData(data);
		var haveSoul = BLUtils.GetSoulHaveCount(baseInfo.Hero_Soul_Water);
		var starIdx = GameData.GetStarInfoTable().GetHeroFirstStarIdx(data);
		var needStarGrade = GameData.GetStarInfoTable().GetData(starIdx);
		return haveSoul >= needStarGrade.SoulStone_Cost;
	}


	public static bool IsOpenHeroDungeon(QueryForm.HeroInfoData data)
	{
		return false;
	}
	#endregion

	public static bool InvenGetNewBox()
	{
		return QueryData._HeroInfo.NewBoxNoti();
	}
}
