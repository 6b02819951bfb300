/*
 * Turns hero enums, table indexes and owned-hero data into atlas sprite names, localized strings,
 * stat rows and skill descriptions for NGUI widgets. Sprite names come from enum values put into
 * fixed patterns, and names and descriptions are looked up as UI string keys. Hero data and skill
 * data come from the GameData tables and from the QueryData hero list. Skill descriptions are
 * built in two steps: a method makes (tag, value) pairs, and SkillDescWithTag substitutes them
 * into the table text. Stat rows are filled from float arrays indexed by eProperty.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;

/// <summary>
/// Hero helpers: role/element/tier/promotion/star sprites and names, hero and skill icons, face and
/// illust sprites, souls, exp, war point, skills and their description tags, stat property rows.
/// Sprite names follow the patterns the game uses beside them ("hero_icon_{Name}_{n}" in the hero
/// face atlases); where no file names a sprite, the name is built from the enum value.
/// </summary>
public static partial class BLUtils
{
	/// <summary>
	/// Two slots: the title-cased unit name, then a variant number that GetHeroIconName always sets
	/// to 1.
	/// </summary>
	private const string _heroIconName = "hero_icon_{0}_{1}";

	/// <summary>
	/// Title-cases the enum name with the current culture, so a value named knight gives
	/// hero_icon_Knight_1. An all-uppercase name stays as it is, because ToTitleCase leaves such
	/// words unchanged.
	/// </summary>
	private static string GetHeroIconName(eUnitName unitName)
	{
		return string.Format(_heroIconName, CultureInfo.CurrentCulture.TextInfo.ToTitleCase(unitName.ToString()), 1);
	}

	#region Role / Element / Tier / Promotion / Star sprites
	public static void SetupHeroRoleIcon(UISprite sprite, eUnitRole role)
	{
		// The enum value is put straight into the name, so a role prints as, for example,
		// icon_role_Tank, and the atlas must hold one sprite per enum value.
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroType, sprite, string.Format("icon_role_{0}", role), false);
	}

	public static string GetElementSpriteName(eUnitElement element)
	{
		return string.Format("icon_element_{0}", element);
	}

	public static void SetupElementSpr(UISprite sprite, eUnitElement element)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroType, sprite, GetElementSpriteName(element), false);
	}

	public static void SetupTierSpr(UISprite sprite, eUnitTier tier)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroType, sprite, string.Format("icon_tier_{0}", tier), false);
	}

	/// PVP 리그 티어 아이콘
	public static void SetTierIcon(int tierIdx, UISprite sprite)
	{
		// Uses NGUISpriteChange with no atlas argument, so the league tier sprite must be in the
		// atlas the sprite already uses.
		NGUISpriteChange(sprite, string.Format("icon_league_tier_{0}", tierIdx), false);
	}

	public static string GetHeroPromotionSpriteName(ePromotion promotion)
	{
		return string.Format("promotion_{0}", promotion);
	}

	public static void SetHeroPromotionFromAssetBundle(UISprite sprite, ePromotion promotion)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroPromotion, sprite, GetHeroPromotionSpriteName(promotion), false);
	}

	/// 큰 카드: 테두리와 단계 표시
	public static void SetHeroPromotionBigFromAssetBundle(UISprite sprRect, UISprite sprLv, ePromotion promotion)
	{
		// Both sprites come from the promotion atlas: the big frame and a separate level mark for
		// the same promotion value.
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroPromotion, sprRect, string.Format("promotion_big_{0}", promotion), false);
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroPromotion, sprLv, string.Format("promotion_lv_{0}", promotion), false);
	}

	/// 아이템 등급 테두리와 배경
	public static void SetupPromotionSpr(UISprite sprFrame, UISprite sprBg, ePromotion promotion, bool isBig = false)
	{
		// The prefix goes between the pattern and the value, so isBig gives
		// item_frame_big_{promotion} and otherwise item_frame_{promotion}.
		string size = isBig ? "big_" : string.Empty;
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroPromotion, sprFrame, string.Format("item_frame_{0}{1}", size, promotion), false);
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroPromotion, sprBg, string.Format("item_bg_{0}{1}", size, promotion), false);
	}

	/// 별 인덱스(Hero_StarGrade_Base.Idx) 의 별 수
	public static int GetStarGrade(int starIndex)
	{
		Model.Hero_StarGrade_Base star = GameData.GetStarInfoTable().GetData(starIndex);
		// A star index with no table row counts as zero stars, so callers that sum or display it
		// simply show nothing.
		return null != star ? star.Star : 0;
	}

	public static void SetStarGrade(List<GameObject> stars, int starIndex)
	{
		SetStarGradeCount(stars, GetStarGrade(starIndex));
	}

	/// <summary>
	/// Turns on the first count objects and turns off the rest. For example, count 3 over five
	/// objects shows indexes 0 to 2 and hides 3 and 4. A count of zero or less hides all of them,
	/// and a count above the list size shows all of them.
	/// </summary>
	public static void SetStarGradeCount(List<GameObject> stars, int count)
	{
		for (int i = 0; i < stars.Count; ++i)
			SetGameObjectActive(stars[i], i < count);
	}

	/// 모든 보유 영웅의 별 수 합
	public static int GetAllHeroStarGradeCount()
	{
		int count = 0;
		// Sums the star count of every owned hero, with each entry's hero_star treated as a star
		// table index and not as a star count.
		QueryData._HeroInfo._HeroInfoDataList.ForEach(o => count += GetStarGrade(o._heroInfo.hero_star));
		return count;
	}

	/// 가챠 카드 등급 연출: 아이템의 효과 값 번째만 켠다
	public static void SetCardGradeEffect(int itemIdx, List<GameObject> effects)
	{
		// Only the object whose list index equals the table's effect value stays on. A value
		// outside the list range leaves every effect off.
		int effectValue = GameData.GetTable<DataTable.Gacha_Item_Result_Effect>().GetEffectValue(itemIdx);
		for (int i = 0; i < effects.Count; ++i)
			SetGameObjectActive(effects[i], i == effectValue);
	}
	#endregion

	#region Role / Element / Tier / Property names
	public static string GetRoleString(eUnitRole role)
	{
		return DataString.GetUIString(string.Format("ui_hero_role_{0}", role));
	}

	public static string GetRoleString(eUnitName unitName)
	{
		// Reads the role from the hero's Stats row and then reuses the role-key lookup.
		return GetRoleString(GameData.GetTable<DataTable.Stats>().GetData(unitName).Role_Idx);
	}

	/// 속성 이름의 UI 문자열 키
	public static string GetElementText(eUnitElement element)
	{
		return string.Format("ui_hero_element_{0}", element);
	}

	public static string GetElementString(eUnitElement element)
	{
		return DataString.GetUIString(GetElementText(element));
	}

	public static string GetTierString(eUnitTier tier)
	{
		return DataString.GetUIString(string.Format("ui_hero_tier_{0}", tier));
	}

	public static string GetPropertyName(eProperty property)
	{
		return DataString.GetUIString(string.Format("ui_property_{0}", property));
	}
	#endregion

	#region Hero sprites
	public static void SetHeroIconSprFromAssetBundle(UISprite sprite, string spriteName)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, sprite, spriteName, false);
	}

	public static void SetBattleHeroIcon(UISprite sprite, string spriteName)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, sprite, spriteName, false);
	}

	public static void SetHeroFaceBigIcon(int heroSeq, UISprite sprite, UISprite subSprite = null)
	{
		// The hero sequence number is cast directly to eUnitName, so it must equal the enum's
		// numeric value.
		string spriteName = GetHeroIconName((eUnitName)heroSeq);
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon_big, sprite, spriteName, false);
		// The optional second sprite gets the same big face sprite as the first.
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon_big, subSprite, spriteName, false);
	}

	public static void SetHeroIllustSprite(UISprite sprite, eUnitName unitName)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon_big, sprite, GetHeroIconName(unitName), false);
	}

	public static void SetEnemyIllustSprite(UISprite sprite, eUnitName unitName)
	{
		// Monster sprite names come from the Stats table, not from the hero icon pattern.
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, sprite, GameData.GetTable<DataTable.Stats>().GetMonsterIconResName(unitName), false);
	}

	public static void SetHeroSkillIconFromAssetBundle(UISprite sprite, string spriteName)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasSkillIcon, sprite, spriteName, false);
	}

	/// 영웅 얼굴 애니 프리팹(hero_face_ani_{이름})을 parent 아래에 만든다
	public static UIHero_Face_Ani SetHeroFaceAni(eUnitName unitName, GameObject parent)
	{
		// The prefab name uses the lower-cased enum name, while the icon sprites use the
		// title-cased one.
		GameObject go = CreateGameObjectWithParent(parent, string.Format(ConstValues.ResName._resHeroFaceAniStr, unitName.ToString().ToLower()));
		UIHero_Face_Ani face = go.GetComponent<UIHero_Face_Ani>();
		// Adds the component when the prefab lacks it, so Setup below always has a face component
		// to run on.
		if (null == face)
			face = go.AddComponent<UIHero_Face_Ani>();
		face.Setup(unitName);
		return face;
	}

	/// 영웅 스파인을 dummy 아래에 만든다
	public static GameObject SetSpine(GameObject dummy, eUnitName unitName)
	{
		GameObject go = NGUICreateEmptyGameObject(unitName.ToString(), dummy);
		UIHeroSpine spine = go.AddComponent<UIHeroSpine>();
		// The spine is shown from a basic hero info at the lowest promotion, not from the player's
		// own hero data.
		spine.SetHeroSpine(go, QueryForm.HeroInfoData.CreateBasicHeroInfo(unitName, ePromotion.Lower), 0);
		return go;
	}

	public static void InitSkeletonAnimation(SkeletonAnimation skeletonAnimation)
	{
		// Awake runs only when there is no state yet and a data asset is assigned, so an animation
		// that is already built, or has nothing to build from, is left alone.
		if (null == skeletonAnimation || null != skeletonAnimation.state || null == skeletonAnimation.skeletonDataAsset) return;

		skeletonAnimation.Awake();
	}

	public static void SetLoadingBackground(int loadingIdx, UISprite sprite)
	{
		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasLoadingBG, sprite, string.Format("loading_bg_{0}", loadingIdx), false);
	}

	public static void SetLoadingBackgroundRand(int maxBackGround, UISprite sprite)
	{
		SetLoadingBackground(_Random.Next(1, maxBackGround), sprite);
	}
	#endregion

	#region Hero data
	/// 영웅 조각(아이템) 보유 수
	public static int GetSoulHaveCount(int soulItemIdx)
	{
		SubItemInfo item = QueryData._HeroInfo.GetItemData(soulItemIdx);
		// Returns zero when the soul item is not in the owned item data.
		return null != item ? item.item_count : 0;
	}

	public static bool IsStarUpgradeAble(int haveSoulCount, int starIdx)
	{
		Model.Hero_StarGrade_Base next = GameData.GetStarInfoTable().GetNext(starIdx);
		// Compares against the next star row's cost. The last grade has no next row and always
		// gives false. For example, 30 souls against a cost of 50 gives false.
		return null != next && haveSoulCount >= next.SoulStone_Cost;
	}

	public static bool IsExistHero(int heroSeq)
	{
		return null != QueryData._HeroInfo.FindHeroInfoUnitName(heroSeq);
	}

	/// 완성 영웅/영웅 조각 아이템의 영웅
	public static eUnitName GetCompleteHeroName(int itemIdx)
	{
		DataTable.Stats table = GameData.GetTable<DataTable.Stats>();
		// Scans every unit enum value in declaration order and returns the first one whose Stats
		// row names itemIdx as its soul item. It returns none when no row matches.
		foreach (eUnitName unitName in System.Enum.GetValues(typeof(eUnitName)))
		{
			DataForm.BaseStats stats = table.GetData(unitName);
			if (null != stats && stats.Hero_Soul_Water == itemIdx)
				return unitName;
		}
		return eUnitName.none;
	}

	public static bool IsInSlotUnit(eUnitName unitName, List<eUnitName> slots)
	{
		// A null slot list counts as not containing the unit.
		return null != slots && slots.Contains(unitName);
	}

	/// 누적 경험치 (level 에 닿는 데 필요한 경험치)
	public static int GetLvNeedExp(int level)
	{
		return GameData.GetTable<DataTable.ExpUnit>().GetDataToLevel(level);
	}

	/// 다음 레벨까지 남은 경험치
	public static int CalcNextLvExp(int curLv, int curExp)
	{
		// For example, level 5 with 1000 exp, where 1200 exp is needed to reach level 6, gives
		// 200. Exp already past that mark gives 0 instead of a negative number.
		return Mathf.Max(0, GetLvNeedExp(curLv + 1) - curExp);
	}

	/// 최대 승급이 아니고, 모든 장비가 승급 제한 레벨에 닿았으면 승급할 수 있다
	public static bool IsPromotionUp(QueryForm.HeroInfoData heroInfoData)
	{
		ePromotion grade = (ePromotion)heroInfoData._heroInfo.hero_grade;
		// Both a grade at the enum limit and a grade with no Promotion table row block promotion.
		if (grade + 1 >= ePromotion.max || null == GameData.GetTable<DataTable.Promotion>().GetData(grade + 1))
			return false;

		// An empty equipment list passes, because TrueForAll is true for no elements.
		return heroInfoData._heroEquipList.TrueForAll(o => DataForm.ItemHeader.IsItemPromotionUpAbleFromHero(o.reinforce_level, grade));
	}

	public static int CalcWarPoint(QueryForm.HeroInfoData heroInfoData)
	{
		// A fresh status and stat are built for each call. Init must run before SetupStatHero,
		// which reads from the status.
		DataTypes.UnitStatus status = new DataTypes.UnitStatus();
		UnitStat stat = new UnitStat();
		status.Init(heroInfoData);
		stat.SetupStatHero(status, null, heroInfoData);
		return stat.CalcWarPoint();
	}

	public static string CalcWarPointCommaString(QueryForm.HeroInfoData heroInfoData)
	{
		return SetCommaString(CalcWarPoint(heroInfoData));
	}

	public static string CalcWarPointCommaString(eUnitName unitName, QueryForm.HeroInfoData heroInfoData)
	{
		return CalcWarPointCommaString(heroInfoData);
	}

	public static int GetHerosWarPoint(List<eUnitName> heroes)
	{
		int warPoint = 0;
		// Sums each hero's cached war point from QueryData, not a value recomputed by
		// CalcWarPoint.
		heroes.ForEach(o => warPoint += QueryData._HeroInfo.GetHeroWarPoint(o));
		return warPoint;
	}

	/// 권장 전투력과 비교해 색을 정한다 (낮으면 Low, 같거나 높으면 Good)
	public static void SetRecommendWarPoint(int recommend, int warPoint, List<WarGapColor> colors, UILabel label)
	{
		if (null == label) return;

		// There are three cases: below the recommendation gives Low, above gives High, and equal
		// gives Good. For example, recommend 10000 with warPoint 12000 gives High.
		eWarGapType type = warPoint < recommend ? eWarGapType.Low : (warPoint > recommend ? eWarGapType.High : eWarGapType.Good);
		// The label shows the recommended value. The player's war point only picks the color.
		label.text = SetCommaString(recommend);
		WarGapColor gap = colors.Find(o => o._type == type);
		label.color = gap._color;
	}

	/// 아이템 level 강화의 능력치 (1 레벨은 강화 없음)
	public static float[] CalcItemStatsToLevel(int itemIdx, int level)
	{
		// A missing gear row gives base 0, so only the level-up gain is counted.
		DataForm.ItemGear gear = GameData.GetTable<DataTable.ItemAccGearBase>().GetData(itemIdx);
		DataForm.UnitStat levelUp = GameData.GetTable<DataTable.ItemAccGearLevelUpStats>().GetUnitStat(itemIdx);
		float[] stats = new float[levelUp._Data.Length];
		// Level 1 or lower adds no level-up gain. For example, base 100, gain 5 and level 4 give
		// 100 + 5 × 3 = 115.
		int upCount = Mathf.Max(0, level - 1);
		// The result length follows the level-up array, so the gear base array must be at least as
		// long.
		for (int i = 0; i < stats.Length; ++i)
			stats[i] = (null != gear ? gear.baseStatus._Data[i] : 0f) + levelUp._Data[i] * upCount;
		return stats;
	}
	#endregion

	#region Stat property rows
	public static void CreatUIProperty(float[] stats, UIStatProperty property)
	{
		if (null == property) return;

		// Picks the single value whose index is the widget's own stat property.
		property.Setup(stats[(int)property.statProperty], property.statProperty);
	}

	/// 값이 있는 능력치만 순서대로 보여준다
	public static void CreatUIProperty(float[] stats, List<UIStatProperty> properties)
	{
		CreatUIProperty(stats, stats, properties, false);
	}

	public static void CreatUIProperty(float[] now, float[] after, List<UIStatProperty> properties, bool showAdd)
	{
		int index = 0;
		// Stops when the stats or the widgets run out. Extra non-zero stats beyond the widget
		// count are not shown.
		for (int i = 0; i < after.Length && index < properties.Count; ++i)
		{
			// A stat is skipped only when it is zero both before and after. For example, after =
			// [0, 50, 0, 20] fills widget 0 with property 1 and widget 1 with property 3.
			if (0f == after[i] && 0f == now[i]) continue;

			if (showAdd)
				properties[index].Setup(after[i], now[i], (eProperty)i);
			else
				properties[index].Setup(after[i], (eProperty)i);
			++index;
		}

		// Widgets that got no stat are hidden so values from an earlier display do not stay
		// visible.
		for (; index < properties.Count; ++index)
			properties[index].SetHide();
	}

	/// 정해진 능력치(statProperty) 의 전/후
	public static void CreatUIPropertyFixed(float[] now, float[] after, List<UIStatProperty> properties, bool showAdd)
	{
		// Unlike the list version, every widget is shown, zero values included, at its own fixed
		// property index.
		properties.ForEach(o =>
		{
			int i = (int)o.statProperty;
			if (showAdd)
				o.Setup(after[i], now[i], o.statProperty);
			else
				o.Setup(after[i], o.statProperty);
		});
	}

	public static void CreatUIPropertyPromtotion(float[] before, float[] after, List<UIStatProperty> properties)
	{
		// Promotion always shows the before and after values together.
		CreatUIPropertyFixed(before, after, properties, true);
	}

	public static void CreatHaveUIProperty(float[] have, float[] after, List<UIStatProperty> properties, bool showAdd)
	{
		CreatUIPropertyFixed(have, after, properties, showAdd);
	}
	#endregion

	#region Skill
	/// 기본 공격 외 UI 슬롯에 보이는 스킬인지
	public static bool IsDispalySkill(eAtkType atkType, eSkillSlot slot)
	{
		return atkType != eAtkType.normal && slot != eSkillSlot.non;
	}

	/// applyPassive 면 영웅의 상시 패시브를 전투에서처럼 스킬 하나에 적용한다
	public static SkillSystem.ActiveSkill CreateActiveSkill(QueryForm.HeroInfoData heroInfoData, DataForm.ActiveSkill skillData, int skillLevel, bool isMoba, bool applyPassive)
	{
		// Built with no owner unit, only to read its level-scaled effect values.
		SkillSystem.ActiveSkill skill = new SkillSystem.ActiveSkill(null, skillData, true, skillLevel, isMoba);
		if (applyPassive && null != heroInfoData)
			foreach (SkillSystem.PassiveSkill passive in new SkillSystem.SkillManager(null, heroInfoData, 0, isMoba)._PassiveSkills)
				passive.ApplyEffectiveAlways(ref skill);
		return skill;
	}

	/// 스킬 설명의 <>value{n}<> 자리에 효과 값을 넣을 태그
	public static string[] CreateActiveSkillDescTag(eUnitName unitName, QueryForm.HeroInfoData heroInfoData, SkillSystem.ActiveSkill skill, bool isMoba)
	{
		List<string> tags = new List<string>();
		for (int i = 0; i < skill._EffectiveList.Count; ++i)
		{
			// Tags are 1-based and alternate tag and value, such as [<>value1<>, v1, <>value2<>,
			// v2]. The closing <> stops <>value1<> from also matching <>value10<>.
			tags.Add(string.Format("<>value{0}<>", i + 1));
			// The absolute value is shown, so a negative effect prints without its minus sign.
			tags.Add(string.Format(GetFloatStringFormat(), Mathf.Abs(skill._EffectiveList[i]._TotalValue)));
		}
		return tags.ToArray();
	}

	/// 패시브 설명의 <>P_V{n}<> 자리에 효과 값을 넣을 태그 (리더 스킬 문자열과 같은 표기)
	public static string[] CreatePassiveSkillDescTag(DataForm.PassiveSkill skill, int level)
	{
		List<string> tags = new List<string>();
		for (int i = 0; i < skill._EffectiveList.Count; ++i)
		{
			DataForm.PassiveSkillEffective effective = skill._EffectiveList[i];
			tags.Add(string.Format("<>P_V{0}<>", i + 1));
			// Each value is the base value scaled to level through CalcValuePerLevel.
			tags.Add(string.Format(GetFloatStringFormat(), StaticFunction.StatMath.CalcValuePerLevel(effective.P_Skill_Val, effective.P_Skill_LevelUp_Base, level)));
		}
		return tags.ToArray();
	}

	/// tags 는 (태그, 값) 쌍
	public static string SkillDescWithTag(string desc, string[] tags)
	{
		// A null description or tag array returns the description unchanged.
		if (null == desc || null == tags) return desc;

		// Reads pairs of even tag and odd value. A trailing unpaired entry is ignored, and every
		// occurrence of a tag is replaced.
		for (int i = 0; i + 1 < tags.Length; i += 2)
			desc = desc.Replace(tags[i], tags[i + 1]);
		return desc;
	}

	public static string GetSkillDesc(QueryForm.HeroInfoData heroInfoData, DataForm.ActiveSkill skillData, int skillLevel = 1, bool isMoba = false, bool applyPassive = false)
	{
		SkillSystem.ActiveSkill skill = CreateActiveSkill(heroInfoData, skillData, skillLevel, isMoba, applyPassive);
		// Reads the unit from the skill data rather than from heroInfoData.
		return SkillDescWithTag(skillData._SkillDec, CreateActiveSkillDescTag(skillData._UnitNameIdx, heroInfoData, skill, isMoba));
	}

	/// 도감 버프 설명: 패시브 설명의 값 자리에 value 를 넣는다
	public static string GetHeroBookBuffString(int skillIdx, float value)
	{
		DataForm.PassiveSkill skill = GameData.GetTable<DataTable.PassiveSkill>().GetData(skillIdx);
		// Level 1 is used only to get the tag names. Every value slot is then overwritten with the
		// same given value.
		string[] tags = CreatePassiveSkillDescTag(skill, 1);
		for (int i = 1; i < tags.Length; i += 2)
			tags[i] = string.Format(GetFloatStringFormat(), value);
		return SkillDescWithTag(skill.P_Skill_Exlplain, tags);
	}

	/// 도감 버프 적용 값: 패시브의 레벨당 값
	public static float GetPassiveSkillAbility(int skillIdx, int skillVal)
	{
		DataForm.PassiveSkill skill = GameData.GetTable<DataTable.PassiveSkill>().GetData(skillIdx);
		// Only the first effect of the passive is used.
		DataForm.PassiveSkillEffective effective = skill._EffectiveList[0];
		return StaticFunction.StatMath.CalcValuePerLevel(effective.P_Skill_Val, effective.P_Skill_LevelUp_Base, skillVal);
	}

	private static int GetLeaderStar(eUnitName unitName, bool useFirstStar)
	{
		// With useFirstStar set, the table's first star that has a leader skill is used. Otherwise
		// the owned hero's star count is used, and an unowned hero gives 0.
		if (useFirstStar)
			return GameData.GetTable<DataTable.Leader_Skill_Table>().GetFirstPSkillByStar(unitName);

		QueryForm.HeroInfoData hero = QueryData._HeroInfo.GetHeroInfoData(unitName);
		return null != hero ? GetStarGrade(hero._heroInfo.hero_star) : 0;
	}

	public static bool HasLeaderSkill(eUnitName unitName)
	{
		return GameData.GetTable<DataTable.Leader_Skill_Table>().GetFirstPSkillByStar(unitName) > 0;
	}

	/// 리더 스킬이 있으면 아이콘을 바꾸고 true
	public static bool SetLeaderSkillIcon(eUnitName unitName, UISprite sprite, bool useFirstStar)
	{
		DataForm.PassiveSkill skill = GameData.GetTable<DataTable.Leader_Skill_Table>().GetPSkill(unitName, GetLeaderStar(unitName, useFirstStar));
		// The sprite is left unchanged when there is no leader skill for that star.
		if (null == skill) return false;

		NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasSkillIcon, sprite, skill.Icon_Resource);
		return true;
	}

	public static string GetLeaderSkillName(eUnitName unitName, bool useFirstStar)
	{
		return GameData.GetTable<DataTable.Leader_Skill_Table>().GetPSkillTitle(unitName, GetLeaderStar(unitName, useFirstStar));
	}

	public static string GetLeaderSkillDesc(eUnitName unitName, bool useFirstStar)
	{
		return GameData.GetTable<DataTable.Leader_Skill_Table>().GetPSkillDesc(unitName, GetLeaderStar(unitName, useFirstStar));
	}

	/// 전투 시작 시 리더 스킬 발동 연출
	public static void CreateLeaderSkill(eUnitName leaderName, string text)
	{
		// The effect goes under the main UI parent. If the prefab lacks the component, the object
		// stays without any setup.
		GameObject go = CreateGameObjectWithParent(UIManager._Instance._UIParent, "UI/Effect/UI_Effect_LeaderSkill");
		UI_Effect_LeaderSkill effect = go.GetComponent<UI_Effect_LeaderSkill>();
		if (null != effect)
			effect.SetUp(leaderName, text);
	}
	#endregion
}
