/*
 * Fills the PvP loading screen for expert arena from a stored best-hero query result instead of
 * live match data. Every card's gauge advances together from the local scene-load progress.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System.Linq;
using UIDataModel;
using UnityEngine;

public class UIPVPLoadingArena : UIPVPLoadingBase
{
    public override void StartLoading()
    {
        Setup(eBattleModeType.Arena_Expert);
    }

    float _gagueValue;
    protected override void SetupModel(eBattleModeType pvpType)
    {
        _gagueValue = 0f;
        QueryData._BestHeroInfo._battleHeroes.ToList().ForEach(obj =>
        {
            for (int i = 0; i < obj.Value.Count; i++)
            {
                int anchorIndex = GetAnchorIndex(pvpType, obj.Key);
                UIDataModel.UIPvpLoadingModel model = CreatePvPLoadingModel(_PVPBaseModel._attachList[anchorIndex]);
                // auth_idx serves as both the account index and the user index, and the local uID
                // is passed as 0.
                model.Setup(pvpType, (ulong)obj.Value[i].auth_idx, (ushort)obj.Value[i].auth_idx, (eUnitName)obj.Value[i].hero_idx, obj.Value[i].nickname, obj.Key, obj.Value[i].hero_star,  IsShowInfos(anchorIndex, pvpType), 0, obj.Value[i].guild_name);

                _loadingModels.Add(model);
            }
        });
    }

    protected override bool IsShowInfos(int counter, eBattleModeType pvpType)
    {
        // Blue slots count from 0 and red slots from 3, so only the second slot on each side shows
        // extra info.
        return counter == 1 || counter == 4;
    }

    protected override void SetupComplete()
    {
        // The guard makes completion run once, even though CheckComplete calls this on every
        // update after all gauges are done.
        if (_IsComplete) return;
        _IsComplete = true;

        if (_OnFinshLoading != null)
        {
            _OnFinshLoading();
            _OnFinshLoading = null;
        }
        UIManager._Instance.SetupBattleMode();
    }

    protected override void UpdateLoadingGague(float gagueValue)
    {
        // Progress only moves forward, so an equal or lower value is ignored.
        if (gagueValue <= _gagueValue) return;
        _gagueValue = gagueValue;

        _loadingModels.ForEach(obj =>
        {
            // For example, 0.42 becomes 42 on every card.
            obj.SetLoadingGague((int)(gagueValue * 100f));
        });
    }
}
