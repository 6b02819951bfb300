/*
 * Loads and shows the guild bonus open tab. Create requests the open info from the server, then
 * Setup fills each open-info model and the jackpot model from QueryData._Guild. Finally it reports
 * to the host through OnUpdateAlarm.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildBonusTab : GuildBonusTabBase
{
    public List<GuildBnousModel> _modelList;
    
    public override void Create()
    {
        Network.ServerControl._RealServer.GuildBonusOpenInfo((string o) => { Setup(); },  QueryData._Guild._guildInfo.guild_no);
    }

    private void Setup()
    {
        SetupGoldJam();
        SetupJackpot();
        OnUpdateAlarm();
    }

    private void SetupJackpot()
    {     
        var uiData = _modelList.Find(finder => finder._modelType == eGuildBnousType.Jackpot);
        // The jackpot model's type comes from the jackpot info's own bonus_type.
        uiData.Setup(QueryData._Guild._guildBonusJackpotOpenInfo, (eGuildBnousType)QueryData._Guild._guildBonusJackpotOpenInfo.bonus_type, UpdateUI);
    }

    private void SetupGoldJam()
    {
        if (QueryData._Guild._guildBonusOpenInfoList != null && QueryData._Guild._guildBonusOpenInfoList.Count > 0)
        {
            QueryData._Guild._guildBonusOpenInfoList.ForEach(o =>
            {
                // Each open-info entry goes to the model whose _modelType has the same int value
                // as its bonus_type.
                var uiData = _modelList.Find(finder => (int)finder._modelType == o.bonus_type);
                uiData.Setup(o, (eGuildBnousType)o.bonus_type, UpdateUI);
            });
        }
    }

    public void OnClickRanking()
    {
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildBouns_Rank);
        var script = obj.GetComponent<GuildBonusRank>();
        script.Create(() => { });        
    }

    private void UpdateUI()
    {
        // Passed to each model as its callback; it rebuilds from the cached data without a new
        // server request, then refreshes the top menu.
        Setup();
        UIManager._Instance.UpdateTopMenu();
    }

    public override void Exit()
    {

    }
}
