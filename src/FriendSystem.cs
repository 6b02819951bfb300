/// <summary>
/// Copies server packet data into client-side holders. PvpUserInfo takes one set of PvP stats from
/// either a deathmatch or a tagmatch packet. The Sub* friend classes copy their packet's base
/// fields onto themselves and also build a UIDataModel.FriendInfo in _info for display code. Each
/// copy method overwrites fields in place, so an instance can be refilled from a newer packet. On
/// the friend classes, SetBase must run before _info is read, since _info stays null until then.
/// </summary>
public class PvpUserInfo
{
	public long auth_Idx;

	public int server_idx;

	public int now_rank_grade;

	public int late_rank_grade;

	public int score;

	public int continue_win;

	public int max_continue_win;

	public int weekly_win;

	public int weekly_lose;

	public int total_win;

	public int total_lose;

	public int weekly_game_count;

	public int total_game_count;

	public long rank;

	public int win_late;

	public int weekly_total_rank_count;

	public int reward_notice;

	public int rank_grade_notice;

	public long total_rank_count;

	/// <summary>
	/// Maps deathmatch fields onto the shared stats: the packet's bp becomes score, and its weekly
	/// kill and death counts fill weekly_win and weekly_lose. A null packet leaves every field
	/// unchanged. continue_win is not set here, so it keeps any earlier value.
	/// </summary>
	public void Set(PacketModel.DeathMatchPvpUserInfo info)
	{
		if (info == null)
		{
			return;
		}
		this.auth_Idx = info.auth_idx;
		this.server_idx = info.server_idx;
		this.score = info.deathmatch_bp;
		this.weekly_win = info.deathmatch_weekly_kill;
		this.weekly_lose = info.deathmatch_weekly_death;
		this.weekly_game_count = info.deathmatch_weekly_game_count;
		this.total_game_count = info.deathmatch_total_game_count;
		this.rank = info.deathmatch_rank;
		this.win_late = info.deathmatch_win_late;
		this.reward_notice = info.deathmatch_reward_notice;
		this.total_rank_count = info.count;
		this.weekly_total_rank_count = (int)info.deathmatch_total_count;
	}

	/// <summary>
	/// Same mapping for tagmatch, with ap as score; unlike the deathmatch overload it also sets
	/// continue_win.
	/// </summary>
	public void Set(PacketModel.TagMatchPvpUserInfo info)
	{
		if (info == null)
		{
			return;
		}
		this.auth_Idx = info.auth_idx;
		this.server_idx = info.server_idx;
		this.score = info.tagmatch_ap;
		this.continue_win = info.tagmatch_continue_win;
		this.weekly_win = info.tagmatch_weekly_kill;
		this.weekly_lose = info.tagmatch_weekly_death;
		this.weekly_game_count = info.tagmatch_weekly_game_count;
		this.total_game_count = info.tagmatch_total_game_count;
		this.rank = info.tagmatch_rank;
		this.win_late = info.tagmatch_win_late;
		this.reward_notice = info.tagmatch_reward_notice;
		this.total_rank_count = info.count;
		this.weekly_total_rank_count = (int)info.tagmatch_total_count;
	}
}

public class SubFriendList : PacketModel.FriendList
{
	public void SetBase(SubFriendList info)
	{
		this.friend_auth_idx = info.friend_auth_idx;
		this.friend_type = info.friend_type;
		this.export_point = info.export_point;
		this.import_point = info.import_point;
		this.nickname = info.nickname;
		this.delegate_hero_idx = info.delegate_hero_idx;
		this.level = info.level;
		this.login_time = info.login_time;
		// _info is rebuilt on each call, so a reference to the previous FriendInfo no longer
		// tracks this object. vip_level and guild_name go only into _info, not onto this object's
		// own fields.
		this._info = new UIDataModel.FriendInfo();
		this._info._authIdx = info.friend_auth_idx;
		this._info._type = (eFriendInfoType)info.friend_type;
		this._info.export_point = info.export_point;
		this._info.import_point = info.import_point;
		this._info._name = info.nickname;
		this._info._leaderUnit = (eUnitName)info.delegate_hero_idx;
		this._info._teamLv = info.level;
		this._info._loginTime = info.login_time;
		this._info._vipLevel = info.vip_level;
		this._info._guildName = info.guild_name;
	}

	public UIDataModel.FriendInfo _info;
}

public class SubFriendRecommList : PacketModel.FriendRecommList
{
	public void SetBase(PacketModel.FriendRecommList info)
	{
		this.auth_idx = info.auth_idx;
		this.nickname = info.nickname;
		this.delegate_hero_idx = info.delegate_hero_idx;
		this.level = info.level;
		this.login_time = info.login_time;
		// Recommended entries have no friend type or points here, so those _info fields are not
		// set by this method.
		this._info = new UIDataModel.FriendInfo();
		this._info._authIdx = info.auth_idx;
		this._info._name = info.nickname;
		this._info._leaderUnit = (eUnitName)info.delegate_hero_idx;
		this._info._teamLv = info.level;
		this._info._loginTime = info.login_time;
		this._info._vipLevel = info.vip_level;
	}

	public UIDataModel.FriendInfo _info;
}

public class SubFriendWaitList : PacketModel.FriendWaitList
{
	public void SetBase(PacketModel.FriendRecommList info)
	{
		this.auth_idx = info.auth_idx;
		this.nickname = info.nickname;
		this.delegate_hero_idx = info.delegate_hero_idx;
		this.level = info.level;
		this.login_time = info.login_time;
		this._info = new UIDataModel.FriendInfo();
		this._info._authIdx = info.auth_idx;
		this._info._name = info.nickname;
		this._info._leaderUnit = (eUnitName)info.delegate_hero_idx;
		this._info._teamLv = info.level;
		this._info._loginTime = info.login_time;
		this._info._vipLevel = info.vip_level;
	}

	public UIDataModel.FriendInfo _info;
}
