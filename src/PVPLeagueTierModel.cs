/*
 * Shows a league tier icon, looked up in the promotion table by tier, next to a comma-formatted
 * point value.
 */
using UnityEngine;

public class PVPLeagueTierModel : MonoBehaviour
{
    public UISprite _tierIcon;
    public UILabel _point;

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetTierWithPoint(int tier, int point)
    {
        var tierInfo = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(tier);
        _point.text = BLUtils.SetCommaString(point);

        BLUtils.NGUISpriteChange(_tierIcon, tierInfo.Icon_Resource_Name);
    }
}
