/*
 * Reward chart row for a tier: it shows the tier icon and hides the base class's per-rank object.
 */
namespace UIDataModel
{
    public class UIPVPRankRewardModel : UIRewardChartListModel
    {
        public UISprite _tierIcon;
        
        protected override void SetTierRewardRank(int tireIdx, int rankIconIdx)
        {
            _tierIcon.gameObject.SetActive(true);
            BLUtils.SetTierIcon(tireIdx, _tierIcon);
            BLUtils.SetGameObjectActive(_rankPerObj, false);
        }   
    }
}
