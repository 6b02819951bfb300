using UnityEngine;

/// <summary>
/// One row of the arena's challenge or ranking grid: the rival of _ChallengeData or the ranked
/// player of _RankingData; its buttons hand the row's data to the lobby.
/// </summary>
public class UIArenaGridModel : UIDataModel.UIGridBaseItem
{
	public UILabel _rank;
	public UILabel _nickName;
	public UILabel _level;
	public UILabel _guildName;
	public UILabel _vipLevel;

	private UIArenaGridData _data;

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		_data = data as UIArenaGridData;

		if (_data._DataType == eArenaGridType.challenge)
			SetLabels(_data._ChallengeData._info.rank_now, _data._ChallengeData._info.nickname, _data._ChallengeData._info.level, _data._ChallengeData._info.guild_name, _data._ChallengeData._info.vip_level);
		else
			SetLabels(_data._RankingData._info.rank_now, _data._RankingData._info.nickname, _data._RankingData._info.level, _data._RankingData._info.guild_name, _data._RankingData._info.vip_level);
		return 0;
	}

	void SetLabels(int rank, string nickName, int level, string guildName, int vipLevel)
	{
		BLUtils.SetLabelText(_rank, BLUtils.SetCommaString(rank));
		BLUtils.SetLabelText(_nickName, nickName);
		BLUtils.SetLabelText(_level, BLUtils.GetLevelString(level));
		BLUtils.SetLabelText(_guildName, GuildHelper.GetDisplayGuildName(guildName, _guildName));
		BLUtils.SetLabelText(_vipLevel, vipLevel.ToString());
	}

	public void BtnChallenge()
	{
		_data._OnBtnChallenge(_data);
	}

	public void BtnAddFriend()
	{
		_data._OnBtnAddFriend(_data);
	}
}
