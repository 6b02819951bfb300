/*
 * Tower stage popup that fills one stage card per tower table row and opens the hero selection,
 * reward and sweep popups. RefreshUI re-runs Setup, so each refresh rebuilds every card from the
 * current server records.
 */
using UnityEngine;
using DataTable;
using Model;
using System.Collections.Generic;
using QueryForm;
using PacketModel;
using UIDataModel;

public class UIPopTowerOfMarchStage : UIBaseModel{
    public UITowerOfMarchSelectObject[] _stageObj;
    public GameObject _allClearEff;
    private UIPopTowerOfMarchRewardInfo _rewardPopup;

    public override void Exit()
    {
        base.Exit();
        
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
    }

    public override void RefreshUI()
    {
        Setup();
    }

    public void Setup()
    {
        List<Model.Daily_Base> towerInfos = GameData.GetTable<DataTable.Daily_Base>().GetTowerOfMarchList();
        int pos = 0;
        foreach (Model.Daily_Base item in towerInfos)
        {
            AdvanceTowerList info = QueryData._DailyDungeon.FindTowerOfMarchStageInfo(item.Battle_Mode_Type_Idx);

            // Cards are matched to table rows by position, so _stageObj needs at least as many
            // entries as there are rows.
            UITowerOfMarchSelectObject obj = _stageObj[pos];
            obj.SetInfo(item, info, onClick);

            pos++;
        }

        // The all-clear effect shows only while all towers are cleared and the reward is still
        // unclaimed.
        _allClearEff.SetActive(QueryData._DailyDungeon.IsTowerAllClear() && !QueryData._DailyDungeon.IsAlreadyGetReward(eBattleModeType.Daily_Dungeon_Tower_Main));
    }

    public void onClick(GameObject go)
    {
        // Hides this popup and opens hero selection for the clicked card's table row.
        this.gameObject.SetActive(false);
        UIManager._Instance.CreateTowerOfMarchHeroSelect(go.GetComponent<UITowerOfMarchSelectObject>()._tableData);
    }

    public void OnRewardClick(GameObject go)
    {
        // Passed to the reward popup, which runs it after a successful claim to hide the effect.
        System.Action action = () =>
        {
            _allClearEff.SetActive(false);
        };
        _rewardPopup = UIManager._Instance.CreateTowerOfMarchRewardPopup(action);
    }

    public void OnClickSweep()
    {
        GameObject popUP = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopTODSweep);
        UIPopTOMSweepPopup ui = popUP.GetComponent<UIPopTOMSweepPopup>();
        // Create runs before Setup on the new sweep popup.
        ui.Create();
        ui.Setup();
    }
}
