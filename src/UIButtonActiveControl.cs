/*
 * Shows a summon cost as a stone "owned/needed" label and a gold amount. Each label is coloured by
 * comparing what is needed with what the player has; for gold, the owned amount is read from the
 * member info in QueryData.
 */
using UnityEngine;

public class UIButtonActiveControl : MonoBehaviour
{
    public UILabel _goldCost;
    public UILabel _stoneCost;

    /// <summary>
    /// 소환비용 셋팅
    /// </summary>
    public void SetupCost(int gold, int stone, int haveStone)
    {
        SetStoneCostColor(stone, haveStone);
        SetGoldCostColor(gold);
        
        // The stone label shows the owned amount first and the required amount second, each passed
        // through SetCommaString.
        _stoneCost.text = string.Format("{0}/{1}", BLUtils.SetCommaString(haveStone), BLUtils.SetCommaString(stone));
        _goldCost.text = BLUtils.SetCommaString(gold);
    }
    

    /// <summary>
    /// 스톤 비용 색깔 설정
    /// </summary>
    private void SetStoneCostColor(int stone, int haveStone)
    {
        BLUtils.SetCostColor(_stoneCost, haveStone, stone);
    }

    /// <summary>
    /// 골드 비용 색깔 설정
    /// </summary>
    private void SetGoldCostColor(int gold)
    {
        BLUtils.SetCostColor(_goldCost, QueryData._HeroInfo._MemberInfo.gold, gold);
    }
}
