/*
 * Builds the hero list for guild survival team selection, reusing the survival hero picker but
 * saving selections under a guild-specific key. SetData clears and refills _myTeamUnitList from
 * every owned hero. Each hero's HP and MP come from the guild's per-hero record when one exists.
 */
using System.Collections.Generic;
using UnityEngine;
using QueryForm;
using DataTable;

public class UIPopGuildSurvivalHeroSelect : UIPopSurvivalSelectHero
{
    protected override string GetSaveFileName()
    {
        return ConstValues.FileSave._file_save_select_GuildSurvivalTeam_Hero_Key;
    }

    protected override void SetData()
    {
        // The list is cleared first, so repeated SetData calls rebuild it rather than append to
        // it.
        _myTeamUnitList.Clear();

        List<HeroInfoData> myInfoList = QueryData._HeroInfo._HeroInfoDataList;

        myInfoList.ForEach(obj =>
        {
            var unitData = new UIDataModel.UIUnitData();
            var includeSlot = IsIncludeSlot((eUnitName)obj._heroInfo.hero_seq, false);
            unitData.CreateHeroSelectObject(obj, includeSlot, GetHeroStatus(obj), string.Empty, string.Empty);

            unitData._partType = eUIPartType.SurvivalInfo;
            unitData._teamSlotName = FIndSlot((eUnitName)obj._heroInfo.hero_seq);

            unitData._showCurrentHpMpGague = true;
            unitData._isImpossibleEnterTeam = false;
            unitData._doNotDisplayEnterMark = true;
            // The default of 100 is kept only when the guild has no record for this hero; in that
            // case _currentMp is not set here.
            unitData._currentHp = 100f;

            var info = QueryData._Guild.FindHeroInfo((int)unitData._name);
            if (info != null)
            {
                // A record on first use shows full MaxHp/MaxMp from the hero's total stats;
                // otherwise the stored values are used. The hero counts as dead only when HP is
                // exactly 0.
                unitData._currentHp = info.IsFirstUse() ? unitData._stat.GetTotalStatValue(eProperty.MaxHp) : info._hp;
                unitData._currentMp = info.IsFirstUse() ? unitData._stat.GetTotalStatValue(eProperty.MaxMp) : info._mp;
                unitData._isDead = unitData._currentHp == 0;
            }

            // Every hero in the list is marked Summoned, whatever its collection state elsewhere.
            unitData._collectedStatus = eCollectStatus.Summoned;
            _myTeamUnitList.Add(unitData);
        });
    }
}
