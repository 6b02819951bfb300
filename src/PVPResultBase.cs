/*
 * Holds the result-screen steps every PVP mode shares and the hooks that subclasses override.
 * Setup stores the result, fills the point change, rank and coin counters and the player's
 * illustration from the player's own score entry, then calls UpdatePvpQuest. Subclasses must call
 * SetUIBaseMode first because these steps read _baseModel. The UI model calls back into
 * OnClickComfirm and SetupBattleStatistics.
 */
using UnityEngine;
using Network;

public class PVPResultBase
{
    protected PVPResultUIModelBase _baseModel;
    protected PVP.ResultData _resultData;

    public virtual void SetupBattleStatistics()
    {
    }

    /// <summary>
    /// Clears all popups and the back-key state before subclasses change scene.
    /// </summary>
    public virtual void OnClickComfirm()
    {
        UIPopUpStack.AllClearPopUps();
        UIManager._Instance.ReleasePops();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }

    public void OnAnotherInfo(long authIdx, int serverIdx)
    {
        ServerControl._AuthServer.AnotherInfoForAuth(authIdx, serverIdx, result =>
        {
            UIManager._Instance.CreateOtherServerUserInfo(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), QueryData._Pvp._otherServerUserInfo, QueryData._Pvp._otherServerUserRankInfo);
        });
    }

    public virtual void Setup(PVP.ResultData result)
    {
        // Stored first because GetMineScoreData, used by the next steps, reads it.
        _resultData = result;
        SetRewards();
        SetHeroIllust(result);
        SingletonMono<TutorialManager>.Instance.CallWaitCollider_Result();
        UpdatePvpQuest();
    }

    protected void SetUIBaseMode(PVPResultUIModelBase UIModel)
    {
        _baseModel = UIModel;
    }

    protected virtual void SetHeroIllust(PVP.ResultData result)
    {
        PVP.ScoreData meData = GetMineScoreData();

        if (meData == null)
        {
            return;
        }

        BLUtils.SetHeroIllustSprite(_baseModel._sprPlayerIllustList[0], meData.statusInfo._unitName);
    }

    protected Color GetRateColor(int now, int before)
    {
        if (now == before)
        {
            return _baseModel._equalsColor;
        }
        else if (now > before)
        {
            return _baseModel._increaseColor;
        }
        else
        {
            return _baseModel._decreaseColor;
        }
    }

    void SetScoreChangeValue(uint before, uint after)
    {
        string rateFont = string.Empty;

        // Before 100, after 130 gives "▲30" in the increase color; the uint difference wraps, but
        // the int cast and Mathf.Abs restore 30.
        if (before > after)
        {
            rateFont = "▼";
        }
        else if (before < after)
        {
            rateFont = "▲";
        }

        BLUtils.SetLabelText(_baseModel._rankChange, string.Format("{0}{1}", rateFont, BLUtils.SetCommaString(Mathf.Abs((int)(before - after)))));
        _baseModel._rankChange.color = GetRateColor((int)after, (int)before);
    }

    void SetRewards()
    {
        PVP.ScoreData meData = GetMineScoreData();

        if (meData == null)
        {
            return;
        }

        SetScoreChangeValue(meData.beforePoint, meData.afterPoint);
        SetRankingPoint(meData._rankPoint);
        SetCoinPoint(meData._coinPoint);
    }

    void SetRankingPoint(uint point)
    {
        // Models without a rank counter skip this step.
        if (_baseModel._rankPoint == null)
        {
            return;
        }

        _baseModel._rankPoint.StartCounter((int)point);
    }

    void SetCoinPoint(int point)
    {
        if (_baseModel._coinPoint == null)
        {
            return;
        }

        _baseModel._coinPoint.StartCounter(point);
    }

    protected PVP.ScoreData GetMineScoreData()
    {
        // Matches on myUID; List.Find returns null when no entry matches, which SetRewards and
        // SetHeroIllust check.
        return _resultData.scoreData.Find(obj =>
        {
            return obj.id == _resultData.myUID;
        });
    }

    /// <summary>
    /// Empty hook called last in Setup; subclasses report quest progress here.
    /// </summary>
    protected virtual void UpdatePvpQuest()
    {

    }
}
