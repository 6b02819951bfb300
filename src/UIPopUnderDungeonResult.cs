/*
 * Shows the under-dungeon battle result. It plays the PVE_Win animation whatever the outcome,
 * takes the member snapshots and the item info dictionary from stage info, and lists each stage
 * drop in the item grid with its count. It also routes the replay and stage-select buttons.
 */
using PacketModel;
using UnityEngine;
using UIDataModel;

public class UIPopUnderDungeonResult : UIPopBattleResult
{

    protected override void PlayResultAnimation()
    {
        string animName = "PVE_Win";
        AnimatorWrapper.Play(_resultAnim, animName);
    }

    protected override void DoBeforeInfoSet()
    {
        base.DoBeforeInfoSet();
    }

    protected override void SetupInfoData()
    {
        _beforeMember = QueryData._HeroInfo._OldMemberInfo;
        _afterMember = QueryData._HeroInfo._MemberInfo;
        _ItemInfoDic = QueryData._StageInfo._itemInfoDic;
    }

    /// <summary>
    /// Left empty so no gold counter runs on this result.
    /// </summary>
    protected override void SetupTeamGainGold()
    {
    }

    protected override void CreatGrid()
    {
        foreach (var itemInfo in QueryData._StageInfo._stageDropItemList)
        {
            var item = BLUtils.CopyGameObjectWithParent(_itemUiObjectPrefabs, _attachItemAnchor);
            var uiObject = item.GetComponent<UIItemObject>();
            var header = DataForm.ItemHeader.GetItemHeader(itemInfo.item_index);
            uiObject.SetDataBattleResult(eBattleModeType.Undermaze_Main, _camera, header, itemInfo.item_count);
        }

        _grid.Reposition();
    }

    protected override void SetAfterTeamInfo()
    {
        base.SetAfterTeamInfo();
    }

    public override void BtnGo_ReplayThisStage()
    {
        MoveScene(GetBattleModeType());
    }

    public override void BtnGo_StageSelect()
    {
        if(!BLUtils.CheckButtonCoolTime())
            return;

        // The cool-time check above drops rapid repeat taps, and the dungeon UI opens only after
        // the server reply arrives.
        Network.ServerControl._RealServer.UnderDungeonInfo(
        result => {
            UIManager._Instance.CreateUI(eUIPopUpContent.UnderDungeon);
        });
    }
}
