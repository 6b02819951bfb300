/*
 * Tag-match hero select. It hides the free-hero and stamp areas and the slate, and sets the
 * tag-match chat type. Ready is refused unless every tag slot holds a hero, and a non-empty
 * selection always shows the member's delegate hero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIDataModel;
using UnityEngine;

using PVP;

public class UIPvpMatchHeroSelectLobbyTag : UIPvpMatchHeroSelectLobbyBase
{
    public override void Setup(PVPNetworkMatchBase networker, UIPvpMatchHeroSelectLobbyModel model, List<PlayerInfo> playerInfoList, ExperienceHeroList experienceHeroList, int remainSec, Action onAllLeaveUser)
    {
        base.Setup(networker, model, playerInfoList, experienceHeroList, remainSec, onAllLeaveUser);

        _model._freeHeroOffset.SetActive(false);
        _model._stampOffset.SetActive(false);
        UIManager._Instance.SetPVPMessageType(eBattleModeType.Arena_TagMatch);
         
    }
    protected override bool IsInsertHero()
    {
        List<UIUnitData> heroLIst = _model._heroSelect.GetReadyHeroNo();
        // A slot counts as filled when its hero_no is above zero, and ready needs every slot
        // filled. For example, three slots with one empty give 2 against 3, so ready is refused.
        bool isInsertAllHero = heroLIst.Count(o => { return o._HeroData._heroInfo.hero_no > 0; }) == heroLIst.Count;
        // The base hero-inserted check runs first, so a player with no hero sees that message
        // rather than the tag-team message.
        if (_myJoinPlayer._InsertHero == false)
        {
            BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("pvp_matching_room_hero_choice"));
            return false;
        }
        else if (isInsertAllHero == false)
        {
            BLUtils.CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("Tagmatch_TeamSetting_Err"));
            return false;
        }
        return true;
    }
    protected override void SetLobbyTopMenuStyle()
    {
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.ContentsPoint, false);
    }

     protected override void SetSlatControl()
    {
        _model._slateControl.SetActive(false);
    }  
    
    public override void CQ_HeroSelect(int seq, int starIndex)
    {
        if (seq == 0)
        {
            _model._heroSelect.SetUnSelected(_myJoinPlayer, false);
        }
        else
        {
            // For a non-zero seq, the member's delegate hero is selected rather than the hero the
            // seq names.
            _model._heroSelect.SetSelected(_myJoinPlayer, (eUnitName)QueryData._HeroInfo._MemberInfo.delegate_hero_idx, starIndex,false);
        }
    }
}
