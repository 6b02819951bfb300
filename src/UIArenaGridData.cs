/*
 * Holds one row of the arena list: its type, ranking or challenge packet, online value, and
 * challenge and add-friend handlers that receive the row.
 */
using System;
using UnityEngine;
using QueryForm;

public class UIArenaGridData
{
	public Action<UIArenaGridData> _OnBtnChallenge { get; set; }
	public Action<UIArenaGridData> _OnBtnAddFriend { get; set; }
	public eArenaGridType _DataType { get; set; }
	public PacketModel.SubAsyncBestPvpTopList _RankingData { get; set; }
	public PacketModel.SubAsyncBestPvpChallengeList _ChallengeData { get; set; }
	public int _OnLine { get; set; }
}
