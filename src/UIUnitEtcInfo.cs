/*
 * Sets a unit's tier, role and element icons into three serialized sprites.
 */
using UnityEngine;

[System.Serializable]
public class UIUnitEtcInfo
{
    //                          등급             역할          속성
    //basicInfos:                        grade          job           element
    public UISprite[] _ableinfos;

    /// <summary>
    /// _ableinfos needs at least three entries: index 0 is tier, 1 is role and 2 is element, in the
    /// order the header comment lists.
    /// </summary>
    public virtual void SetUpUI(eUnitTier tier, eUnitElement element, eUnitRole role)
    {
        SetTierIcon(tier);
        SetElementIcon(element);
        SetHeroRoleIcon(role);
    }

    void SetTierIcon(eUnitTier tier)
    {
        BLUtils.SetupTierSpr(_ableinfos[0], tier);
    }

    void SetHeroRoleIcon(eUnitRole role)
    {
        BLUtils.SetupHeroRoleIcon(_ableinfos[1], role);
    }

    void SetElementIcon(eUnitElement element)
    {
        BLUtils.SetupElementSpr(_ableinfos[2], element);
    }

    public bool IsExist(eUnitName unitName)
    {
        return BLUtils.IsExistHero((int)unitName);
    }
}
