/*
 * Death-match statistics screen. Every row is measured against totals over all players rather than
 * per team, so this class overrides the totals step and lays out the rows itself, one slot per
 * score entry in order.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UIStaticsticsDeath : UIStaticsticsBase
{
    private UIStaticsticsDeathModel _UIModel;

    /// <summary>
    /// Match-wide sums filled by CalcTotalStatic; the per-team dictionary stays unused here.
    /// </summary>
    private float _totalDemage, _totalHit, _totalHeal;

    public override void Setup(PVP.ResultData resultData)
    {
        base.Setup(resultData);
        _UIModel = Object.FindObjectOfType<UIStaticsticsDeathModel>();

        SetUIBaseModel(_UIModel);
    }

    protected override void SetData()
    {
        base.SetData();

        var mineScoreData = GetMineScoreData();
        for (var i = 0; i < _resultData.scoreData.Count; ++i)
        {
            var scoreData = _resultData.scoreData[i];
            var parentModel = _UIModel._userInfoListOffset[i];
            var listModelObj = BLUtils.CopyGameObjectWithParent(_UIModel._prefabsModel, parentModel);
            var listModel = listModelObj.GetComponent<StaticsticsListModel>();
            // Passing None shows the death-match marker, and only the local player's own entry is
            // flagged.
            listModel.Setup(CreateHeroInfoData(scoreData.statusInfo), scoreData._warPoint, E_Team.Enum.None, CreateStaticsticsData(scoreData), (int)_totalDemage, (int)_totalHit, (int)_totalHeal, mineScoreData.id == scoreData.id, true);
        }
    }

    protected override void CalcTotalStatic()
    {
        _totalDemage = _totalHit = _totalHeal = 0;

        for (var i = 0; i < _resultData.scoreData.Count; ++i)
        {
            _totalDemage += _resultData.scoreData[i]._demage;
            _totalHit += _resultData.scoreData[i]._hit;
            _totalHeal += _resultData.scoreData[i]._heal;
        }
    }
}
