/*
 * Draws one slot in the step row by comparing the slot's grade (positionStar) with the hero's
 * current grade (heroStar). Setup writes the soul cost and marks the slot opened when it is at or
 * below the hero's grade. It shows the first-selection notice and hands layout to the hero-face or
 * star-icon path, depending on _heroModel. Only slots at or past the current step get a click
 * listener. A click reports positionStar to the callback and then highlights this slot.
 */
using DataTable;
using System;
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using Model;
using Network;
using SimpleJSON;

/// <summary>
/// Hero star model
/// </summary>
public class UIHeroStarModel : MonoBehaviour
{

    public GameObject _isNextTarget;                                 // 다음 그레이드 표시 되는 곳. Off 기본
    public UILabel _step;                 // 어떤 단계   5-5
    public UILabel _stoneCost;               // 소울 비용
    public GameObject _stoneInfo;                                   // 소울 비용 정보
    public GameObject _openNotice;                                  // 오픈 알림
    public GameObject _opened;                               // 정보 오픈
    public UISprite _icon;                                          // 진화 별 아이콘.
    public UIHeroFaceAnimation _heroFaceIcon;             // 영웅 얼굴 아이콘.
    public List<GameObject> _starList;                              // 별에 따른 표시 목록 창.
    /// <summary>
    /// Set on the prefab, it chooses the hero-face layout over the star-icon layout.
    /// </summary>
    public bool _heroModel;                                         // 영웅 모델 있는 슬롯

    private Action<Model.Hero_StarGrade_Base> _onClick;                  // 클릭 이벤트 발생시.
    /// <summary>
    /// The grade this slot stands for, which is what a click reports.
    /// </summary>
    private Model.Hero_StarGrade_Base _positionStar;                     // 이 슬롯의 한계 단계.

    public void Setup(int heroIdx, Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar, Action<Model.Hero_StarGrade_Base> onClick)
    {
        QueryForm.HeroInfoData targetHero = QueryData._HeroInfo.FindHeroInfoUnitName(heroIdx);
        _positionStar = positionStar;
        _onClick = onClick;

        // The cost label is reset to white, and only slots ahead of the hero get recoloured
        // further down.
        _stoneCost.color = Color.white;

        BLUtils.SetLabelText(_stoneCost, BLUtils.SetCommaString(positionStar.SoulStone_Cost));

        // A slot counts as opened when it is on a lower star, or on the same star at a step not
        // greater than the hero's. For a hero at 3-2, slots 3-1 and 3-2 are opened and 3-3 is not.
        BLUtils.SetGameObjectActive(_opened, positionStar.Star < heroStar.Star || (positionStar.Star == heroStar.Star && positionStar.Step <= heroStar.Step));

        // The notice and the first highlight go to the slot for the hero's next step. If the hero
        // is on its star's last step, they go to the higher-star slot instead.
        bool _isFirstSelected = IsFirstSelectedTarget(heroStar, positionStar);
        BLUtils.SetGameObjectActive(_openNotice, _isFirstSelected);

        if (_heroModel)
        {
            SetupHeroModel(heroIdx, heroStar, positionStar);
        }
        else
        {
            SetupStarModel(heroStar, positionStar);
        }

        // The step is compared regardless of star, so for a hero at 3-2, slots 3-2 and 3-3 and any
        // higher-star slot are clickable, but 3-1 is not.
        if (positionStar.Step >= heroStar.Step || positionStar.Star > heroStar.Star)
        {
            UIEventListener.Get(gameObject).onClick += this.onClick;
        }

        // The cost is coloured against the hero's owned soul count only for slots strictly ahead
        // of the current grade.
        if (positionStar.Step > heroStar.Step || positionStar.Star > heroStar.Star)
        {
            BLUtils.SetCostColor(_stoneCost, BLUtils.GetSoulHaveCount(targetHero._heroInfo.hero_soul_water), positionStar.SoulStone_Cost);
        }

        SetSelected(_isFirstSelected);
    }

    /// <summary>
    /// 현재 선택되는 정보 
    /// </summary>
    /// <param name="heroStar"></param>
    /// <param name="positionStar"></param>
    /// <returns></returns>
    bool IsFirstSelectedTarget(Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar)
    {
        // 마지막 걸레이드
        Model.Hero_StarGrade_Base data = GameData.GetStarInfoTable().FindLast(heroStar.Tier_Idx, heroStar.Star);

        //  (다음 별 단계 == 지금 단계 or1급이 상승했을때 나오는 1단계)
        return (positionStar.Step == (heroStar.Step + 1))
            || ((positionStar.Star > heroStar.Star) && ( heroStar.Step == data.Step)); // 3단계는 1급으로 바로 이어지기 위해 강제로 정보가 표시되도록 수정
    }

    /// <summary>
    /// 현재 선택된 정보가 표시되는 곳을 설정한다.
    /// </summary>
    /// <param name="isSelected"></param>
    public void SetSelected(bool isSelected)
    {
        BLUtils.SetGameObjectActive(_isNextTarget, isSelected);
    }

    void SetupHeroModel(int heroIdx, Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar)
    {
        BLUtils.SetLabelText(_step, string.Format("{0}", positionStar.Star));
        // Lights heroStar.Star + 1 star markers, whichever grade the slot holds.
        BLUtils.SetStarGradeCount(_starList, heroStar.Star + 1);
        _heroFaceIcon.SetHero(GameData.GetTable<Stats>().GetData(heroIdx).Unit_Idx, true);

        // The face is greyed unless this slot is the hero's own grade, which happens at the final
        // grade. In that case the cost block is hidden instead.
        if (heroStar.Idx != positionStar.Idx)
        {
            _heroFaceIcon.SetDisable();
        }
        else
        {
            // 마지막 모델.
            BLUtils.SetGameObjectActive(_stoneInfo, false);
        }
    }

    void SetupStarModel(Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar)
    {
        SetStarIcon(heroStar, positionStar);

        // Step 0 is labelled with the star alone and shows no cost, while other steps read
        // star-step, such as 3-2.
        if (positionStar.Step == 0)
        {
            BLUtils.SetLabelText(_step, string.Format("{0}", positionStar.Star));
            BLUtils.SetGameObjectActive(_stoneInfo, false);
        }
        else
        {
            BLUtils.SetLabelText(_step, string.Format("{0}-{1}", positionStar.Star, positionStar.Step));
        }
    }

    void SetStarIcon(Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar)
    {
        // Grey-scale is only ever applied here and never undone, so the slot is assumed to be
        // freshly created.
        if (!IsOpened(heroStar, positionStar))
        {
             _icon.SetupShaderGrayScale();
        }
    }

    bool IsOpened(Model.Hero_StarGrade_Base heroStar, Model.Hero_StarGrade_Base positionStar)
    {
        // Compares steps only and ignores the star.
        return heroStar.Step >= positionStar.Step;
    }

    public void  onClick(GameObject go)
    {
        // A null callback, as in the final-grade hero slot, makes the click do nothing.
        if (_onClick != null)
        {
            _onClick(_positionStar);
            SetSelected(true);
        }
    }
}
