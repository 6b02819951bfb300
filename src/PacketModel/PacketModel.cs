/*
 * Holds plain serializable records of ranking, team-match, tutorial, dungeon, VIP, profile and
 * verification values as public fields, with no logic besides copying. Every class offers
 * ShallowCopy built on MemberwiseClone, and because each field is a number or a string, a copy can
 * be edited without touching the original.
 */
namespace PacketModel {
	using System;

	/// <summary>
	/// Serializable opts the type into field-based runtime serialization, and none of its fields is
	/// excluded.
	/// </summary>
	[Serializable]
	public class TeamMatchPvpUserInfo {
		public int server_idx;
		public long auth_idx;
		public int teammatch_now_rank_grade;
		public int teammatch_late_rank_grade;
		public int teammatch_rp;
		public int teammatch_continue_win;
		public int teammatch_max_continue_win;
		public int teammatch_weekly_win;
		public int teammatch_weekly_lose;
		public int teammatch_total_win;
		public int teammatch_total_lose;
		public int teammatch_weekly_game_count;
		public int teammatch_total_game_count;
		public long teammatch_rank;
		public float teammatch_win_late;
		public long teammatch_total_count;
		public int teammatch_reward_notice;
		public int teammatch_rank_grade_notice;
		public long count;

		/// <summary>
		/// Returns object, so callers must cast the result back to TeamMatchPvpUserInfo before
		/// reading its fields.
		/// </summary>
		public object ShallowCopy() {
			return this.MemberwiseClone();
		}
	}

	[Serializable]
	public class TopRanking {
		public int server_idx;
		public long auth_idx;
		public string nickname;
		public int level;
		public int rank_grade;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		/// <summary>
		/// A ShallowCopy shares this string reference, but assigning a new string on the copy
		/// leaves this instance untouched.
		/// </summary>
		public string guild_name;
		public int ap;
		public int bp;
		public int rp;
		public int delegate_hero_index;
		public int vip_level;
		public int hero_star;
		public int hero_grade;
		public int skin_idx;
		public int rank;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class TutorialClearList {
		public int tutorial_idx;
		public int is_complete;
		public object ShallowCopy()
		{
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class UnderDungeonInfo {
		public int clear_stage_idx;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class UnderDungeonSearchInfo {

		public int search_status;
		public int search_enable_count;
		public int remain_time;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}

	[Serializable]
	public class UserInfoView {
		public string nickname;
		public int level;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}
	[Serializable]
	public class VipInfo {

		public int gold_count;
		public int stamina_count;
		public int arena_count;
		public int skill_buy_count;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}
	[Serializable]
	public class VipRewardInfo {
		public int vip_level;
		public int arrive_reward;
		public int package_reward;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}
	[Serializable]
	public class XignCodeSeed {
		/// <summary>
		/// Like the other string fields, this is copied by reference; strings cannot change in
		/// place, so the shared reference does not tie copy and original together.
		/// </summary>
		public string Seed;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}
	[Serializable]
	public class XignCodeVerify {
		public int Result;
		public object ShallowCopy() {
			return MemberwiseClone();
		}
	}
}
