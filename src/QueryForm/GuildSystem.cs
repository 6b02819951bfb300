/*
 * Keeps the client's cache of guild state and fills it from guild-related server responses. Each
 * handler that takes a data string first passes it to SetParser, which loads it into Parser and
 * refreshes member info. The handler then reads only the sections that response carries into the
 * matching fields, and leaves the rest of the cache as it was. Guild info refreshes go through
 * UpdateGuildInfo, which snapshots the previous value so CheckGuildLevelUp can compare levels.
 * Survival and guild boss helpers search the cached lists, fall back to static tables when a boss
 * is not in the server list, and use per-fight counters reset by SetGuildBossStartInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;
using Model;
using PacketModel;
using Guild_Rules = DataTable.Guild_Rules;

namespace QueryForm
{
    /// <summary>
    /// Handlers write most fields directly. A field stays null until a response carrying its
    /// section has been handled, and each later handler replaces it with a new value instead of
    /// merging into it.
    /// </summary>
    public class GuildSystem
    {
        public List<GuildInfoList> _guildInfoList;
        public GuildInfoList _guildInfo;
        /// <summary>
        /// Snapshot of _guildInfo taken just before each refresh. CheckGuildLevelUp compares the
        /// new level against this snapshot.
        /// </summary>
        public GuildInfoList _oldGuildInfo;
        public List<GuildMemberInfoList> _guildMemberInfoList;
        public List<GuildMemberInfoListForLobby> _guildMemberInfoListForLobbyList;
        public GuildBanquetCheck _guildBanqueCheck;
        public GuildPositionBonusCheck _guildPositionBonusCheck;
        public List<GuildRequestList> _guildRequestList;
        public List<GuildInviteListForGuild> _guildInviteListForGuild;
        public GuildRecommandList _guildSearchList;
        public List<GuildRecommandList> _guildRecommandList;
        public List<GuildInviteListForUser> _guildInviteListForUserList;
        /// <summary>
        /// Created here and not reassigned anywhere in this class, so callers can read it without a
        /// null check.
        /// </summary>
        public List<WebSocketChat.OnLineUserInfo> _onLineGuilderUserInfo = new List<WebSocketChat.OnLineUserInfo>();
        List<MemberGuildBuff> _memberGuildBuffList;
        /// <summary>
        /// Assigning this property also pushes the list into QueryData._HeroInfo.SetupGuildBuff.
        /// Every handler that reloads buffs, and ClearGuildBuff, therefore updates the hero's
        /// applied buffs at the same moment as the cache.
        /// </summary>
        public List<MemberGuildBuff> _MemberGuildBuffList
        {
            set 
            {
                _memberGuildBuffList = value;
                QueryData._HeroInfo.SetupGuildBuff(_memberGuildBuffList);
            }
            get { return _memberGuildBuffList; }
        }

        public List<GuildDiaryList> _guildDiaryList;
        public List<GuildInviteRecommendList> _guildInviteRecommendList;
        public List<GuildMemberDonationCheck> _guildMemberDonationCheckList;
        public GuildMemberContributionReport _guildMemberContributionReport;
        public List<GuildWeeklyContributionRank> _guildWeeklyContributionRankList;
        public List<GuildTotalContributionRank> _guildTotalContributionRankList;

        public GuildTodayContributionReport _guildTodayContributionReport;
        public GuildLevelContribution _guildLevelContribution;
        public List<GuildMemberDonationCountReward> _guildMemberDonationCountRewardList;
        public GuildBanquetNoti _guildBanquetNoti;
        public GuildPositionBonusNoti _guildPositionBonusNoti;
        public GuildBonusScrambleNoti _guildBnousScrambleNoti;
        public GuildBonusNoti _guildBonusNoti;
        public GuildJoinRequestNoti _guildJoinRequestNoti;
        public GuildDonationRewardNoti _guildDonationRewardNoti;
        public List<GuildBonusPaymentInfo> _guildBonusPaymentInfoList;
        public List<GuildBonusScrambleList> _guildBonusScrambleList;
        public GuildBonusUserScrambleCount _guildBonusScramebleCount;
        public GuildBonusUserScrambleGetInfo _guildBonusScramebleGetInfo;
        public List<GuildScrambleGetRank> _guildScrambleGetRank;
        public List<GuildBonusPaymentInfo> _guildBonusPaymentBuyList;
        public List<GuildBonusOpenInfo> _guildBonusOpenInfoList;
        public GuildBonusJackpotOpenInfo _guildBonusJackpotOpenInfo;
        public List<GuildBonusGetRank> _guildBonusGetRankList;
        public GuildBonusGetNow _guildBonusReward;
        public GuildBonusGetNow _guildBonusJackpotReward;

        public GuildArenaInfo _guildArenaInfo;
        public List<GuildArenaHero> _guildArenaHeroList;
        public List<GuildArenaEnemyHero> _guildArenaEnemyHeroList;
        public GuildArenaMeAndEnemyNowRank _guildSurvivalRank;
        public GuildInfoEnemyList _guildSurvivalEnemyGuildInfo;
        public GuildArenaEnemyMemberInfo _guildSurvivalEnemyUserInfo;

        public List<GuildArenaGuildRankTop> _guildSurvivalGuildTopRank;
        public GuildArenaMyGuildRank _guildSurvivalMyGuildRank;
        public List<GuildArenaMemberRankTop> _guildSurvivalUserTopRank;
        public GuildArenaMyRank _guildSurvivalMyRank;
        public GuildArenaFinishGsp _guildSurvivalFinishGSP;
        public List<GuildArenaFinishRewardItem> _guildSurvivalRewardItem;
        public GuildInfoListForMainLobby _guildInfoListForMainLobby;

        public GuildNotice _guildNoticeForRedAlarm;

        /// <summary>
        /// Own survival heroes. SetupHeroInfo rebuilds this as a new array, and it stays null until
        /// GuildSurvivalLobbyInfo has run.
        /// </summary>
        SurvivalHeroInfo[] _survivalHeroInfo;
        /// <summary>
        /// Enemy survival heroes. SetupEnemyHeroInfo clears and refills this same list instance, so
        /// a reference obtained from GetEnemyList also shows later refreshes.
        /// </summary>
        List<SurvivalHeroInfo> _survivalEnemyHeroInfos = new List<SurvivalHeroInfo>();

        public List<GuildBossList> _guildBossList;
        public GuildBossDateInfo _guildBossDateInfo;
        public GuildBossUserInfo _guildBossUserInfo;
        public GuildBossDamageRank _guildBossMyRank;
        public List<GuildBossDamageRank> _guildBossDamageRank;
        public List<GuildAwakeningBossDamageRank> _guildAwakeningBossDamageRank;
        public GuildBossWeeklyRecommendHeroInfo _guildBossWeeklyRecommendHeroInfo;
        public List<GuildBossClearRewardUserInfo> _guildBossClearRewardUserInfo;
        public GuildBossAwakeningAppear _guildBossAwakeningAppear;
        public GuildBossFinishInfo _guildBossFinishInfo;
        /// <summary>
        /// Battle and day index of the boss fight being started, set by SetGuildBossStartInfo.
        /// GetBossHP and IsSaturdayBoss read them.
        /// </summary>
        public int _startedGuildBossBattleIdx;
        public int _startedGuildBossDayIdx;
        public int _finishedGuildBossHpMax;
        /// <summary>
        /// Reset to 0 by SetGuildBossStartInfo at the start of each boss fight.
        /// </summary>
        public int _clientDamage;
        public bool _isCurrentAllClear;
		/// <summary>
		/// Latch used by IsAwakeningBossAppear so that an awakening boss scheduled for today is
		/// reported only once.
		/// </summary>
		public bool _isAwakening;
		public int _guildBossCurrentPhase;
		/// <summary>
		/// Awakening items used during the current fight. UseWakeShiledCnt increments it, and
		/// SetGuildBossStartInfo resets it to 0.
		/// </summary>
		public int _useAwakeItemCnt;

        public GuildSystem()
        {

        }

        /// <summary>
        /// The Parser getters take no arguments, so they read whatever SetupData last received.
        /// Every handler must therefore call this before reading any section. It also calls
        /// UpdateMemberInfo(null, 0) on each response, so every handler below gets that member
        /// refresh as well.
        /// </summary>
        void SetParser(string data)
        {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
        }

        /// <summary>
        /// Clears only the main-lobby summary. Guild info, the member list and all other cached
        /// data keep their values.
        /// </summary>
        public void WithDraw()
        {
			_guildInfoListForMainLobby = null;
        }

        /// <summary>
        /// Returns null when the player's auth_idx is not in the list. Requires
        /// _guildMemberInfoList to have been loaded by GuildBaseUpdate first, because Find is
        /// called on it directly.
        /// </summary>
        public GuildMemberInfoList GetMyMemberInfo()
        {
            return _guildMemberInfoList.Find(o => o.auth_idx == QueryData._HeroInfo._MemberInfo.auth_idx);
        }

        /// <summary>
        /// Creating a guild returns both guild info and the member list, so the full base update
        /// runs.
        /// </summary>
        public void GuildCreate(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfo(string data)
        {
            SetParser(data);
            UpdateGuildInfo();
        }

        /// <summary>
        /// Guild info is refreshed first, which also snapshots the old info for level comparison.
        /// The lobby member list, the notification flags and the buff list follow. Assigning the
        /// buff list through the property also applies the buffs to the hero. The bonus
        /// notifications are read last.
        /// </summary>
        public void GuildLobbyInfo(string data)
        {
            SetParser(data);
            UpdateGuildInfo();
            _guildMemberInfoListForLobbyList = Parser.GuildMemberInfoForLobbyList();
            _guildBanquetNoti = Parser.GuildBanquetNoti();
            _guildPositionBonusNoti = Parser.GuildPositionBonusNoti();
            _guildJoinRequestNoti = Parser.GuildJoinRequestNoti();
            _guildDonationRewardNoti = Parser.GuildDonationRewardNoti();
            _MemberGuildBuffList = Parser.MemberGuildBuff();
            UpdateGuildBnousNoti();
        }

        /// <summary>
        /// Goes through the property with an empty list, so the hero's guild buffs are reset as
        /// well, not just the cache.
        /// </summary>
        public void ClearGuildBuff()
        {
            _MemberGuildBuffList = new List<MemberGuildBuff>();
        }

        /// <summary>
        /// Refreshes the bonus scramble and bonus notification flags. Every bonus handler and the
        /// lobby handler call this, so those flags stay current after any bonus action.
        /// </summary>
        void UpdateGuildBnousNoti()
        {
            _guildBnousScrambleNoti = Parser.GuildBonusScrambleCheck();
            _guildBonusNoti = Parser.GuildBonusNoti();
        }

        public void GuildJoinDirect(string data)
        {
            SetParser(data);
            UpdateGuildInfo();
        }

        /// <summary>
        /// Only parses the response. No cached field changes, because a pending request does not
        /// alter guild info.
        /// </summary>
        public void GuildJoinRequest(string data)
        {
            SetParser(data);
        }

        /// <summary>
        /// Accepting a join request changes the member list, so the full base update runs. Then the
        /// pending request list is reloaded without the accepted entry.
        /// </summary>
        public void GuildJoinRequestAccept(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
            _guildRequestList = Parser.GuildRequestList();
        }

        public void GuildJoinRequestRefuse(string data)
        {
            SetParser(data);
            _guildRequestList = Parser.GuildRequestList();
        }

        public void GuildJoinInvite(string data)
        {
            SetParser(data);
            _guildInviteListForGuild = Parser.GuildInviteListForGuild();
        }

        public void GuildJoinInviteAccept(string data)
        {
            SetParser(data);
            UpdateGuildInfo();
        }

        /// <summary>
        /// Refreshes the player's own invite list. The invite-for-guild list used by the guild side
        /// is not touched.
        /// </summary>
        public void GuildJoinInviteRefuse(string data)
        {
            SetParser(data);
            _guildInviteListForUserList = Parser.GuildInviteListForUser();
        }

        public void GuildJoinInviteCancel(string data)
        {
            SetParser(data);
            _guildInviteListForGuild = Parser.GuildInviteListForGuild();
        }

        public void GuildSearch(string data)
        {
            SetParser(data);
            _guildSearchList = Parser.GetGuildSearchList();
        }

        /// <summary>
        /// Leaving the guild still runs GuildBaseUpdate, so _guildInfo takes whatever the response
        /// carries. HaveGuild then reports from that value.
        /// </summary>
        public void GuildWithdraw(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildBanish(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        /// <summary>
        /// Loads base info plus both the pending request and sent invite lists that the management
        /// screen shows.
        /// </summary>
        public void GuildManagementInfo(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
            _guildRequestList = Parser.GuildRequestList();
            _guildInviteListForGuild = Parser.GuildInviteListForGuild();
        }

        public void GuildDiaryList(string data)
        {
            SetParser(data);
            _guildDiaryList = Parser.GuildDiaryList();
        }

        /// <summary>
        /// Member position, emblem, introduction, join type, notice, open type, handover and
        /// dissolution all return full guild info and members, so each of them runs
        /// GuildBaseUpdate.
        /// </summary>
        public void GuildInfoModifyMemberPosition(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfoModifyEmblem(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfoModifyIntroduce(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfoModifyJoinType(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfoModifyNotice(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildInfoModifyOpenType(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildHandover(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        public void GuildDissolution(string data)
        {
            SetParser(data);
            GuildBaseUpdate();
        }

        /// <summary>
        /// Reads the whole donation and contribution set, including the donation-count reward list.
        /// Guild info is not refreshed here.
        /// </summary>
        public void GuildDevelopmentInfo(string data)
        {
            SetParser(data);
            _guildMemberDonationCheckList = Parser.GuildMemberDonationCheck();
            _guildMemberContributionReport = Parser.GuildMemberContributionReport();
            _guildWeeklyContributionRankList = Parser.GuildWeeklyContributionRank();
            _guildTotalContributionRankList = Parser.GuildTotalContributionRank();
            _guildTodayContributionReport = Parser.GuildTodayContributionReport();
            _guildLevelContribution = Parser.GuildLevelContribution();
            _guildMemberDonationCountRewardList = Parser.GuildMemberDonationCountReward();
        }

        /// <summary>
        /// A donation can change guild experience, so guild info is refreshed as well. The banquet
        /// notification is also reread. Unlike the info and reward handlers, the donation-count
        /// reward list is not reread here.
        /// </summary>
        public void GuildMemberDonation(string data)
        {
            SetParser(data);
            UpdateGuildInfo();
            _guildMemberDonationCheckList = Parser.GuildMemberDonationCheck();
            _guildMemberContributionReport = Parser.GuildMemberContributionReport();
            _guildWeeklyContributionRankList = Parser.GuildWeeklyContributionRank();
            _guildTotalContributionRankList = Parser.GuildTotalContributionRank();
            _guildTodayContributionReport = Parser.GuildTodayContributionReport();
            _guildLevelContribution = Parser.GuildLevelContribution();
            _guildBanquetNoti = Parser.GuildBanquetNoti();
        }

        /// <summary>
        /// Same sections as GuildDevelopmentInfo. Guild info is not refreshed after claiming a
        /// donation reward.
        /// </summary>
        public void GuildMemberDonationReward(string data)
        {
            SetParser(data);
            _guildMemberDonationCheckList = Parser.GuildMemberDonationCheck();
            _guildMemberContributionReport = Parser.GuildMemberContributionReport();
            _guildWeeklyContributionRankList = Parser.GuildWeeklyContributionRank();
            _guildTotalContributionRankList = Parser.GuildTotalContributionRank();
            _guildTodayContributionReport = Parser.GuildTodayContributionReport();
            _guildLevelContribution = Parser.GuildLevelContribution();
            _guildMemberDonationCountRewardList = Parser.GuildMemberDonationCountReward();
        }

        /// <summary>
        /// Both temple info and buff upgrades reload the buff list through the property, which also
        /// reapplies the buffs to the hero.
        /// </summary>
        public void GuildTempleInfo(string data)
        {
            SetParser(data);
            _MemberGuildBuffList = Parser.MemberGuildBuff();
        }

        public void GuildMemberBuffUpgrade(string data)
        {
            SetParser(data);
            _MemberGuildBuffList = Parser.MemberGuildBuff();
        }

        public void GuildBanquetCheck(string data)
        {
            SetParser(data);
            _guildBanqueCheck = Parser.GuildBanquetCheck();
        }

        public void GuildBanquetGetReward(string data)
        {
            SetParser(data);
            _guildBanqueCheck = Parser.GuildBanquetCheck();
        }

        public void GuildPositionBonusCheck(string data)
        {
            SetParser(data);
            _guildPositionBonusCheck = Parser.GuildPositionBonusCheck();
        }

        public void GuildPositionBonusGet(string data)
        {
            SetParser(data);
            _guildPositionBonusCheck = Parser.GuildPositionBonusCheck();
        }

        /// <summary>
        /// The recommendation screen also shows incoming invites, so both lists are read from the
        /// same response.
        /// </summary>
        public void GuildRecommendList(string data)
        {
            SetParser(data);
            _guildRecommandList = Parser.GuildRecommandList();
            _guildInviteListForUserList = Parser.GuildInviteListForUser();
        }

        /// <summary>
        /// Shared by handlers whose response carries both guild info and the member list. Guild
        /// info is read first, so the old-info snapshot is taken before the member list changes.
        /// </summary>
        void GuildBaseUpdate()
        {
            UpdateGuildInfo();
            _guildMemberInfoList = Parser.GuildMemberInfoList();
        }

        public void GuildInviteRecommendList(string data)
        {
            SetParser(data);
            _guildInviteRecommendList = Parser.GuildInviteRecommendList();
        }

        public void GuildInviteSearch(string data)
        {
            SetParser(data);
            _guildInviteRecommendList = Parser.GuildInviteRecommendList();
        }

        /// <summary>
        /// Loads all survival lobby sections. It then turns the raw own and enemy hero lists into
        /// SurvivalHeroInfo objects, which the Find helpers below search.
        /// </summary>
        public void GuildSurvivalLobbyInfo(string data)
        {
            SetParser(data);
            _guildArenaInfo = Parser.GuildArenaInfo();
            _guildSurvivalEnemyGuildInfo = Parser.GuildInfoEnemyList();
            _guildSurvivalRank = Parser.GuildArenaMeAndEnemyNowRank();
            _guildArenaHeroList = Parser.GuildArenaHeroList();
            _guildArenaEnemyHeroList = Parser.GuildArenaEnemyHero();
            _guildSurvivalEnemyUserInfo = Parser.GuildArenaEnemyMemberInfo();

            SetupHeroInfo(_guildArenaHeroList);
            SetupEnemyHeroInfo(_guildArenaEnemyHeroList);
        }

        public void GuildArenaStart(string data)
        {
            SetParser(data);
        }

        /// <summary>
        /// Only the result sections are stored. Hero and enemy lists keep their pre-battle values
        /// until the next lobby or refresh call.
        /// </summary>
        public void GuildArenaFinish(string data)
        {
            SetParser(data);
            _guildSurvivalFinishGSP = Parser.GuildArenaFinishGsp();
            _guildSurvivalRewardItem = Parser.GuildArenaFinishRewardItem();
        }

        /// <summary>
        /// Replaces the enemy side and rankings only. The player's own hero list and
        /// _survivalHeroInfo are kept.
        /// </summary>
        public void GuildArenaEnemyRefresh(string data)
        {
            SetParser(data);
            _guildArenaInfo = Parser.GuildArenaInfo();
            _guildSurvivalEnemyGuildInfo = Parser.GuildInfoEnemyList();
            _guildSurvivalRank = Parser.GuildArenaMeAndEnemyNowRank();
            _guildArenaEnemyHeroList = Parser.GuildArenaEnemyHero();
            _guildSurvivalEnemyUserInfo = Parser.GuildArenaEnemyMemberInfo();
            SetupEnemyHeroInfo(_guildArenaEnemyHeroList);
        }

        public void GuildArenaRank(string data)
        {
            SetParser(data);
            _guildSurvivalGuildTopRank = Parser.GuildArenaGuildRankTop();
            _guildSurvivalMyGuildRank = Parser.GuildArenaMyGuildRank();
            _guildSurvivalUserTopRank = Parser.GuildArenaMemberRankTop();
            _guildSurvivalMyRank = Parser.GuildArenaMyRank();
        }

        #region 길드
        /// <summary>
        /// False when no guild info has been loaded or when guild_no is null or empty.
        /// </summary>
        public bool HaveGuild()
        {
            return 
                _guildInfo != null && 
                !string.IsNullOrEmpty(_guildInfo.guild_no);
        }

        /// <summary>
        /// The snapshot must be taken before the new info is read, otherwise CheckGuildLevelUp
        /// would compare the new value with itself. The guild chat tab is then refreshed.
        /// </summary>
        public void UpdateGuildInfo()
        {
            BackupGuildInfo();
            _guildInfo = Parser.GetGuildInfo();
            UIManager._Instance.UpdateGuildChattingTab();
        }

        /// <summary>
        /// Requires both _guildInfo and _oldGuildInfo to be set, which UpdateGuildInfo ensures.
        /// Example: old level 3 and new level 4 opens the popup; equal levels do nothing.
        /// </summary>
        public void CheckGuildLevelUp()
        {
            if (_guildInfo.level > _oldGuildInfo.level)
            {
                UIManager._Instance.CreateGuildLevelUpPopup();
            }
        }

        /// <summary>
        /// Stores a snapshot of the current info in _oldGuildInfo so the next refresh can be
        /// compared with it.
        /// </summary>
        void BackupGuildInfo()
        {
            if (_oldGuildInfo == null)
            {
                _oldGuildInfo = new GuildInfoList();
            }

            // On the first load _guildInfo is null, so the snapshot is parsed from the same
            // response that UpdateGuildInfo is about to read. Old and new then match, and no
            // level-up popup appears on the first load. Otherwise a shallow copy is kept, separate
            // from the object that is about to be replaced.
            _oldGuildInfo = _guildInfo == null ? Parser.GetGuildInfo() : (GuildInfoList)_guildInfo.ShallowCopy();
        }
        #endregion

        #region 생존모드
        /// <summary>
        /// Allocates a new array sized to the list, one SurvivalHeroInfo per entry, in list order.
        /// The server's death_type is passed through unchanged.
        /// </summary>
        void SetupHeroInfo(List<GuildArenaHero> infos)
        {
            _survivalHeroInfo = new SurvivalHeroInfo[infos.Count];
            for (int i = 0; i < infos.Count; i++)
            {
                _survivalHeroInfo[i] = new SurvivalHeroInfo();
                _survivalHeroInfo[i].SetupInfo(infos[i].hero_seq,
                                               infos[i].hp,
                                               infos[i].mp,
                                               infos[i].hero_base_power,
                                               infos[i].death_type
                                               );
            }
        }

        /// <summary>
        /// Enemy entries carry no death type, so one is derived from HP. For example, hero_hp 0
        /// gives death type 1, and hero_hp 250 gives 0.
        /// </summary>
        void SetupEnemyHeroInfo(List<GuildArenaEnemyHero> info)
        {
            _survivalEnemyHeroInfos.Clear();
            for (int i = 0; i < info.Count; i++)
            {
                SurvivalHeroInfo hero = new SurvivalHeroInfo();
                hero.SetupInfo(
                    info[i].hero_seq,
                    info[i].hero_hp,
                    info[i].hero_mp,
                    info[i].hero_base_power,
                    info[i].hero_hp != 0 ? 0 : 1
                    );

                _survivalEnemyHeroInfos.Add(hero);
            }
        }

        /// <summary>
        /// Linear search on _index as filled by SetupInfo, returning null when no entry matches.
        /// Requires SetupHeroInfo to have run so that the array exists.
        /// </summary>
        public SurvivalHeroInfo FindHeroInfo(int heroIdx)
        {
            for (int i = 0; i < _survivalHeroInfo.Length; i++)
            {
                if (_survivalHeroInfo[i]._index == heroIdx)
                    return _survivalHeroInfo[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the raw server entry rather than the derived SurvivalHeroInfo, or null when
        /// hero_seq does not match.
        /// </summary>
        public GuildArenaHero Get_UnitHpInfo(int unitIdx)
        {
            foreach(GuildArenaHero hero in _guildArenaHeroList)
            {
                if(hero.hero_seq == unitIdx)
                {
                    return hero;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns 0 for an unknown index, so callers cannot tell a missing hero from one at zero
        /// HP.
        /// </summary>
        public float FindEnemyHpInfo(int heroIdx)
        {
            SurvivalHeroInfo info = FindEnemyHeroInfo(heroIdx);
            return info != null ? info._hp : 0;
        }

        public float FindEnemyMpInfo(int heroIdx)
        {
            SurvivalHeroInfo info = FindEnemyHeroInfo(heroIdx);
            return info != null ? info._mp : 0;
        }

        /// <summary>
        /// An unknown index counts as dead. Heroes absent from the enemy list are treated the same
        /// as defeated ones.
        /// </summary>
        public bool IsDeadEnemy(int heroIdx)
        {
            SurvivalHeroInfo info = FindEnemyHeroInfo(heroIdx);
            return info != null ? info.IsDeadType() : true;
        }

        SurvivalHeroInfo FindEnemyHeroInfo(int heroIdx)
        {

            for (int i = 0; i < _survivalEnemyHeroInfos.Count; i++)
            {
                if (_survivalEnemyHeroInfos[i]._index == heroIdx)
                    return _survivalEnemyHeroInfos[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made by the caller alter the cache, and later
        /// refreshes show up in the returned reference.
        /// </summary>
        public List<SurvivalHeroInfo> GetEnemyList()
        {
            return _survivalEnemyHeroInfos;
        }
        #endregion

        /// <summary>
        /// False while the player's level is below the guild content opening level. Otherwise true
        /// when the notice count is above zero. For example, with an opening level of 20, a player
        /// at level 15 always gets false.
        /// </summary>
        public bool IsNoti()
        {
            int contentLv = BLUtils.GetContentOpenLevel(eBattleModeType.Guild_Enter);
            if (contentLv > QueryData._HeroInfo._MemberInfo.level)
                return false;

            return _guildNoticeForRedAlarm.guild_notice > 0;
        }

        #region 길드이벤트_기부
        /// <summary>
        /// After any bonus action the bonus notification flags are reread from the same response.
        /// </summary>
        public void GuildBonusPaymentInfo(string data)
        {
            SetParser(data);
            _guildBonusPaymentInfoList = Parser.GuildBonusPaymentInfo();
            UpdateGuildBnousNoti();
        }
        #endregion

        #region 길드이벤트_스크램블
        /// <summary>
        /// Compares the table's daily maximum with the count used today. For example, a maximum of
        /// 3 with 2 used gives true, and with 3 used gives false. Requires
        /// _guildBonusScramebleCount to have been loaded by a scramble handler.
        /// </summary>
        public bool IsRemainScrambleCount()
        {
            return GetDailyMaxScrambleCount() - _guildBonusScramebleCount.user_scramble_count > 0;
        }

        /// <summary>
        /// Read from the Guild_Rules table and truncated to int.
        /// </summary>
        public int GetDailyMaxScrambleCount()
        {
            return (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.RandomBonusAmont_Num);
        }

        public void GuildBonusScrambleList(string data)
        {
            SetParser(data);
            _guildBonusScrambleList = Parser.GuildBonusScrambleList();
            _guildBonusScramebleCount = Parser.GuildBonusUserScrambleCount();
            _guildBonusScramebleGetInfo = Parser.GuildBonusUserScrambleGetInfo();
            UpdateGuildBnousNoti(); 
        }

        /// <summary>
        /// The scramble list comes from the GuildBonusScrambleGet section of this response, not the
        /// list section. The counts and notification flags are reread together with it.
        /// </summary>
        public void GuildBonusScrambleGet(string data)
        {
            SetParser(data);
            _guildBonusScrambleList = Parser.GuildBonusScrambleGet();
            _guildBonusScramebleCount = Parser.GuildBonusUserScrambleCount();
            _guildBonusScramebleGetInfo = Parser.GuildBonusUserScrambleGetInfo();
            UpdateGuildBnousNoti();
        }

        public void GuildBonusScrambleRank(string data)
        {
            SetParser(data);
            _guildScrambleGetRank = Parser.GuildBonusScrambleRank();
        }
        #endregion

        #region 길드이벤트_잭팟
        /// <summary>
        /// Stores the purchase result list separately from _guildBonusPaymentInfoList, which
        /// GuildBonusPaymentInfo fills.
        /// </summary>
        public void GuildBonusPaymentBuy(string data)
        {
            SetParser(data);
            _guildBonusPaymentBuyList = Parser.GuildBonusPaymentBuy();
            UpdateGuildBnousNoti();
        }

        public void GuildBonusOpenInfo(string data)
        {
            SetParser(data);
            _guildBonusOpenInfoList = Parser.GuildBonusOpenInfo();
            _guildBonusJackpotOpenInfo = Parser.GuildBonusJackpotOpenInfo();
            UpdateGuildBnousNoti();
        }

        public void GuildBonusRank(string data)
        {
            SetParser(data);
            _guildBonusGetRankList = Parser.GuildBonusRank();
        }

        /// <summary>
        /// Claiming a bonus also reloads the open-state lists and the notification flags, so the
        /// screen reflects the claimed state.
        /// </summary>
        public void GuildBonusGet(string data)
        {
            SetParser(data);
            _guildBonusReward = Parser.GuildBonusGet();
            _guildBonusOpenInfoList = Parser.GuildBonusOpenInfo();
            _guildBonusJackpotOpenInfo = Parser.GuildBonusJackpotOpenInfo();
            UpdateGuildBnousNoti();
        }

        /// <summary>
        /// Same refresh as GuildBonusGet, but the reward is kept in its own field so regular and
        /// jackpot rewards do not overwrite each other.
        /// </summary>
        public void GuildBonusJackpotGet(string data)
        {
            SetParser(data);
            _guildBonusJackpotReward = Parser.GuildBonusJackpotGet();
            _guildBonusOpenInfoList = Parser.GuildBonusOpenInfo();
            _guildBonusJackpotOpenInfo = Parser.GuildBonusJackpotOpenInfo();
            UpdateGuildBnousNoti();
        }
        #endregion

        #region 길드보스
        /// <summary>
        /// Called before a boss fight starts. Records which boss and day the fight is for and
        /// resets the phase, the used awakening items and the client damage to 0.
        /// </summary>
        public void SetGuildBossStartInfo(int guildBossBattleIdx, int guildBossDayIdx)
        {
            _startedGuildBossBattleIdx = guildBossBattleIdx;
            _startedGuildBossDayIdx = guildBossDayIdx;
            _guildBossCurrentPhase = 0;
			_useAwakeItemCnt = 0;
            _clientDamage = 0;
        }

        //각성 아이템
        public bool IsSaturdayBoss()
        {
            // True only when boss user info has been loaded and the started fight's day index is
            // 7. The awakening item helpers below give zero otherwise.
            return (_guildBossUserInfo != null && _startedGuildBossDayIdx == 7);
        }

        /// <summary>
        /// Number of awakening items still held, or 0 outside a fight on day index 7.
        /// </summary>
        public int GetWakeShiledCnt()
        {
            return IsSaturdayBoss() ? _guildBossUserInfo.awakening_item_cnt : 0;
        }

        /// <summary>
        /// Spends one item when any remain and returns the count left. For example, 2 held becomes
        /// 1 and _useAwakeItemCnt grows by one. With 0 held nothing changes and 0 is returned. On
        /// other days it returns 0 without touching either counter.
        /// </summary>
        public int UseWakeShiledCnt()
        {
            if (!IsSaturdayBoss())
            {
                return 0;
            }

            if (_guildBossUserInfo.awakening_item_cnt > 0)
            {
                _guildBossUserInfo.awakening_item_cnt--;
                _useAwakeItemCnt++;
            }

            return _guildBossUserInfo.awakening_item_cnt;
        }

        public void GuildBossStart(string data)
        {
            SetParser(data);
            _guildBossList = Parser.GuildBossList();
        }

        /// <summary>
        /// The finish info and the awakening-appear state are stored here. IsAwakeningBossAppear
        /// consumes the awakening-appear state once.
        /// </summary>
        public void GuildBossFinish(string data)
        {
            SetParser(data);
            _guildBossFinishInfo = Parser.GuildBossFinishInfo();
            _guildBossAwakeningAppear = Parser.GuildBossAwakeningAppear();
        }

        /// <summary>
        /// Loads the full boss lobby. The player's own rank is picked from the damage ranking by
        /// auth_idx.
        /// </summary>
        public void GuildBossLobbyInfo(string data)
        {
            SetParser(data);
            _guildBossList = Parser.GuildBossList();
            _guildBossDateInfo = Parser.GuildBossDateInfo();
            _guildBossUserInfo = Parser.GuildBossUserInfo();
            _guildBossDamageRank = Parser.GuildBossDamageRank();
            // Null when the ranking is empty or does not contain the player.
            _guildBossMyRank = _guildBossDamageRank.Count == 0 ? null : _guildBossDamageRank.Find(obj => obj.auth_idx == QueryData._HeroInfo._MemberInfo.auth_idx);
            _guildBossWeeklyRecommendHeroInfo = Parser.GuildBossWeeklyRecommendHeroInfo();
            _guildBossClearRewardUserInfo = Parser.GuildBossClearRewardUserInfo();
        }
        /// <summary>
        /// Replaces the normal ranking and loads the awakening boss ranking. _guildBossMyRank is
        /// not recomputed here.
        /// </summary>
        public void GuildBossDamageRank(string data)
        {
            SetParser(data);
            _guildBossDamageRank = Parser.GuildBossDamageRank();
            _guildAwakeningBossDamageRank = Parser.GuildAwakeningBossDamageRank();
        }

        public void GuildBossClearRewardInfo(string data)
        {
            SetParser(data);            
            _guildBossClearRewardUserInfo = Parser.GuildBossClearRewardUserInfo();
        }

        /// <summary>
        /// After the reward list is read, member info is refreshed a second time, in addition to
        /// the call SetParser already made.
        /// </summary>
        public void GuildBossClearRewardGet(string data)
        {
            SetParser(data);
            _guildBossClearRewardUserInfo = Parser.GuildBossClearRewardUserInfo();
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
        }

        /// <summary>
        /// Returns the highest reward_idx among all-clear records, or 0 when there are none. For
        /// example, records 1, 3 and 2 give 3.
        /// </summary>
        public int GetCurrentAllClearRewardIdx()
        {
            List<GuildBossClearRewardUserInfo> list = _guildBossClearRewardUserInfo.FindAll(obj => obj.reward_type == (int)eGuildBossRewardType.ALLCLEAR);
            int curRewardIdx = 0;
            list.ForEach(obj =>
            {
                curRewardIdx = obj.reward_idx <= curRewardIdx ? curRewardIdx : obj.reward_idx;
            });
            return curRewardIdx;
        }

        /// <summary>
        /// Returns rewardIdx itself when a boss-type record with that index exists, else 0.
        /// GetClearReward turns this into the next claimable index.
        /// </summary>
        public int GetGuildBossClearRewardIdx(int rewardIdx)
        {
            List<GuildBossClearRewardUserInfo> list = _guildBossClearRewardUserInfo.FindAll(obj => obj.reward_type == (int)eGuildBossRewardType.BOSS);
            int curRewardIdx = 0;

            GuildBossClearRewardUserInfo bossReward = list.Find(obj => obj.reward_idx == rewardIdx);
            curRewardIdx = bossReward != null ? bossReward.reward_idx : 0;

            return curRewardIdx;
        }

        /// <summary>
        /// Reloads only the boss list and user info. Date info and rankings keep their old values.
        /// </summary>
        public void GuildBossResetCheat(string data)
        {
            SetParser(data);
            _guildBossList = Parser.GuildBossList();
            _guildBossUserInfo = Parser.GuildBossUserInfo();
        }

        /// <summary>
        /// Fills the same fields as GuildBossLobbyInfo without calling SetParser, so it reads from
        /// the data most recently given to SetParser.
        /// </summary>
        public void GuildBossLobbyInfoCheatSaturday(string data)
        {
            _guildBossList = Parser.GuildBossList();
            _guildBossDateInfo = Parser.GuildBossDateInfo();
            _guildBossUserInfo = Parser.GuildBossUserInfo();
            _guildBossDamageRank = Parser.GuildBossDamageRank();
            _guildBossMyRank = _guildBossDamageRank.Count == 0 ? null : _guildBossDamageRank.Find(obj => obj.auth_idx == QueryData._HeroInfo._MemberInfo.auth_idx);
            _guildBossWeeklyRecommendHeroInfo = Parser.GuildBossWeeklyRecommendHeroInfo();
            _guildBossClearRewardUserInfo = Parser.GuildBossClearRewardUserInfo();
            // Requires an open UI_Pop_GuildBoss_Lobby in the scene. The result of FindObjectOfType
            // is used without a null check.
            UI_Pop_GuildBoss_Lobby lobby = GameObject.FindObjectOfType<UI_Pop_GuildBoss_Lobby>();
            lobby.UpdateElementTabs((int)eElementType.Element_Volt);
        }

        /// <summary>
        /// Also refreshes the stage drop item info from this response before reading the finish
        /// sections.
        /// </summary>
        public void GuildBossFinishCheatAwakening(string data)
        {
            SetParser(data);
            QueryData._StageInfo.UpdateDropItemInfo();
            _guildBossFinishInfo = Parser.GuildBossFinishInfo();
            _guildBossAwakeningAppear = Parser.GuildBossAwakeningAppear();
        }

        /// <summary>
        /// True only when the server list holds that battle index. The table fallback used by
        /// GetGuildBossByBattleIdx is not consulted.
        /// </summary>
        public bool IsExist(int bossBattleIdx)
        {
            GuildBossList selected = _guildBossList.Find(obj => obj.boss_battle_idx == bossBattleIdx);
            return !(selected == null);
        }

        /// <summary>
        /// When the server list lacks the battle index, a finished boss is built from the table row
        /// that GetLastBossByBattleIdx returns. Callers therefore get a non-null record for any
        /// index the table resolves.
        /// </summary>
        public GuildBossList GetGuildBossByBattleIdx(int bossBattleIdx)
        {
            GuildBossList selected = _guildBossList.Find(obj => obj.boss_battle_idx == bossBattleIdx);
            if(selected == null)
            {
                Model.Guild_Boss_Table table = GameData.GetTable<DataTable.Guild_Boss_Table>().GetLastBossByBattleIdx(bossBattleIdx, 1);
                selected = MakeLastBoss(table.Guild_Boss_Battle_Idx, table.Day_Idx, table.Guild_Boss_Difficulty);
            }
            return selected;
        }

        /// <summary>
        /// Returns the difficulty only for finished bosses, otherwise 0. Records built by
        /// MakeLastBoss are always DONE, so for bosses missing from the server list this gives the
        /// table's difficulty.
        /// </summary>
        public int GetCurrentDiffculty(int bossBattleIdx)
        {
            GuildBossList selected = GetGuildBossByBattleIdx(bossBattleIdx);
            if(selected != null && selected.status == (int)eGuildBossStatus.DONE)
            {
                return selected.difficulty;
            }
            return 0;
        }

        /// <summary>
        /// Same fallback as GetGuildBossByBattleIdx, keyed by day index through GetLastBossByDay.
        /// </summary>
        public GuildBossList GetGuildBossByDayIdx(int dayIdx)
        {
            GuildBossList selected = _guildBossList.Find(val => val.day_idx == dayIdx);
            if(selected == null)
            {
                Model.Guild_Boss_Table table = GameData.GetTable<DataTable.Guild_Boss_Table>().GetLastBossByDay(dayIdx, 1);
                selected = MakeLastBoss(table.Guild_Boss_Battle_Idx, table.Day_Idx, table.Guild_Boss_Difficulty);
            }
            return selected;
        }

        /// <summary>
        /// Uses the battle index set by SetGuildBossStartInfo. A boss resolved from the table
        /// reports now_hp 0.
        /// </summary>
        public int GetBossHP()
        {
            GuildBossList boss = GetGuildBossByBattleIdx(_startedGuildBossBattleIdx);
            return boss.now_hp;
        }

        /// <summary>
        /// Builds a record marked DONE with zero current HP, time and member count, total_hp 1, and
        /// a main boss type. Only the battle index, day and difficulty come from the caller.
        /// </summary>
        GuildBossList MakeLastBoss(int bossBattleIdx, int dayIdx, int diffculty)
        {
            GuildBossList lastBoss = new GuildBossList();
            lastBoss = new GuildBossList();
            lastBoss.boss_battle_idx = bossBattleIdx;
            lastBoss.boss_idx = 0;
            lastBoss.boss_type = (int)eGuildBossType.MAIN;
            lastBoss.day_idx = dayIdx;
            lastBoss.difficulty = diffculty;
            lastBoss.now_combat_member_cnt = 0;
            lastBoss.now_hp = 0;
            lastBoss.remain_time = 0;
            lastBoss.status = (int)eGuildBossStatus.DONE;
            lastBoss.total_hp = 1;
            lastBoss.week_end_date = 0.ToString();
            lastBoss.week_start_date = 0.ToString();
            return lastBoss;
        }

        /// <summary>
        /// Resolves the day's boss, including the table fallback, then returns the table row with
        /// the same battle index, or null when no row matches.
        /// </summary>
        public Model.Guild_Boss_Table GetGuildBossTable(int dayIdx)
        {
            GuildBossList boss = null;
            Model.Guild_Boss_Table table = null;

            boss = GetGuildBossByDayIdx(dayIdx);
            table = GameData.GetTable<DataTable.Guild_Boss_Table>().GetAll().Find(obj => obj.Guild_Boss_Battle_Idx == boss.boss_battle_idx);
            return table;
        }

        /// <summary>
        /// Boss records built from the table report remain_time 0.
        /// </summary>
        public int GetGuildBossRemainTime(int dayIdx)
        {
            GuildBossList selected = GetGuildBossByDayIdx(dayIdx);
            return selected.remain_time;
        }

        /// <summary>
        /// Classifies a day relative to the server's current day. For example, with a current day
        /// of 3, day 5 is Furture, day 1 is Past and day 3 is Today. Requires _guildBossDateInfo to
        /// be loaded.
        /// </summary>
        public eGuildMoment GetGuildBossMoment(int dayIdx)
        {
            if (dayIdx > _guildBossDateInfo.day_idx)
            {
                return eGuildMoment.Furture;
            }
            else if (dayIdx < _guildBossDateInfo.day_idx)
            {
                return eGuildMoment.Past;
            }
            return eGuildMoment.Today;
        }

        /// <summary>
        /// True once after a finish result reports an awakening appearance, and the flag is cleared
        /// so later calls do not repeat it. Otherwise, when today's table boss is an awakening
        /// type, only the first call returns true until a non-awakening day resets the latch.
        /// </summary>
        public bool IsAwakeningBossAppear()
        {
            if (_guildBossAwakeningAppear != null && _guildBossAwakeningAppear.awakening_appear_type == (int)eGuildBossAwakeningAppearType.RESULT_APPEAR)
            {
                _guildBossAwakeningAppear.awakening_appear_type = (int)eGuildBossAwakeningAppearType.NONE;
                return true;
            }
            else
            {
                // Reads the boss table through the GuildSystem held in QueryData._Guild, using the
                // server's current day.
                Model.Guild_Boss_Table table = QueryData._Guild.GetGuildBossTable(_guildBossDateInfo.day_idx);
                if (table.Boss_Type == (int)eGuildBossType.AWAKENING)
                {
                    if (_isAwakening) return false;
                    _isAwakening = true;
                }
                else
                {
                    _isAwakening = false;
                }
            }

            return _isAwakening;
        }

        /// <summary>
        /// Uses the server's current day, so _guildBossDateInfo must be loaded, and the table
        /// fallback applies when that day is missing.
        /// </summary>
        public GuildBossList GetTodayGuildBoss()
        {
            return GetGuildBossByDayIdx(_guildBossDateInfo.day_idx);
        }

        /// <summary>
        /// Starts from the first reward row for the base boss. For each row it takes the claimed
        /// boss reward index plus one, keeps the highest, and caps it at GetRewardCount. For
        /// example, with rows 5 to 8 (8 awakening) and 5 and 6 claimed, the candidates are 6, 7, 1
        /// and 1. That gives 7, the cap is 7, and row 7 is returned. With 7 also claimed, the
        /// candidate 8 is capped back to 7.
        /// </summary>
        public Model.Guild_Boss_Clear_Reward GetClearReward(int baseBossIdx)
        {
            List<Model.Guild_Boss_Clear_Reward> table = GameData.GetTable<DataTable.Guild_Boss_Clear_Reward>().GetData();
            List<Model.Guild_Boss_Clear_Reward> list = table.FindAll(obj => obj.Base_Boss_Idx == baseBossIdx);
            int rewardCount = GetRewardCount(list);
            // Requires at least one row for baseBossIdx, because list[0] is read directly.
            int clearRewardIdx = list[0].Guild_Boss_Clear_Reward_Idx;
            list.ForEach(obj =>
            {
                // An unclaimed row gives 0 + 1 = 1, which never beats the starting index when that
                // index is 1 or more.
                int tempIdx = GetGuildBossClearRewardIdx(obj.Guild_Boss_Clear_Reward_Idx) + 1;
                clearRewardIdx = tempIdx <= clearRewardIdx ? clearRewardIdx : tempIdx;
            });

            clearRewardIdx = System.Math.Min(clearRewardIdx, rewardCount);
            return table.Find(obj => obj.Guild_Boss_Clear_Reward_Idx == clearRewardIdx);
        }

        /// <summary>
        /// Counts the non-awakening rows and offsets the count by the first row's index. For
        /// example, rows 5, 6, 7 and 8 with one awakening row give 3 + (5 - 1) = 7, the last
        /// non-awakening index when the indexes run consecutively.
        /// </summary>
        int GetRewardCount(List<Model.Guild_Boss_Clear_Reward> list)
        {
            int count = 0;
            list.ForEach(obj =>
            {
                if(obj.Boss_Type_Idx != (int)eGuildBossType.AWAKENING)
                {
                    count++;
                }
            });
            count += list[0].Guild_Boss_Clear_Reward_Idx - 1;
            return count;
        }

        /// <summary>
        /// Matches against any of the three weekly recommended hero slots. Requires the weekly info
        /// to have been loaded by GuildBossLobbyInfo.
        /// </summary>
        public bool IsWeeklyHero(int unitIdx)
        {
            return _guildBossWeeklyRecommendHeroInfo.Hero_Idx1 == unitIdx 
                || _guildBossWeeklyRecommendHeroInfo.Hero_Idx2 == unitIdx 
                || _guildBossWeeklyRecommendHeroInfo.Hero_Idx3 == unitIdx;
        }

        /// <summary>
        /// Adds the items gained in the last finish to those held, treating either missing record
        /// as 0. For example, 1 gained and 2 held gives 3.
        /// </summary>
        public int GetRusultAwakeningTooltipCount()
        {
            int tooltipCnt = 0;
            if (_guildBossFinishInfo != null)
            {
                tooltipCnt += _guildBossFinishInfo.awakening_item_cnt;
            }
            if (_guildBossUserInfo != null)
            {
                tooltipCnt += _guildBossUserInfo.awakening_item_cnt;
            }
            return tooltipCnt;
        }

        /// <summary>
        /// With no all-clear reward claimed, the first table row is returned.
        /// </summary>
        public Model.Guild_All_Clear_Reward GetAllClearReward()
        {
            List<Model.Guild_All_Clear_Reward> table = GameData.GetTable<DataTable.Guild_All_Clear_Reward>().GetData();
            int clearRewardIdx = GetCurrentAllClearRewardIdx();
            if(clearRewardIdx == 0)
            {
                return table[0];
            }
            Model.Guild_All_Clear_Reward selected = table[0];
            // Walks the table in stored order and returns the first row whose difficulty exceeds
            // the claimed all-clear index, or the last row when none does. For example, with
            // difficulties 1, 2 and 3, an index of 2 returns the difficulty 3 row, and an index of
            // 3 returns the last row.
            foreach(Model.Guild_All_Clear_Reward reward in table)
            {
                selected = reward;
                if(reward.Guild_Boss_Difficulty > clearRewardIdx)
                {
                    break;
                }
            }
            return selected;
        }

        /// <summary>
        /// Filters the cached damage ranking of the GuildSystem in QueryData._Guild to entries
        /// whose day_idx equals the week value as an int.
        /// </summary>
        public List<GuildBossDamageRank> GetGuildBossDamageRank(eWeek week)
        {
            return QueryData._Guild._guildBossDamageRank.FindAll(obj => obj.day_idx == (int)week);
        }
        #endregion
    }
}
