using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The survival lobby's map: the leader hero standing at the map's player position, running
/// toward the rival when the battle starts.
/// </summary>
public class UISurvivalLobbyMapControll : MonoBehaviour
{
    public UIHeroSpine _heroSpine;

    SurvivalMap_Info _mapInfo;

    public void MapSettingInit(SurvivalMap_Info mapInfo, List<eUnitName> leader)
    {
        _mapInfo = mapInfo;
        RefreshPlayerUnit(leader);
    }

    public void RefreshPlayerUnit(List<eUnitName> leader)
    {
        if (_mapInfo == null || leader == null || leader.Count == 0)
            return;

        QueryForm.HeroInfoData hero = QueryData._HeroInfo.GetHeroInfoData(leader[0]);
        if (hero == null)
            return;

        _heroSpine.SetHeroSpine(_mapInfo._playerPos, hero, hero.GetUseWeaponSkinIndex(), 0, eUnitAnimation.standing);
    }

    public void Unit_Move()
    {
        _heroSpine.PlayHeroAni(eUnitAnimation.run, true);
    }
}
