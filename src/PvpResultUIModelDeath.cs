/*
 * Inspector-filled view for the deathmatch result, with ranking labels, the user row prefab and
 * its slot list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPResultUIModelDeath : PVPResultUIModelBase
{
    public UITweenScore _totalRanking;
    public UILabel _totalRankChange;

    public UILabel _playRanking;

    public GameObject _userInfoPrefab;
    public List<UserInfoOffset> _userInfoOffsetList;
}
