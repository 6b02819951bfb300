/*
 * Computes a hero's stats at its current star and at a chosen target grade, and either shows them
 * side by side or returns their difference. CreateStat fills two reusable UnitStat objects that
 * differ only in the star value. Setup feeds both into the stat rows, and GetStatIncreaseValue
 * subtracts them entry by entry.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;
using DataForm;

/// <summary>
/// 영웅 성급 스텟 표시 필드
/// </summary>
public class UIHeroGradeProperty : MonoBehaviour
{
    public List<UIStatProperty> _stats;
    UnitStat _currentStat = new UnitStat();
    UnitStat _nextStat = new UnitStat();


    public void Setup(QueryForm.HeroInfoData heroInfo, Model.Hero_StarGrade_Base nextStar )
    {
        CreateStat(heroInfo, nextStar);
        SetupStatProperty();
    }

    void CreateStat(QueryForm.HeroInfoData heroInfo, Model.Hero_StarGrade_Base nextStar)
    {
        eUnitName unitName = (eUnitName)heroInfo._heroInfo.hero_seq;
        int level = heroInfo._heroInfo.hero_level;
        int star = heroInfo._heroInfo.hero_star;
        ePromotion grade = (ePromotion)heroInfo._heroInfo.hero_grade;
        _currentStat.InitStatHero(unitName, level, star, grade, heroInfo, true, false);

        // Only the star argument changes, and the target grade's Idx is passed as the star, so the
        // two stats differ by that grade alone.
        star = nextStar.Idx;
        _nextStat.InitStatHero(unitName, level, star, grade, heroInfo, true, false);
    }

    void SetupStatProperty()
    {
        float[] currentStat = _currentStat.GetTotalStatValueAll();
        float[] nextStat = _nextStat.GetTotalStatValueAll();

        BLUtils.CreatUIPropertyFixed(currentStat, nextStat, _stats, true);
    }


    public float[] GetStatIncreaseValue(QueryForm.HeroInfoData heroInfo, Model.Hero_StarGrade_Base nextStar)
    {
        // Entries beyond the length of the stat array stay 0.
        float[] addStat = new float[33];

        CreateStat(heroInfo, nextStar);

        float[] currentStat = _currentStat.GetTotalStatValueAll();
        float[] nextStat = _nextStat.GetTotalStatValueAll();

        // Each entry is the gain for one stat: a value of 100 now and 120 at the target gives 20.
        for(int i=0; i< currentStat.Length; i++)
        {
            addStat[i] = nextStat[i] - currentStat[i];
        }

        return addStat;
    }
}
