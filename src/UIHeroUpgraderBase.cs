/*
 * Base for the hero upgrade screens' strategy objects, with empty virtual hooks that each upgrade
 * kind overrides. SetPropertys builds a before stat from the hero's current star and grade, and an
 * after stat from GetAfterHeroData. It fills both icons and shows the comparison. SetHero is the
 * shared step: it sets up an icon for a given star and promotion and returns the matching
 * UnitStat. By default the after state is the next star at the same grade.
 */
using System;
using System.Collections.Generic;
using DataForm;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class UIHeroUpgraderBase
{
    /// <summary>
    /// Set through SetGameObject; subclasses toggle it while another popup is shown.
    /// </summary>
    protected GameObject _targetObj;

    public virtual void SetButton(QueryForm.HeroInfoData heroInfoData, UIButtonToogle btnToogle)
    {
        
    }

	public virtual void SetCost(QueryForm.HeroInfoData heroInfoData, UILabel label)
    {
        
    }

    public virtual void SetUIActive(List<GameObject> evloutions, List<GameObject> promotionUp)
    {

    }

	public virtual void OnConfirmUpgade(QueryForm.HeroInfoData heroInfoData, GameObject upGradeAnchor, UIHeroSpine heroSpine, GameObject SpineParent, Action onFinsh, int addSpineOrder)
	{
		
	}

	public virtual void SetPromotionUpItem(QueryForm.HeroInfoData heroInfoData, List<UIItemObject> itemList)
	{
		
	}

	public virtual void AnimationCallBack()
	{
		
	}

	public virtual void SetGameObject(GameObject obj)
	{
		_targetObj = obj;
	}
	
	public virtual void SetResultPropertys(QueryForm.HeroInfoData heroInfoData, List<UIStatProperty> statProperty, UnitIconModelBase Icon)
	{
		UnitStat after = GetAfterHeroData(heroInfoData, Icon);
		
		var afterStats = after.GetTotalStatValueAll();
		
		// The after stats are passed as both sides of the comparison.
		BLUtils.CreatUIPropertyPromtotion(afterStats, afterStats, statProperty);
	}

	public void SetPropertys(QueryForm.HeroInfoData heroInfoData, List<UIStatProperty> statProperty, UnitIconModelBase beforIcon, UnitIconModelBase afterIcon)
	{
		SubMemberHeroInfo HeroInfo = heroInfoData._heroInfo;
		UnitStat before = SetHero(heroInfoData, HeroInfo.hero_star, (ePromotion)HeroInfo.hero_grade, beforIcon);

		UnitStat after = GetAfterHeroData(heroInfoData, afterIcon);
		
		var beforStats = before.GetTotalStatValueAll();
		var afterStats = after.GetTotalStatValueAll();
		BLUtils.CreatUIPropertyPromtotion(beforStats, afterStats, statProperty);
	}
	
	public virtual UnitStat GetAfterHeroData(QueryForm.HeroInfoData heroInfoData, UnitIconModelBase afterIcon)
	{
		SubMemberHeroInfo HeroInfo = heroInfoData._heroInfo;
		Model.Hero_StarGrade_Base NexHeroStarInfoData = GameData.GetStarInfoTable().GetNext(HeroInfo.hero_star);
		// When GetNext gives null, the current star is reused, so the after stat matches the
		// before stat.
		UnitStat after = SetHero(
			heroInfoData,
			NexHeroStarInfoData != null ? NexHeroStarInfoData.Idx : HeroInfo.hero_star,
			(ePromotion)HeroInfo.hero_grade,
			afterIcon);
		return after;
	}
	
	public virtual void SetHeroSpine(QueryForm.HeroInfoData heroInfoData, UIHeroSpine heroSpine, GameObject parent, int addOrder = 0, int orderInLayer = 0)
	{
		heroSpine.SetHeroSpine(
			parent,
			heroInfoData,
			heroInfoData.GetUseWeaponSkinIndex(),
			orderInLayer,
			eUnitAnimation.standing
		);
		// Sorting orders under parent are shifted by addOrder after the spine is built.
		BLUtils.ChangeOrderRecursively(parent.transform, addOrder);
	}

	protected UnitStat SetHero(QueryForm.HeroInfoData heroInfoData, int starIndex, ePromotion promotion, UnitIconModelBase target)
	{
		var HeroInfo = heroInfoData._heroInfo;
		eUnitName unitName = (eUnitName)HeroInfo.hero_seq;
		// Changes the target icon's display as a side effect, not only returning stats.
		target.Setup(unitName,
			promotion, starIndex, HeroInfo.hero_level.ToString(), true);
		target.SetPromotionName(promotion, true);
		target.SetHeroFaceAni(unitName, true);
		return new UnitStat(
			unitName,
			HeroInfo.hero_level,
			starIndex,
			promotion,
			heroInfoData
		);
	}
}
