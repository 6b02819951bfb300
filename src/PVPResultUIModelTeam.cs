/*
 * Holds inspector-set references for the team PVP result screen: per-team-colour offsets, the
 * match reward toggle, the user info prefab and offsets, and the free-match and league coin
 * displays.
 */
using UnityEngine;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;


public class PVPResultUIModelTeam : PVPResultUIModelBase
{
	[System.Serializable]
	public struct WinTeam
	{
		public E_Team.Enum	_teamColor;
		public GameObject	_offset;
	}

	public	List<WinTeam>			_winTeamList;
	public	UIButtonToogle			_matchRewardToogle;
	public	GameObject				_userInfoPrefab;
	public	List<UserInfoOffset>	_userInfoOffsetList;

	public UIButtonToogle	_freeMatchCoinToogle;
	public UITweenScore		_freeMatchCoinGetCount;

	public UIButtonToogle	_leagueCoinToogle;
	public UILabel			_leagueCoinFullText;

}
