/*
 * Fills the PvP loading screen from the live match on NetWorker, with one card per player.
 * Scene-load progress drives the local player's gauge, and OnLoadingPercent network messages drive
 * the other players' gauges.
 */
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using PVP;
using DataTable;
using PacketModel;

public class UIPVPLoadingNormal : UIPVPLoadingBase
{
    public override void StartLoading()
    {
        Setup(SingletonMono<NetWorker>.Instance._Match._PVPMode);
    }

    protected override void SetupModel(eBattleModeType pvpType)
    {
        SingletonMono<NetWorker>.Instance._Match.ForEachPlayerInfos(p =>
        {
            int anchorIndex = GetAnchorIndex(pvpType, p.team);
            UIDataModel.UIPvpLoadingModel model = CreatePvPLoadingModel(_PVPBaseModel._attachList[anchorIndex]);
            model.Setup(pvpType, p.authIndex, p.uID, p.unitStatus._unitName, p.name, p.team, p.unitStatus._starIndex,IsShowInfos(anchorIndex, pvpType), SingletonMono<NetWorker>.Instance._Match._MyUID, p.guildName);
            _loadingModels.Add(model);
        });
    }

    protected override void SetupComplete()
    {
        if (_IsComplete) return;
        _IsComplete = true;
        // Unregistering stops later percent messages from changing the cards.
        SingletonMono<NetWorker>.Instance._CallbackControl.Remove(CallbackName.OnLoadingPercent);
        UIManager._Instance.SetupBattleMode();
    }

    protected override void UpdateLoadingGague(float gagueValue)
    {
        PlayerInfo info = SingletonMono<NetWorker>.Instance._Match.GetMyInfo();
        if (info == null) return;
        UIDataModel.UIPvpLoadingModel loadingModel = _loadingModels.Find(obj => { return obj._UserIndex == info.uID; });
        // Every card with the same AuthIdx as the local player's card gets the same value, so all
        // of one account's cards move together.
        List<UIDataModel.UIPvpLoadingModel> sameModels = _loadingModels.FindAll(obj => loadingModel._AuthIdx.Equals(obj._AuthIdx));

        // For example, 0.73 becomes 73.
        int currentPersent = (int)(gagueValue * 100f);
        sameModels.ForEach(obj =>
        {
            obj.SetLoadingGague(currentPersent);
        });
    }

    protected override void SetCallback()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnLoadingPercent, o =>
        {
            LoadingPercent info = (LoadingPercent)o;
            UIDataModel.UIPvpLoadingModel loadingModel = _loadingModels.Find(obj => { return obj._UserIndex == info.uID; });
            List<UIDataModel.UIPvpLoadingModel> sameModels = _loadingModels.FindAll(obj => loadingModel._AuthIdx.Equals(obj._AuthIdx));
            sameModels.ForEach(obj =>
            {
                // The network value is passed to the gauge as a percent without scaling.
                obj.SetLoadingGague(info.value);
            });
            // Completion is also checked here because the last card to finish may belong to a
            // remote player.
            CheckComplete();
        });
    }

    protected override bool IsShowInfos(int counter, eBattleModeType pvpType)
    {
        if (pvpType == eBattleModeType.Arena_TagMatch)
        {
            // In tag match only anchors 1 and 4 show extra info, and other modes show it on every
            // card.
            return counter == 1 || counter == 4;
        }
        else
        {
            return true;
        }    
    }
}
