/*
 * One row of a team PVP result screen. It extends the base setup with level, nickname, hero face
 * and the win or lose background. It also switches between the regular battle panel and the
 * free-match panel by mode. The free-match kill and death labels are filled in every mode.
 */
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using PVP;
using UnityEngine;

public class PVPResultModeTeam : PVPResultModeBase
{
    public List<UILabel> _level;
    public GameObject _pvpBattleOffset;

    public GameObject _freeMatchOffset;
    public UILabel _freeMatchKill;
    public UILabel _freeMatchDeath;

    public override void Setup(ScoreData data, eBattleModeType mod, bool isMine, int ranking, bool IsWin, int level)
    {
        base.Setup(data, mod, isMine, ranking, IsWin);

        SetLevel(_level,level);
        SetNickName(_nickName, data.name);
        SetFace(data.statusInfo._unitName, _face_offset);
        SetWinBackground(IsWin);
        SetMatchModeOffset(mod);
        SetFreeMatch(data);
      
    }

    private void SetMatchModeOffset(eBattleModeType mod)
    {
        // This list includes the friendship random mode but not the league modes. The base
        // SetKillDeath list includes the league modes and not the friendship one.
        var isFreeMatch = mod == eBattleModeType.Warrior_Hall_FreeMatch_AttDef ||
                          mod == eBattleModeType.Warrior_Hall_FreeMatch_Domin ||
                          mod == eBattleModeType.Warrior_Hall_Friendship_Random;

        BLUtils.SetGameObjectActive(_pvpBattleOffset, !isFreeMatch);
        BLUtils.SetGameObjectActive(_freeMatchOffset, isFreeMatch);
    }

    //프리매치 킬/데스
    private void SetFreeMatch(ScoreData data)
    {                  
        BLUtils.SetLabelText(_freeMatchKill, string.Format("{0}", data.killCount));
        BLUtils.SetLabelText(_freeMatchDeath, string.Format("{0}", data.deathCount));
    }
}
