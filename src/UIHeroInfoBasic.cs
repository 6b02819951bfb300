/*
 * Fills a small hero summary with a formatted level and the role, tier and element sprites, all
 * through BLUtils helpers, keeping no state.
 */
using DataTable;
using UnityEngine;

public class UIHeroInfoBasic : MonoBehaviour
{
    public UISprite     _sprElementIcon;
    public UISprite     _sprRoleIcon;
    public UILabel      _labelLevel;
    public UISprite     _sprTierIcon;


    //===========================================================
    public void Set(eUnitElement element, eUnitRole role, int level, eUnitTier tier)
    {
        BLUtils.SetLabelText(_labelLevel, BLUtils.GetLevelString(level));

        BLUtils.SetupHeroRoleIcon(_sprRoleIcon, role);
        BLUtils.SetupTierSpr(_sprTierIcon, tier);
        BLUtils.SetupElementSpr(_sprElementIcon, element);
    }
}
