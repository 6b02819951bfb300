/*
 * One row of a ranked PVP result grid that has no teams. Setup runs the base result setup, then
 * fills the nickname, hero face, ranking marker and number, and the level labels. The team flag is
 * always set off.
 */
using System.Collections.Generic;
using PVP;
using UnityEngine;

public class PVPResultGridModelDeath : PVPResultModeBase
{
    public List<GameObject> _rankings;
    public UILabel _rankingNumber;
    public List<UILabel> _levelLabel;
    public override void Setup(ScoreData data, eBattleModeType mod, bool isMine, int ranking, bool IsWin, int level)
    {
        base.Setup(data, mod, isMine, ranking, IsWin, 0);

        SetNickName(_nickName, data.name);
        SetFace(data.statusInfo._unitName, _face_offset);

        SetRanking(ranking);

        SetLevel(_levelLabel, level);
    }

    protected override void SetTeamColorFlag(ScoreData data)
    {
        _MVPFlagColor.Setup(false, null);
    }

    private void SetRanking(int ranking)
    {
        _rankings.ForEach(obj => obj.SetActive(false));
        // Ranking is 1-based: ranking 1 activates _rankings[0]. A ranking of 0, or one above the
        // list count, is out of range.
        _rankings[ranking - 1].SetActive(true);
        BLUtils.SetLabelText(_rankingNumber, string.Format("{0}", ranking));
    }
}
