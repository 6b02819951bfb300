/*
 * Tag-match variant of the hero slot: it keeps the PVP player info passed to Setup and takes its
 * cooldown from the tag match rule table instead.
 */
using UnityEngine;
using DataTable;
using PVP;

public class UIPVPTagHeroInfo : UIDataModel.UIPVEHeroInfo
{
	public void Setup(Unit unit, bool isLeader, PlayerInfo info)
	{
		Setup(unit, isLeader, eUnitSlotPos.None);
		_playerInfo = info;
	}

	public PlayerInfo GetPVPPlayerInfo()
	{
		return _playerInfo;
	}

	public override void StartCoolTime()
	{
		int totalSec = GameData.GetTable<DataTable.PvpTagMatchRule>().GetValueCooltime();
		_coolTimeSlider.StartCoolTime(totalSec, _leader);
	}

	private PlayerInfo _playerInfo;
}
