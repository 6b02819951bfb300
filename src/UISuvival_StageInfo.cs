using UnityEngine;

/// <summary>
/// One stage on the survival minimap: cleared mark, progress reward (and whether it was taken),
/// best-record mark and where the hero marker sits.
/// </summary>
public class UISuvival_StageInfo : MonoBehaviour
{
    public GameObject _clearObj;
    public GameObject _rewardObj;
    public GameObject _rewardGetObj;
    public GameObject _bestClearObj;
    public Transform _heroPos;

    Model.Survival_Stage_Info _stageInfo;

    public void SetStageInfo(Model.Survival_Stage_Info stageInfo)
    {
        _stageInfo = stageInfo;
    }

    public Model.Survival_Stage_Info GetStageInfo()
    {
        return _stageInfo;
    }

    public void SetClearInfo(bool isClear)
    {
        BLUtils.SetGameObjectActive(_clearObj, isClear);
    }

    public void SetRewardInfo(bool hasReward, bool isGetReward)
    {
        BLUtils.SetGameObjectActive(_rewardObj, hasReward && !isGetReward);
        BLUtils.SetGameObjectActive(_rewardGetObj, hasReward && isGetReward);
    }

    public void SetBestClear(bool isBest)
    {
        BLUtils.SetGameObjectActive(_bestClearObj, isBest);
    }

    public void SetMyHeroPos(GameObject marker)
    {
        marker.transform.parent = _heroPos != null ? _heroPos : transform;
        marker.transform.localPosition = Vector3.zero;
    }
}
