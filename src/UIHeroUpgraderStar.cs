/*
 * Star upgrade variant of the hero upgrader: the after state is the next star at the same grade,
 * and the cost is the gold from the current star's row. Its confirm step makes no server request
 * and no status check. It only shows the anchor, plays the sound and attack animation, refreshes
 * the top menu and calls onFinsh.
 */
using System;
using System.Collections.Generic;
using DataForm;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class UIHeroUpgraderStar : UIHeroUpgraderBase
{
    public override void SetResultPropertys(QueryForm.HeroInfoData heroInfoData, List<UIStatProperty> statProperty, UnitIconModelBase Icon)
    {
        SubMemberHeroInfo HeroInfo = heroInfoData._heroInfo;

        // The result view shows the current stats on both sides, computed from the present star
        // and grade.
        UnitStat before = SetHero(heroInfoData, HeroInfo.hero_star, (ePromotion)HeroInfo.hero_grade, Icon);
        var beforStats = before.GetTotalStatValueAll();
        BLUtils.CreatUIPropertyPromtotion(beforStats, beforStats, statProperty);
    }
    
    public override UnitStat GetAfterHeroData(QueryForm.HeroInfoData heroInfoData, UnitIconModelBase afterIcon)
    {
        SubMemberHeroInfo HeroInfo = heroInfoData._heroInfo;
        Model.Hero_StarGrade_Base NexHeroStarInfoData = GameData.GetStarInfoTable().GetNext(HeroInfo.hero_star);
        // With no next star row, the current star is reused.
        UnitStat after = SetHero(heroInfoData, NexHeroStarInfoData != null ? NexHeroStarInfoData.Idx : HeroInfo.hero_star, (ePromotion)HeroInfo.hero_grade, afterIcon);

        return after;
    } 
    
    public override void SetCost(QueryForm.HeroInfoData heroInfoData, UILabel label)
    {
	    // Cost comes from the current star's row, e.g. star 3's Gold_Cost.
	    Model.Hero_StarGrade_Base starData = GameData.GetStarInfoTable().GetData(heroInfoData._heroInfo.hero_star);

	    BLUtils.SetLabelText(label, BLUtils.SetCommaString(starData.Gold_Cost));
	    BLUtils.SetCostColor(label, QueryData._HeroInfo._MemberInfo.gold, starData.Gold_Cost);
    }

	public override void OnConfirmUpgade(QueryForm.HeroInfoData heroInfoData, GameObject upGradeAnchor, UIHeroSpine heroSpine, GameObject SpineParent, Action onFinsh, int addSpineOrder)
	{
		upGradeAnchor.SetActive(true);
		
		SingletonMono<BLAudioPlayer>.Instance.StopBgm();
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.StarGradeDirector, 1f);
		
		heroSpine.PlayAndAddAnimation(eUnitAnimation.attack01, eUnitAnimation.standing);
		UIManager._Instance.UpdateTopMenu();
		if (onFinsh != null)
			onFinsh();
	}
    
    public override void SetUIActive(List<GameObject> evloutions, List<GameObject> promotionUp)
    {
        // Only promotion objects are hidden; evolution objects stay.
        promotionUp.ForEach((obj) => {
            obj.SetActive(false);
        });
    }


}
