/*
 * Promotion variant of the hero upgrader: the after state keeps the star and raises the grade by
 * one, and costs and materials come from the Promotion table row for the next grade. Confirming
 * checks the status through UIContentChecker, and only enable sends the upgrade request. The
 * response shows the spine effect, refreshes the top menu, calls onFinsh, records quest progress,
 * sends a chat notice and refreshes the lobby if this hero is the delegate. Material icons open a
 * get-place popup whose stage clicks hide this screen through HideCallBack.
 */
using System;
using System.Collections.Generic;
using DataForm;
using DataTable;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class UIHeroUpgraderPromotion : UIHeroUpgraderBase
{
    /// <summary>
    /// Called by the get-place popup; with false it hides _targetObj and shows the top menu, and
    /// with true it does the reverse.
    /// </summary>
    private void HideCallBack(bool isActive)
    {
        BLUtils.SetGameObjectActive(_targetObj, isActive);
        BLUtils.SetGameObjectActive(UIManager._Instance._TopMenu.gameObject, !isActive);
    }

    public override void SetPromotionUpItem(QueryForm.HeroInfoData heroInfoData, List<UIItemObject> itemList)
    {
        // Reads the row for the next grade, e.g. grade 2 reads the entry for 3; itemList needs at
        // least three slots.
        GradePromotion PromotionTable = GameData.GetTable<DataTable.Promotion>().GetData((ePromotion)(heroInfoData._heroInfo.hero_grade + 1));
	
        SetPromotionItem(itemList[0], PromotionTable.Material_Idx_1, PromotionTable.Material_Cnt_1);
        SetPromotionItem(itemList[1], PromotionTable.Material_Idx_2, PromotionTable.Material_Cnt_2);
        SetPromotionItem(itemList[2], PromotionTable.Material_Idx_3, PromotionTable.Material_Cnt_3);
    }

    private void OnClcikItem(UIItemObject obj)
    {
		GameObject Obj = BLUtils.CreateGameObjectWithParent(
			UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1),
			ConstValues.ResName._resGetItemPlace
		);
		UIGetPlaceControllor PlaceControl = Obj.GetComponent<UIGetPlaceControllor>();
		
		// The order is Setup, then RegisterActiveCallback, then Create; the callback is only used
		// after a stage click, so registering after Setup is enough.
		PlaceControl.Setup(obj._ItemHeader._item_Idx);
		PlaceControl.RegisterActiveCallback(HideCallBack);

		PlaceControl.Create();
    }
    
    private void SetPromotionItem(UIItemObject itemObj, int itemIdx, int itemCount)
    {
    	SubItemInfo item_Data = QueryData._HeroInfo.GetItemData(itemIdx);
        // Missing inventory entries count as 0 owned.
        int userItemCount = item_Data != null ? item_Data.item_count : 0;
        
        itemObj.SetupGearMaterial(itemIdx, userItemCount, itemCount, OnClcikItem, true);
    }

    public override UnitStat GetAfterHeroData(QueryForm.HeroInfoData heroInfoData, UnitIconModelBase afterIcon)
    {
        SubMemberHeroInfo HeroInfo = heroInfoData._heroInfo;
        UnitStat after = SetHero(heroInfoData, HeroInfo.hero_star, (ePromotion)(HeroInfo.hero_grade + 1), afterIcon);

        return after;
    }
    
    public override void SetCost(QueryForm.HeroInfoData heroInfoData, UILabel label)
    {
        GradePromotion PromotionTable = GameData.GetTable<DataTable.Promotion>().GetData((ePromotion)(heroInfoData._heroInfo.hero_grade + 1));
		BLUtils.SetLabelText(label, BLUtils.SetCommaString(PromotionTable.Hero_Grade_Promotion_Gold));
		BLUtils.SetCostColor(label, QueryData._HeroInfo._MemberInfo.gold, PromotionTable.Hero_Grade_Promotion_Gold);
    }
    
    public override void OnConfirmUpgade(QueryForm.HeroInfoData heroInfoData, GameObject upGradeAnchor, UIHeroSpine heroSpine, GameObject SpineParent, Action onFinsh, int addSpineOrder)
    {
		// Order of outcomes: enable upgrades, lessGold and lessMaterial show their notices, and
		// any other status opens the grade notice for the current grade.
		eCheckStatus heroPromotionUpAble = CheckHeroPromotionUpAble(heroInfoData);
		if (heroPromotionUpAble == eCheckStatus.enable)
        {
            SingletonMono<BLAudioPlayer>.Instance.StopBgm();
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.StarGradeDirector, 1f);
            
			Network.ServerControl._RealServer.HeroBaseUpgrade(
				heroInfoData._heroInfo.hero_no,
				(string result) =>
				{
                    // Everything below runs only after the server answers.
                    upGradeAnchor.SetActive(true);
                    SetHeroSpine(heroInfoData, heroSpine, SpineParent, addSpineOrder);
                    heroSpine.PlayAndAddAnimation(eUnitAnimation.attack01, eUnitAnimation.standing);
                    UIManager._Instance.UpdateTopMenu();

                    if (onFinsh != null)
                        onFinsh();

		            QuestProcessMgr.Check_HeroUpgrade_Complete(1, (int)eQuestDetailType.Hero_Upgrade_All);
		            // Reads hero_grade from heroInfoData when the response arrives.
		            UIManager._Instance.SendHeroNotice(eChatStartType.Ev_Hero_Grade, heroInfoData._heroInfo.hero_grade, heroInfoData._heroInfo.hero_seq,QueryData._HeroInfo._MemberInfo.vip_level);
                    // Only the lobby's delegate hero needs its lobby model refreshed.
                    if(QueryData._HeroInfo._MemberInfo.delegate_hero_idx == heroInfoData._heroInfo.hero_seq)
                    {
                        UIManager._Instance.ChangeLobbyUnit();
                    }
				}
			);
        }
        else if (heroPromotionUpAble == eCheckStatus.lessGold)
        {
			CreatePopNotice.LessGold();
        }
        else if (heroPromotionUpAble == eCheckStatus.lessMaterial)
        {
			CreatePopNotice.LessPromotionItem();
        }
        else
        {
			GameObject PopObj = BLUtils.CreateGameObjectWithParent(
				UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1),
				ConstValues.ResName._resPopGradeNotice
			);
			UIPopGradeNotice Pop = PopObj.GetComponent<UIPopGradeNotice>();
			Pop.Setup((ePromotion)heroInfoData._heroInfo.hero_grade);
        }
    }

    private eCheckStatus CheckHeroPromotionUpAble(QueryForm.HeroInfoData heroInfoData)
	{
		return UIContentChecker.CheckHeroPromotionUp(heroInfoData);
    }

    public override void SetButton(QueryForm.HeroInfoData heroInfoData, UIButtonToogle btnToogle)
    {
        if (btnToogle != null)
        {
            eCheckStatus ableUpdate = CheckHeroPromotionUpAble(heroInfoData);
            // The button is enabled only for the enable status; a null toggle is skipped.
            btnToogle.Setup(ableUpdate == eCheckStatus.enable);
        }
    }

    public override void SetUIActive(List<GameObject> evloutions, List<GameObject> promotionUp)
    {
        // Only evolution objects are hidden; promotionUp is left as is.
        evloutions.ForEach((obj) => {
            obj.SetActive(false);
        });
    }
}
