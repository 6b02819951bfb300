/*
 * Sorts UI unit lists in place by one chosen key, breaks ties with a fixed chain, and then lets
 * optional sub-sorters re-rank. Sub-sorters are registered through the Add methods before
 * SortData, which clears them after sorting a non-empty list.
 */
using System;
using System.Collections.Generic;
public class UIUnitSorter
{
    //정렬 시 쓰고 해제하기.
    public static List<Func<UIDataModel.UIUnitData, UIDataModel.UIUnitData, int, int>> _SubSorter = new List<Func<UIDataModel.UIUnitData, UIDataModel.UIUnitData, int, int>>();

    public static void SortData(eUnitSort seq, ref List<UIDataModel.UIUnitData> sortList)
    {
        if (sortList == null || 0 == sortList.Count)
            return;

        var starTable = GameData.GetStarInfoTable();

        // Keys meant to sort descending compare y to x. Grade (_level), Slot and UnitIndex compare
        // x to y and so sort ascending. An unmatched seq leaves compare at 0 for the tie chain.
        sortList.Sort(delegate (UIDataModel.UIUnitData xObj, UIDataModel.UIUnitData yObj) {

            int compare = 0;

            if (seq == eUnitSort.WarPoint)
            {
                compare = yObj._warPoint.CompareTo(xObj._warPoint);
            }
            else if (seq == eUnitSort.HeroDungeonOpenCount)
            {
                compare = yObj._haveStoneCount.CompareTo(xObj._haveStoneCount);
            }
            else if (seq == eUnitSort.CollectedStatus)
            {
                compare = yObj._collectedStatus.CompareTo(xObj._collectedStatus);
            }
            else if (seq == eUnitSort.Grade)
            {
                compare = xObj._level.CompareTo(yObj._level);
            }
            else if (seq == eUnitSort.unitGrade)
            {
                // Star counts come from the star table, looked up through each unit's star grade
                // index.
                compare = starTable.GetData(yObj._baseUnitData.Hero_Star_Grade_Idx).Star.CompareTo(starTable.GetData(xObj._baseUnitData.Hero_Star_Grade_Idx).Star);
            }
            else if (seq == eUnitSort.unitPromotion)  //승급
            {
                compare = yObj._promotion.CompareTo(xObj._promotion);
            }
            else if (seq == eUnitSort.Slot)
            {
                compare = GetSlotValue(xObj._teamSlotName).CompareTo(GetSlotValue(yObj._teamSlotName));
            }else if(seq == eUnitSort.UnitIndex)//이름순 -> 인덱스순
            {
                compare = ((int)xObj._name).CompareTo((int)yObj._name);
            }

            // Fills a 0 result with war point, star count and level, all descending, and then name
            // ascending. Its return value is not used here.
            SortSubOption(xObj, yObj, ref compare);

            if (_SubSorter != null)
            {
                // Sub-sorters run in the order they were added, and any one that finds a nonzero
                // difference replaces compare, so the last one added wins. Example: with the
                // dead-status and save-slot sorters added in that order, a living unit that is not
                // a save-slot hero and a dead save-slot hero are ordered by the save-slot key.
                _SubSorter.ForEach( (subSorter) => {
                    compare = subSorter(xObj, yObj, compare);
                });
            }
            return compare;
        });

        //해제
        _SubSorter.Clear();
    }

    //경험치 유닛 추가하면 경험치 유닛 순서나열 로직 추가하기.
    public static void AddFreeExperienceHero()
    {
        _SubSorter.Add((x, y, comp) =>
        {
            int comp_temp = y._experienceHeroStatus.CompareTo(x._experienceHeroStatus);
            if (comp_temp != 0)
                return comp_temp;

            return comp;
        });
    }

    //경험치 유닛 추가하면 경험치 유닛 순서나열 로직 추가하기.
    public static void AddFreeExperienceHeroOrder()
    {
        _SubSorter.Add((x, y, comp) =>
        {
            int comp_temp = x._exprienceHeroOrder.CompareTo(y._exprienceHeroOrder);
            if (comp_temp != 0)
                return comp_temp;

            return comp;
        });
    }

    //영웅던전 입장 가능 우선순위 정렬
    public static void AddHeroDungeonEnterAbleSorter()
    {
        _SubSorter.Add((x, y, comp) =>
        {
            int comp_temp = y._enableHeroDungen.CompareTo(x._enableHeroDungen);
            if (comp_temp != 0)
                return comp_temp;

            return comp;
        });
    }

    //추가하면 소환가능 여부 정렬
    public static void AddSummonAbleSorter()
    {
        _SubSorter.Add((x, y, comp) =>
        {
            int comp_temp = y._collectedStatus.CompareTo(x._collectedStatus); ;
            if (comp_temp != 0)
                return comp_temp;

            return comp;
        });
    }

    public static void AddSaveSlotHeroSorter()
    {
        _SubSorter.Add((x, y, comp) =>
        {
            int comp_temp = y._isSaveSlotHero.CompareTo(x._isSaveSlotHero);

            if (comp_temp != 0)
                return comp_temp;

            return comp;
        });
    }
    //사망여부가 true인 유닛인대, 맨뒤로

    public static void AddDeadStatusSorter()
    {
        // Compares x to y, unlike the other sub-sorters, so a lower _isDead value sorts first.
        // With the flag as a bool, living units come before dead ones.
        _SubSorter.Add((x, y, comp) =>
        {
            int compParerent = x._isDead.CompareTo(y._isDead);
            if (0 != compParerent)
                return compParerent;

            return comp;
        });
    }

    /// <summary>
    /// slot_1 to slot_3 map to 1 to 3 and every other name maps to 4, so under eUnitSort.Slot units
    /// outside those slots sort after them.
    /// </summary>
    public static int GetSlotValue(eTeamSlotName name)
    {
        switch (name)
        {
            case eTeamSlotName.slot_1: return 1;
            case eTeamSlotName.slot_2: return 2;
            case eTeamSlotName.slot_3: return 3;
        }

        return 4;
    }

    /// <summary>
    /// Acts only when compare is 0. The result is both written back through ref and returned.
    /// </summary>
    public static int SortSubOption(UIDataModel.UIUnitData xObj, UIDataModel.UIUnitData yObj, ref int compare)
    {
        if (0 != compare)
            return compare;

        compare = yObj._warPoint.CompareTo(xObj._warPoint);

        if (0 != compare)
            return compare;

        compare = yObj._starCount.CompareTo(xObj._starCount);

        if (0 != compare)
            return compare;

        compare = yObj._level.CompareTo(xObj._level);

        if (0 != compare)
            return compare;

        compare = xObj._name.CompareTo(yObj._name);

        return compare;
    }
}
