/*
 * Holds PVP and ranking state built from server response strings. Each loader first hands its
 * string to Parser.SetupData and then pulls typed objects through Parser getters, so those getters
 * only see the response loaded last. Several loaders also forward items or member data to
 * QueryData._HeroInfo. Ranking responses land in _pvpRankList and are filtered and sorted into
 * _rankList by SetupRankList. The Is/Can checks read PvpInfoList entries and combine in IsPvpNoti,
 * which IsNoti runs over the arena list.
 */
using System;
using System.Collections.Generic;
using DataForm;
using PacketModel;

namespace QueryForm
{
	public class Pvp
	{
		public List<PvpInfoList> _pvpInfoList = new List<PvpInfoList>();
		/// <summary>
		/// After a load that contains an Arena_Main entry, this points at the same list object as
		/// _pvpInfoList; a load without one leaves the previous list here.
		/// </summary>
		public List<PvpInfoList> _pvpArenaList = new List<PvpInfoList>();
		public PvpUserInfo _pvpUserInfo = new PvpUserInfo();
		public List<FriendPvpList> _pvpInviteFriendPlayerList = new List<FriendPvpList>();
		public List<FriendPvpList> _pvpInviteGuildPlayerList = new List<FriendPvpList>();
		/// <summary>
		/// Filtered, rank-sorted view of _pvpRankList for the mode of the last DeathMatch, TagMatch
		/// or TeamMatch ranking load; it is cleared and rebuilt on each of those loads.
		/// </summary>
		public List<SubTopRanking>      _rankList      = new List<SubTopRanking>();

		public List<SubTopRanking> _pvpMatchFriendRankList = new List<SubTopRanking>();
		public List<SubTopRanking> _pvpMatchGuildRankList = new List<SubTopRanking>();

		public TopRanking		   _otherServerUserInfo;
		public RankingInfos		   _otherServerUserRankInfo;
	
		/// <summary>
		/// Unfiltered rows from the last ranking response; each load replaces it wholesale rather
		/// than appending.
		/// </summary>
		private List<TopRanking>   _pvpRankList   = new List<TopRanking>();

		public List<PvpFreeHeroList> _freeHeroList;
		public PvpFreeHeroBuyItemList _freeHeroBuyPieceInfo;

        /// <summary>
        /// Stays null until SetPvpInfoList runs, which GetLeagueSeasonTimeInfo and the season check
        /// treat as no season data.
        /// </summary>
        public List<LeagueSeasonTimeInfo> _seasonTimeInfo;
		public List<PvpLeagueBeforeSeasonTopRank> _leagueBeforeSeasonTopRank;
		/// <summary>
		/// Written by both SetPvpInfoList and BeforeSeasonTopRank, so it holds whichever of those
		/// responses was loaded last.
		/// </summary>
		public PvpLeagueUserInfo         		_pvpLeagueBeforeMineInfo;
        public PvpLeagueUserInfo _pvpLeagueMineInfo;
		public PvpLeagueUserReceiveCheck    _pvpLeageueReceiveCheck;


        /// <summary>
        /// Every getter in this method reads the response set up here, so no other loader may call
        /// Parser.SetupData between these steps.
        /// </summary>
        public void SetPvpInfoList(string data)
        {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			SetPvpInfo();
            _seasonTimeInfo = Parser.GetLeagueSeasonTimeInfoList();
            _pvpLeageueReceiveCheck = Parser.GetPvpLeagueUserReceiveCheck();
            _pvpLeagueBeforeMineInfo = Parser.GetPvpLeagueUserInfo();
        }

        public void SetPvpInfo()
        {
            _pvpInfoList = Parser.GetPVPList();
            if (_pvpInfoList.Find((o) => o.Pvp_Type_Idx == (int)eBattleModeType.Arena_Main) != null)
            {
                _pvpArenaList = _pvpInfoList;
            }
        }

        /// <summary>
        /// Returns null both when season data was never loaded and when no entry matches the type;
        /// CanEnterSeasonContent treats either case as open.
        /// </summary>
        public LeagueSeasonTimeInfo GetLeagueSeasonTimeInfo(eBattleModeType type)
        {
            if (_seasonTimeInfo == null)
                return null;

            return _seasonTimeInfo.Find((o) => o.pvp_type_idx == (int)type);
        }

        public void SetDeathMatchRankingList(string data)
        {
            Parser.SetupData(data);
            _pvpRankList = Parser.GetTopRankList();

			// A new PvpUserInfo replaces the object rather than reusing the instance from an
			// earlier mode's load.
			_pvpUserInfo = new PvpUserInfo();
            _pvpUserInfo.Set(Parser.GetDeathMatchPvpUserInfo());
            SetupRankList(eBattleModeType.Arena_DeathMatch);
        }

        public void SetTagMatchRankingList(string data)
        {
            Parser.SetupData(data);
            _pvpRankList = Parser.GetTopRankList();

			_pvpUserInfo = new PvpUserInfo();
            _pvpUserInfo.Set(Parser.GetTagMatchPvpUserInfo());
            SetupRankList(eBattleModeType.Arena_TagMatch);
		}

        public void SetTeamMatchRankingList(string data)
        {
            Parser.SetupData(data);
            // Unlike the DeathMatch and TagMatch loads, this one leaves _pvpUserInfo untouched and
            // stores league user info instead, substituting an empty object when the response has
            // none so readers never get null.
            _pvpLeagueMineInfo = Parser.GetPvpLeagueUserInfo();

            if(_pvpLeagueMineInfo == null)
            {
                _pvpLeagueMineInfo = new PvpLeagueUserInfo();
            }

			_pvpRankList = Parser.GetTopRankList();

			// Rows are kept only if their point for Warrior_Hall_League_AttDef is positive.
			SetupRankList(eBattleModeType.Warrior_Hall_League_AttDef);
		}

        public void BeforeSeasonTopRank(string data)
        {
			Parser.SetupData(data);
            _pvpLeagueBeforeMineInfo        = Parser.GetPvpLeagueUserInfo();
			_leagueBeforeSeasonTopRank      = Parser.GetPvpLeagueBeforeSeasonTopRank();
		}

        /// <summary>
        /// Only loads the response into the parser; nothing is stored on this class, so later
        /// getters read it from Parser.
        /// </summary>
        public void SetPvpStart(string data)
        {
            Parser.SetupData(data);
        }

		/// <summary>
		/// Clears and refills the friend rank list with every row wrapped in SubTopRanking; unlike
		/// SetupRankList, no point filter is applied and the server order is kept.
		/// </summary>
		public void SetRankingInfoForFriend(string data)
		{
            Parser.SetupData(data);
			List<TopRanking> tempList = Parser.GetTopRankList();

            _pvpMatchFriendRankList.Clear();

            tempList.ForEach(delegate (TopRanking obj)
            {
                SubTopRanking subRankInfo = new SubTopRanking();
                subRankInfo.SetBase(obj);
                _pvpMatchFriendRankList.Add(subRankInfo);
            });
      
		}
		/// <summary>
		/// Works the same as the friend version but writes to the guild rank list.
		/// </summary>
		public void SetRankingInfoForGuild(string data)
		{
			Parser.SetupData(data);
			List<TopRanking> tempList = Parser.GetTopRankList();

			_pvpMatchGuildRankList.Clear();

			tempList.ForEach(delegate (TopRanking obj)
			{
                SubTopRanking subRankInfo = new SubTopRanking();
				subRankInfo.SetBase(obj);
				_pvpMatchGuildRankList.Add(subRankInfo);
			});

		}


		public void  SetRankingUserInfo(string data)
		{
            Parser.SetupData(data);
            _otherServerUserInfo        = Parser.GetTopRank();
            _otherServerUserRankInfo    = Parser.GetRankingInfos();
		}

		public void SetRankingNotice(string data)
		{

		}

		/// <summary>
		/// Items are applied as rewards before the member info update, and both steps read this one
		/// response.
		/// </summary>
		public void  SetLeagueRewardReceive(string data)
		{
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(),ItemUpdateType.Reward);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
		}

		public void SetRankingReward(string data)
		{
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void  SetRankingGradeNotice(string data)
		{
		}

		public void  SetRankingGradeReward(string data)
		{
            Parser.SetupData(data);
			QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		/// <summary>
		/// Returns the first entry whose Pvp_Type_Idx equals type, or null when none matches.
		/// </summary>
		public PvpInfoList FindPvpInfo(int type)
		{
			return _pvpInfoList.Find((obj) => obj.Pvp_Type_Idx == type);
		}

		public void SetPvpInviteFriendPlayerList(string data)
		{
			// 패딩이라 친구 없을 수 있음.
			if (string.IsNullOrEmpty(data))
				return;
			
            // An empty response returns before this point, leaving the previous friend list in
            // place; the guild loader below has no such guard.
            Parser.SetupData(data);
			_pvpInviteFriendPlayerList = Parser.GetPVPInvitePlayerList();
		}

		public void SetPvpInviteGuildPlayerList(string data)
		{
			Parser.SetupData(data);
			_pvpInviteGuildPlayerList = Parser.GetPVPInvitePlayerList();
		}

		/// <summary>
		/// Rebuilds _rankList from _pvpRankList for one mode. Null rows and rows without a positive
		/// point for that mode are skipped, and the rest are wrapped in SubTopRanking. Example:
		/// rows with points 0, 15 and 8 keep only the latter two.
		/// </summary>
		private void SetupRankList(eBattleModeType mode)
		{
			_rankList.Clear();
			_pvpRankList.ForEach(delegate (TopRanking obj)
			{
                if(IsValidRankScore(mode, obj))
				{
                    SubTopRanking subRankInfo = new SubTopRanking();
                    subRankInfo.SetBase(obj);
                    _rankList.Add(subRankInfo);
				}
			});

			// Sorts ascending by rank, so rank 1 comes first; List.Sort is not stable, so rows
			// with equal rank may come out in any order.
			_rankList.Sort((x, y) => x.rank.CompareTo(y.rank));
		}

		private bool IsValidRankScore(eBattleModeType mode, TopRanking rankInfo)
		{
			if(rankInfo == null)
			{
				return false;
			}

			return BLUtils.GetModePoint(rankInfo, mode) > 0;
		}

		public void PvpFreeHeroList(string data)
		{
			Parser.SetupData(data);
			_freeHeroList = Parser.PvpFreeHeroList();
		}

		public void  PvpFreeHeroBuyItemList(string data)
		{
			Parser.SetupData(data);
			// A positive change_item_index means the response consumed items, applied as Use.
			// Otherwise, including a null result, the member, skin and hero data in the response
			// are merged into the hero info.
			_freeHeroBuyPieceInfo = Parser.PvpFreeHeroBuyItemList();

			if (_freeHeroBuyPieceInfo != null && _freeHeroBuyPieceInfo.change_item_index > 0)
			{
				QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Use);
			}
			else
			{
				QueryData._HeroInfo.UpdateMemberInfo(null, 0);
				QueryData._HeroInfo.UpdateHeroSkinInfo(Parser.GetWeaponSkinList());
                QueryData._HeroInfo.AddHeroInfoDataList(
                    Parser.GetMemberHeroInfoList(),
                    Parser.GetHeroEquipList(),
                    Parser.GetHeroSkillList());
			}
		}

		/// <summary>
		/// Reads the hero from whatever response Parser holds at that moment, so call it right
		/// after PvpFreeHeroBuyItemList and before any other loader resets the parser.
		/// </summary>
		public HeroInfoData GetFreeHeroInfo()
		{
			return QueryData._HeroInfo.FindHero(Parser.GetMemberHeroInfo().hero_no);
		}

		public bool IsCompleteFreeHero()
		{
			// True when no purchase info is loaded or its change_item_index is 0.
			return _freeHeroBuyPieceInfo == null || _freeHeroBuyPieceInfo.change_item_index == 0;
		}

        /// <summary>
        /// Arena_Main is always allowed, and a max_play_count of 0 means no limit; otherwise some
        /// plays must remain. Example: max 5 with 4 played leaves 1, which gives true; with 5
        /// played it leaves 0, which gives false.
        /// </summary>
        public bool IsEnoughCount(PvpInfoList info)
        {
            if (info.Pvp_Type_Idx == (int)eBattleModeType.Arena_Main)
                return true;

			if (info.max_play_count == 0)
				return true;

            return info.max_play_count - info.contents_count > 0;
        }


		public bool IsContentLevelOpen(PvpInfoList info)
		{
            // A mode with no row in the open-contents table gets an open level of 0.
            Model.TeamLevel_Open_Contents pvpModeInfo = GameData.GetTable<DataTable.TeamLevelOpenContents>().GetData((eBattleModeType)info.Pvp_Type_Idx);
			int openLevel = pvpModeInfo != null ? pvpModeInfo.Open_Team_Level : 0;
            return QueryData._HeroInfo._MemberInfo.level >= openLevel;
        }

        /// <summary>
        /// A mode with no season entry counts as enterable; when an entry exists, only a
        /// season_on_off of 1 allows entry.
        /// </summary>
        public bool CanEnterSeasonContent(PvpInfoList info)
		{
			if(GetLeagueSeasonTimeInfo((eBattleModeType)info.Pvp_Type_Idx) == null)
			{
				return true;
			}

			if(GetLeagueSeasonTimeInfo((eBattleModeType)info.Pvp_Type_Idx).season_on_off != 1)
			{
				return false;
			}

			return true;
		}

        public bool IsOpenTime(PvpInfoList info)
		{
			eWeek       curDayOfWeek	= BLUtils.GetDayIdx(DateTime.Now);
			DateTime    startDate       = BLUtils.UnixTimeStampToLocalDateTimeForDB(info.Pvp_Start_Unix_Time);
            DateTime    endDate       = BLUtils.UnixTimeStampToLocalDateTimeForDB(info.Pvp_End_Unix_Time);
			bool        isWeek			= false;
			bool        isDate			= false;

			// Both day indices must be nonzero to restrict by weekday. The window is inclusive and
			// does not wrap, so start 2 and end 5 allow days 2 through 5 only.
			if(info.pvp_open_start_day_idx != 0 && info.pvp_open_end_day_idx != 0)
			{
				isWeek = (int)curDayOfWeek >= info.pvp_open_start_day_idx && (int)curDayOfWeek <= info.pvp_open_end_day_idx;
			}
			else
			{
				isWeek = true;
			}

			// The check is inclusive at both ends, against the start and end unix times converted
			// to local time.
			isDate = startDate <= DateTime.Now && DateTime.Now <= endDate;

      return isWeek && isDate;
		}

		/// <summary>
		/// Returns true as soon as any entry of _pvpArenaList passes IsPvpNoti; an empty list gives
		/// false.
		/// </summary>
		public bool IsNoti(eBattleModeType type)
		{
            foreach (PacketModel.PvpInfoList pvpInfo in _pvpArenaList)
			{
                if (IsPvpNoti(pvpInfo))
                    return true;
            }

			return false;
		}

        public bool IsPvpNoti(PvpInfoList info)
		{
            eBattleModeType contentsType = (eBattleModeType)info.Pvp_Type_Idx;

			//	영웅의 전당 활동량 보상이 없어짐다 noti 메시지 제거
            if (contentsType == eBattleModeType.Warrior_Hall_League_Main || contentsType == eBattleModeType.Warrior_Hall_FreeMatch_Main)
                return false;

			// Modes with no play limit never notify.
			if (info.max_play_count == 0)
            {
                return false;
            }

            bool isJoinCount = info.max_play_count == 0 || info.max_play_count - info.contents_count > 0;

			// A notification is raised only when the mode is level-open, its season allows entry,
			// the current time is in its window and plays remain.
			return IsContentLevelOpen(info) && CanEnterSeasonContent(info) && IsOpenTime(info) && isJoinCount;
        }
	}
}
