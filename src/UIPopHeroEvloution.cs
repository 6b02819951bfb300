/*
 * Runs a hero upgrade popup for either star grade up or promotion, handing nearly all the work to
 * an upgrader object chosen by the pop type. Setup must run first. It stores the hero and the
 * type, creates the upgrader, and has it fill stats, cost, spine, buttons and needed items.
 * RefreshUI and OnClickOk then reuse that same upgrader, which receives AnimationRun as a callback
 * and gets animation events through AnimationCallBack.
 */
using DataTable;
using System.Collections.Generic;
using DataForm;
using UnityEngine;
using UIDataModel;
using UnityEngine.Events;

public class UIPopHeroEvloution : UIBaseModel
{
    public enum ePopType
    {
        starGradeUp = 0,
        promotionUp,
    }

    public UIHeroSpine _uiHeroSpine;

    public GameObject _anchorHeroSpine;

    public UIHeroSpine _uiPromotionHeroSpine;
    public GameObject _promotionAnchorHeroSpine;

    public List<UIStatProperty> _statProperty;
    public UnitIconModelBase objBefore;
    public UnitIconModelBase objAfter;
    public UnitIconModelBase objResult;

    public List<UIStatProperty> _statResultProperty;

    public UILabel _upgradeCost;
    public GameObject _upgradeRun;

    public UIButtonToogle _btnToogle;

    public List<UIItemObject> _promotionUpNeedItemList;

    public List<GameObject> _evloutionObjects;

    public List<GameObject> _promotionObjects;

    QueryForm.HeroInfoData _HeroInfoData { get; set; }

    private UIHeroUpgraderBase _upgrader;

    private ePopType _type;
    
    public void Setup(QueryForm.HeroInfoData HeroInfoData, ePopType popType)
    {
        Singleton<AtlasManager>._Instance.SetAtlasLangReference();
        _type = popType;
        _HeroInfoData = HeroInfoData;

        CreateUpgrader(popType);

        SetUpgradeData();
    }

    public override void RefreshUI()
    {
        _upgrader.SetPromotionUpItem(_HeroInfoData, _promotionUpNeedItemList);
        _upgrader.SetCost(_HeroInfoData, _upgradeCost);
        _upgrader.SetButton(_HeroInfoData, _btnToogle);
    }

    public override void Create()
    {
        base.Create();
        
        // _type stays at starGradeUp until Setup sets it. For promotion, the run object is hidden
        // and the main animation starts.
        if (_type == ePopType.promotionUp)
        {
            BLUtils.SetGameObjectActive(_upgradeRun, false);
            AnimationReady();
        }
    }

    private void AnimationReady()
    {
        AnimatorWrapper.Play(_animator, "main");
    }

    private void AnimationRun()
    {
        // Star grade up plays run2; promotion plays run.
        string animation = _type == ePopType.starGradeUp ? "run2" : "run";
        AnimatorWrapper.Play(_animator, animation);
    }

    public void AnimationCallBack()
    {
        _upgrader.AnimationCallBack();
    }
    private void CreateUpgrader(ePopType popType)
    {
        // Each pop type gets its own upgrader, and all later calls go through the shared base
        // type.
        if (popType == ePopType.starGradeUp)
        {
            _upgrader = new UIHeroUpgraderStar();
        }
        else if (popType == ePopType.promotionUp)
        {
            _upgrader = new UIHeroUpgraderPromotion();
        }
    }

    private void SetUpgradeData()
    {
        _upgrader.SetGameObject(gameObject);

        _upgrader.SetPropertys(_HeroInfoData, _statProperty, objBefore, objAfter);

        _upgrader.SetCost(_HeroInfoData, _upgradeCost);

        _upgrader.SetHeroSpine(_HeroInfoData, _uiHeroSpine, _anchorHeroSpine, AddHeroSpineSortOrder(), 0);

        _upgrader.SetUIActive(_evloutionObjects, _promotionObjects);

        _upgrader.SetButton(_HeroInfoData, _btnToogle);
        
        _upgrader.SetPromotionUpItem(_HeroInfoData, _promotionUpNeedItemList);

        _upgrader.SetResultPropertys(_HeroInfoData, _statResultProperty, objResult);

        // Promotion also places a second hero spine under its own anchor.
        if (_type == ePopType.promotionUp)
        {
            _upgrader.SetHeroSpine(_HeroInfoData, _uiPromotionHeroSpine, _promotionAnchorHeroSpine, AddHeroSpineSortOrder(), 0);
        }
    }

    /// <summary>
    /// Spines are drawn two sorting orders above the animator's panel, so panel order 10 gives 12.
    /// It returns 0 when the animator has no UIPanel.
    /// </summary>
    private int AddHeroSpineSortOrder()
    {
        UIPanel panel =_animator.GetComponent<UIPanel>();

        if(panel == null)
        {
            return 0;
        }

        return panel.sortingOrder + 2;
    }

    public void Btn_BackClick()
    {
        // Closing restores the top menu style and the main lobby music.
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.PopupMenu, false);
        BtnPopUpBack();
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
    }

    public void OnClickOk()
    {
        _upgrader.OnConfirmUpgade(_HeroInfoData, _upgradeRun, _uiHeroSpine, _anchorHeroSpine, AnimationRun, AddHeroSpineSortOrder());
    }
}
