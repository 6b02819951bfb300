/*
 * Warrior Hall team-mode hero select. It keeps crest info rather than clearing it, shows the
 * free-hero usage count and uses the slate to pick crest pages. It sends both page changes and
 * hero choices to the server. Its extra callbacks handle a crest change failing and show each
 * player's hero choice as the server reports it. A stamp button opens a popup listing the trial
 * list's hero stamps, and Exit also removes that popup.
 */
using PVP;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPvpMatchHeroSelectLobbyTeam : UIPvpMatchHeroSelectLobbyBase
{
    ExperienceHeroList _experienceHeroList;
    GameObject _heroStampPopup;
    public override bool IsMoba() { return true; }

    /// <summary>
    /// Left empty so the crest info that team mode relies on is not cleared at setup.
    /// </summary>
    public override void ClearCrestList()
    {

    }
    public override void Setup(PVPNetworkMatchBase networker, UIPvpMatchHeroSelectLobbyModel model, List<PlayerInfo> playerInfoList, ExperienceHeroList experienceHeroList, int remainSec,Action onAllLeaveUser)
    {
        base.Setup(networker, model, playerInfoList, experienceHeroList, remainSec, onAllLeaveUser);
        // The trial list is kept for the stamp popup, which reads it on each click.
        _experienceHeroList = experienceHeroList;

        SetFreeHeroUsingCountInfo((int)experienceHeroList.byFreeHeroUsingCount, (int)experienceHeroList.byFreeHeroUsingMaxCount);

        UIManager._Instance.SetPVPMessageType(eBattleModeType.Warrior_Hall_League_AttDef);
        _model._heroSelect.HideLeaderSkill();
    }

    /// <summary>
    /// A max of 0 hides the free-hero area. Otherwise the label fills both placeholders, for
    /// example current 1 and max 3.
    /// </summary>
    private void SetFreeHeroUsingCountInfo(int current, int max)
    {
        int defaultCount = 0;
        if (max == defaultCount)
        {
            _model._freeHeroOffset.SetActive(false);
            return;
        }

        _model._freeHeroUsingCountInfo.text = DataString.GetUIString("TeamMatch_Free_Hero_Use_Count", new string[] { "<>value1<>", current.ToString(), "<>value2<>", max.ToString() });
    }

    protected override void SetLobbyTopMenuStyle()
    {
        // Only the FreeMatch_AttDef and FreeMatch_Domin modes get the League_Free style. Every
        // other mode uses ContentsPoint.
        bool isFreeMatch = UIBattleInfoPvp._PvPModeIndex == eBattleModeType.Warrior_Hall_FreeMatch_AttDef ||
            UIBattleInfoPvp._PvPModeIndex == eBattleModeType.Warrior_Hall_FreeMatch_Domin;
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(isFreeMatch == false ? eTopMenuStyle.ContentsPoint : eTopMenuStyle.League_Free, false);
    }

    protected override void RegisterCallbacks()
    {
        // Base callbacks come first, then the crest, hero-selecting and stamp handlers specific to
        // this mode.
        base.RegisterCallbacks();

        OnChangeCrest();

        OnHeroSelect();

        ActionClickHeroStamp();
    }

    public void ActionClickHeroStamp()
    {
        // Each click creates a new popup from a copy of arrHeroStamp and overwrites
        // _heroStampPopup. Exit destroys only the latest popup.
        _model._OnClickHeroStamp = () =>
        {
            _heroStampPopup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._heroStampPop);
            UIPvpHeroStampPopup pop = _heroStampPopup.GetComponent<UIPvpHeroStampPopup>();
            List<int> heroStamp = new List<int>();
            for (int i = 0; i < _experienceHeroList.arrHeroStamp.Length; ++i)
            {
                heroStamp.Add(_experienceHeroList.arrHeroStamp[i]);
            }
            pop.Creat(heroStamp, true, false, null);
        };
    }

    protected override void SetSlatControl()
    {
        _model._slateControl.SetActive(true);
        _model._slateControl.Show();
        _model._slateControl.SetData();
        // Slate page changes come back through OnUIChagneCrestPage.
        _model._slateControl.RegistCallback(OnUIChagneCrestPage);

    }
    private void OnUIChagneCrestPage(int changePage)
    {
        // The skill display is refreshed only when a hero is inserted, but the page change is
        // always sent to the server.
        if (_myJoinPlayer._InsertHero)
        {
            _model._UIHeroInfo.UpdateSkill(changePage, true, true);
        }

        CQ_ChangeCrestPage(changePage);
    }
    private void CQ_ChangeCrestPage(int changePage)
    {
        SingletonMono<NetWorker>.Instance.CQ_ChageCrest((byte)changePage);
    }

    public override void CQ_HeroSelect(int seq, int starIndex)
    {
        // The choice is only sent here. Each player's selection display is updated when
        // OnHeroSelecting arrives.
        SingletonMono<NetWorker>.Instance.CN_HeroSelecting(seq, (ushort)starIndex);
    }


    private void OnChangeCrest()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnChangeCrestPage,
        new Action<object>((object o) =>
          {
              // An OK result is silent, and any other result shows the crest-change failure popup.
              int result = (int)o;

              if (result == (int)eCG_CHANGECREST_RESULT.OK)
              {
                  return;
              }

              BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_rune_change_fail"));
          }));
    }
    private void OnHeroSelect()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnHeroSelecting,
          new Action<object>((object o) =>
          {
              SN_HeroSelecting data = (SN_HeroSelecting)o;
              // The player is found by wUID. HeroSeq 0 means that player deselected, and otherwise
              // it is cast to eUnitName with the reported star grade.
              UIPvpJoinPlayerModel joinPlayer = _joinPlayerList.Find((finder) => { return finder._info.uID == data.wUID; });
              if (data.HeroSeq == 0)
              {
                  _model._heroSelect.SetUnSelected(joinPlayer, false);
              }
              else
              {
                  _model._heroSelect.SetSelected(joinPlayer, (eUnitName)data.HeroSeq, data.wStarGradeIndex, false);
              }
          }));
    }

    /// <summary>
    /// The base Exit destroys this screen, and the last stamp popup is destroyed here as well.
    /// </summary>
    public override void Exit()
    {
        base.Exit();
        GameObject.Destroy(_heroStampPopup);
    }
}
