/*
 * Sends requests to the game server and routes each reply into the client's data stores. Post
 * shows the connecting indicator, replaces the payload with an encrypted params field plus common
 * fields, and sends it through one shared HTTPControl. OnResult decodes the reply, runs
 * ErrorCheck, stores any auth-token header, then calls the caller's callback followed by OnAction,
 * which fires a listener registered under that callback's method name. The protected On* methods
 * are such callbacks; those calling QueryForm.Parser.SetupData first must keep that order, because
 * the parameterless setters after it read the parser's shared state.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using BestHTTP;

using QueryForm;

namespace Network
{
    public class ServerBase
    {
        /// <summary>
        /// Set by StartChatListUpdateTime; EndChatListUpdateTime measures the chat-list round trip
        /// from this moment.
        /// </summary>
        public DateTime _StartTime;

        private const string RESULT = "Result";
        /// <summary>
        /// When encryption is on, CryptionSendPacket encrypts and keeps a field only if its name
        /// equals this exactly. The comparison is case-sensitive, so "Params" would not match.
        /// </summary>
        public const string PARAMS = "params";

        /// <summary>
        /// Backing store for _Address. PostWithAddress prefixes every function name with it, so it
        /// has to be set before the first such post.
        /// </summary>
        protected string _address;
        /// <summary>
        /// One-shot error hooks. OnErrorCallback invokes each one once with the error key and then
        /// clears it, so callers must reassign them before every request that needs them. A
        /// non-null _OnError also changes ErrorCheck: a numeric server code is handed to the hook
        /// instead of opening the error dialog, unless NetWorkErrorManager flags that code.
        /// </summary>
        public Action<int> _OnError, _OnEventError;

        /// <summary>
        /// False while a chat-list request started by StartChatListUpdateTime is pending, and true
        /// again once OnChatList handles the reply. Only OnChatList resets it, so a failed
        /// chat-list request leaves it false.
        /// </summary>
        public bool _CanChatListUpdate = true;
        /// <summary>
        /// Duration of the last completed chat-list request. It is reset to zero each time a new
        /// request starts.
        /// </summary>
        public TimeSpan _PassedTime = new TimeSpan();

        /// <summary>
        /// All Get and Post traffic and the retry call go through this single instance. ErrorCheck
        /// also reads its last protocol and encrypted payload when it reports an exception.
        /// </summary>
        private HTTPControl _httpControl = new HTTPControl();

        /// <summary>
        /// Entry in the broadcast map, built either from a GameObject and a method name or from a
        /// string callback. OnAction reads only _action, so an entry built with the first
        /// constructor has a null _action and invokes nothing there.
        /// </summary>
        public class BrodcastData
        {
            public GameObject _owner;
            public string _method;

            public Action<string> _action;

            public BrodcastData(GameObject owner, string method)
            {
                _owner = owner;
                _method = method;
            }

            public BrodcastData(Action<string> action)
            {
                _action = action;
            }
        }

        /// <summary>
        /// Maps a callback method name, such as OnChatList, to the single listener that OnAction
        /// fires after that reply succeeds. The map holds at most one entry per name.
        /// </summary>
        private Dictionary<string, BrodcastData> _brodcastMap = new Dictionary<string, BrodcastData>();
        /// <summary>
        /// Removes any listener already stored under the name first, because Dictionary.Add throws
        /// on a duplicate key. Example: registering OnMailList twice leaves only the second action.
        /// </summary>
        public void RegisterBrocastData(string methodName, Action<string> action)
        {
            if (_brodcastMap.ContainsKey(methodName))
            {
                RemoveBrocastData(methodName);
            }

            _brodcastMap.Add(methodName, new BrodcastData(action));
        }

        /// <summary>
        /// Removing a name that isn't present does nothing and does not throw.
        /// </summary>
        public void RemoveBrocastData(string methodName)
        {
            _brodcastMap.Remove(methodName);
        }

        /// <summary>
        /// OnResult calls this after the caller's own callback has run, passing the callback's
        /// method name and the decoded reply. If no entry exists under that name, it returns at
        /// once. This means the quest and event refresh below runs only for names that have a
        /// registered listener.
        /// </summary>
        public void OnAction(string methodName, string resultData)
        {
            BrodcastData brodcastData = Find(methodName);
            if (brodcastData is null)
            {
                return;
            }

            if (string.Compare("OnError", methodName) == 0)
            {
                if(brodcastData._action != null)
                {
                    brodcastData._action(resultData);
                }
            }
            else
            {
                if (brodcastData._action != null)
                {
                    brodcastData._action(resultData);
                }
            }

            // Both refreshes run after the listener for any registered name, even when that
            // entry's _action is null. A single registration therefore also triggers a quest list
            // update and an event mission recheck on every matching reply.
            SingletonMono<QuestProcessMgr.CheckUpdateEvent>.Instance.SendUpdateList(null);
            SingletonMono<EventController>.Instance.CheckEventMissionUpdate();
        }

        /// <summary>
        /// Drops all listeners. Replies that arrive afterwards find no entry, so OnAction skips
        /// both the listener call and the refresh.
        /// </summary>
        public void Clear()
        {
            _brodcastMap.Clear();
        }

        /// <summary>
        /// Returns null instead of throwing when the key is missing; OnAction checks for that null.
        /// </summary>
        private BrodcastData Find(string key)
        {
            BrodcastData data;
            if (_brodcastMap.TryGetValue(key, out data) == true)
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Best PVP handlers pass the raw reply string to the QueryData._BestHeroInfo method that
        /// parses it.
        /// </summary>
        protected void OnBestPVPHeroSet(string result)
        {
            QueryData._BestHeroInfo.SetSlotSave(result);
        }

        protected void OnBestPVPChallengeList(string result)
        {
            QueryData._BestHeroInfo.SetPVPChallengeList(result);
        }

        protected void OnBestPVPTopList(string result)
        {
            QueryData._BestHeroInfo.SetPVPRankingList(result);
        }

        protected void OnBestPVPHeroBattleStart(string result)
        {
            QueryData._BestHeroInfo.SetPVPHeroInfos(result);
        }

        /// <summary>
        /// Stores the hero infos from the reply first. The three calls after it take no reply
        /// argument, and they run in this order only after those infos are in place.
        /// </summary>
        protected void OnBestPVPHeroBattleClear(string result)
        {
            QueryData._BestHeroInfo.SetPVPHeroInfos(result);
            QueryData._BestHeroInfo.SetStroePoint();
            QueryData._BestHeroInfo.SetBestPvpBestRankChangeGem();
            QueryData._BestHeroInfo.UpdateMyRank_Result();
        }

        /// <summary>
        /// Stores the refreshed challenge list and updates member info with a null argument and 0.
        /// The top menu is redrawn last, after both updates.
        /// </summary>
        protected void OnBestPVPChallengeListRefresh(string result)
        {
            QueryData._BestHeroInfo.SetPVPChallengeList(result);
            QueryData._HeroInfo.UpdateMemberInfo(null, 0);
            UIManager._Instance.UpdateTopMenu();
        }

        /// <summary>
        /// Ends the chat timing before the list is stored. Because of this order,
        /// _CanChatListUpdate is already true again even if SetChatList throws.
        /// </summary>
        protected void OnChatList(string result)
        {
            EndChatListUpdateTime();

            QueryData._ChatInfo.SetChatList(result);
        }

        /// <summary>
        /// Changes no state. When used as a callback, it still lets OnResult run OnAction under the
        /// name OnChatSend.
        /// </summary>
        protected void OnChatSend(string result)
        {

        }

        /// <summary>
        /// Call this just before sending a chat-list request. It blocks further updates through
        /// _CanChatListUpdate until OnChatList ends the timing. Example: starting at time T and
        /// receiving the reply at T + 250 ms leaves _PassedTime at 250 ms.
        /// </summary>
        public void StartChatListUpdateTime()
        {
            _CanChatListUpdate = false;

            _StartTime = System.DateTime.Now;
            _PassedTime = new System.TimeSpan(0);
        }

        /// <summary>
        /// The elapsed time comes from the local clock, converted through ticks. If the clock moves
        /// backwards between start and end, the span comes out negative.
        /// </summary>
        void EndChatListUpdateTime()
        {
            _CanChatListUpdate = true;

            _PassedTime = new System.TimeSpan((System.DateTime.Now - _StartTime).Ticks);
        }

        /// <summary>
        /// The developer cheat handlers change no state. As callbacks, they still complete the
        /// request and reach OnAction under their own names.
        /// </summary>
        protected void OnDevCheatUserLevelUpdate(string result)
        {
        }

        protected void OnDevCheatHeroLevelUpdate(string result)
        {

        }

        protected void OnDevCheatUserGoldAdd(string result)
        {

        }

        protected void OnDevCheatItemUpGrade(string result)
        {
        }


        /// <summary>
        /// Daily dungeon handlers hand the raw reply to QueryData._DailyDungeon. The ForTutorial
        /// variants additionally save tutorial progress from the same reply.
        /// </summary>
        protected void OnDailyDungeonInfo(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonInfo(result);
        }

        protected void OnDailyAdvanceTowerList(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonTowerOfMarchListInfo(result);
        }

        protected void OnDailyAdvanceTowerClear(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonAdvanceTowerClear(result);

        }

        protected void OnDailyAdvanceTowerAllClear(string result)
        {
            QueryData._DailyDungeon.SetDailydungeonTowerAllClear(result);
        }

        protected void OnDailyDeathRoomClear(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonDeathRoomClear(result);
        }

        /// <summary>
        /// Performs the same store update as OnDailyDeathRoomClear, then saves tutorial progress
        /// unconditionally, with no check that a tutorial is playing.
        /// </summary>
        protected void OnDailyDeathRoomClearForTutorial(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonDeathRoomClear(result);
            QueryData._TutorialInfo.TutorialSave(result);
        }

        protected void OnDailyDestroyerClear(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonDestroyerClear(result);
        }

        protected void OnDailyDestroyerClearForTutorial(string result)
        {
            QueryData._DailyDungeon.SetDailyDungeonDestroyerClear(result);
            QueryData._TutorialInfo.TutorialSave(result);
        }

        /// <summary>
        /// Parser.SetupData must come first, because the two event setters take no argument and
        /// read the data the parser was just given. The next-event check starts only after both
        /// setters have run.
        /// </summary>
        public void OnEventBaseInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventBaseInfo();
            QueryData._EventInfo.SetEventDoubleContentsInfo();
            SingletonMono<EventController>.Instance.StartCheckNextEvent();
        }

        /// <summary>
        /// Passes false to SetEventRewardList, as every event handler here does except
        /// OnEventNotice, which passes true.
        /// </summary>
        public void OnEventRewardList(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventRewardList(false);
        }

        /// <summary>
        /// Member info is refreshed first, then the reward list. Last, the item dictionary parsed
        /// from this reply is applied as a reward.
        /// </summary>
        public void OnEventReward(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventRewardList(false);
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void OnEventAccLoginInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventAccLoginInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        /// <summary>
        /// Connect-time info and connect-time update replies go through identical steps: parse,
        /// then set connect-time info, then rebuild the reward list.
        /// </summary>
        public void OnEventConnectTimeInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventConnectTimeInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        public void OnEventConnectTimeUpdate(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventConnectTimeInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        public void OnEventPowerRankInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventPowerRankList();
        }

        /// <summary>
        /// As in OnEventReward, items are applied after member info. They are read from the
        /// parser's item dictionary, which SetupData filled from this reply.
        /// </summary>
        public void OnEventPowerRankRewardInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventPowerRankRewardInfo();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        /// <summary>
        /// Free energy info replies and free energy purchase replies are handled by identical
        /// steps.
        /// </summary>
        public void OnEventFreeEnergyInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        public void OnEventFreeEnergyRewardBuy(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        /// <summary>
        /// Price info is set before the reward list is rebuilt.
        /// </summary>
        public void OnEventPriceBuy(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventPriceInfo();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        /// <summary>
        /// Refreshes every event section from one reply: base, login, connect time, festival,
        /// price, charge, missions, lucky, spend rank and shop, then the reward list with true. The
        /// reset timer restarts last. Every setter reads from the parser, so SetupData must stay
        /// first. SetEventChargeBMInfo takes no argument here, unlike the call in
        /// OnEventChargeBMInfo, which passes the raw reply.
        /// </summary>
        public void OnEventNotice(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventBaseInfo();
            QueryData._EventInfo.SetEventAccLoginInfo();
            QueryData._EventInfo.SetEventConnectTimeInfo();
            QueryData._EventInfo.SetEventFestivalInfo();
            QueryData._EventInfo.SetEventFestivalData();
            QueryData._EventInfo.SetEventPriceInfo();
            QueryData._StoreInfo.SetEventChargeBMInfo();
            QueryData._EventInfo.SetEventSimpleMissionInfo();
            QueryData._EventInfo.SetEventSimpleMissionRewardInfo();
            QueryData._EventInfo.SetEventSimpleMissionData();
            QueryData._EventInfo.SetEventSimpleDailyMissionList();
            QueryData._EventInfo.SetEventSimpleDailyMissionData();
            QueryData._EventInfo.SetEventLuckyInfo();
            QueryData._EventInfo.SetEventLuckyData();
            QueryData._EventInfo.SetEventSpendMyRankData();
            QueryData._EventInfo.SetEventShopInfo();
            QueryData._EventInfo.SetEventShopListInfo();
            QueryData._EventInfo.SetEventShopData();
            QueryData._EventInfo.SetEventRewardList(true);
            SingletonMono<EventController>.Instance.StartUpdateResetTime();
        }

        public void OnTutorialSkip(string data)
        {

        }

        /// <summary>
        /// Each festival handler sets festival info before festival data. Only this one also
        /// rebuilds the reward list.
        /// </summary>
        public void OnEventFestivalInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventFestivalInfo();
            QueryData._EventInfo.SetEventFestivalData();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        public void OnEventFestivalUpdate(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._EventInfo.SetEventFestivalInfo();
            QueryData._EventInfo.SetEventFestivalData();
        }

        /// <summary>
        /// Reward items from the parser are applied before the festival state is refreshed.
        /// </summary>
        public void OnEventFestivalAllClearReward(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
            QueryData._EventInfo.SetEventFestivalInfo();
            QueryData._EventInfo.SetEventFestivalData();
        }



        /// <summary>
        /// Lucky info is stored before lucky data. OnEventLuckyReward refreshes only the data.
        /// </summary>
        public void OnEventLuckyInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventLuckyInfo();
            QueryData._EventInfo.SetEventLuckyData();
        }

        public void OnEventLuckyReward(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventLuckyData();
        }

        /// <summary>
        /// Refreshes the simple mission sections and the reward list, then the player's own rank,
        /// the rank list and the rank rewards, in that order.
        /// </summary>
        public void OnEventSpendRankInfo(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventSimpleMissionInfo();
            QueryData._EventInfo.SetEventSimpleMissionRewardInfo();
            QueryData._EventInfo.SetEventSimpleMissionData();
            QueryData._EventInfo.SetEventRewardList(false);
            QueryData._EventInfo.SetEventSpendMyRankData();
            QueryData._EventInfo.SetEventSpendRankList();
            QueryData._EventInfo.SetEventSpendRankRewardInfo();
        }

        public void OnEventSpendRankReward(string data)
        {
            QueryForm.Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventSpendMyRankData();
        }

        /// <summary>
        /// Sets shop info, the shop list and shop data, in that order.
        /// </summary>
        public void OnEventShopInfo(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventShopInfo();
            QueryData._EventInfo.SetEventShopListInfo();
            QueryData._EventInfo.SetEventShopData();
        }

        /// <summary>
        /// Skips the shop info step that OnEventShopInfo performs, and adds the bought items from
        /// the parser's item dictionary at the end.
        /// </summary>
        public void OnEventShopBuy(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventShopListInfo();
            QueryData._EventInfo.SetEventShopData();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        public void OnEventSimpleMissionInfo(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventSimpleMissionInfo();
            QueryData._EventInfo.SetEventSimpleMissionRewardInfo();
            QueryData._EventInfo.SetEventSimpleMissionData();
            QueryData._EventInfo.SetEventRewardList(false);
            QueryData._EventInfo.SetEventPriceInfo();
        }

        /// <summary>
        /// Uses the same mission info and reward info setters as OnEventSimpleMissionInfo. It then
        /// sets the daily list and daily data instead of mission data and price info.
        /// </summary>
        public void OnEventSimpleDailyMissionInfo(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventSimpleMissionInfo();
            QueryData._EventInfo.SetEventSimpleMissionRewardInfo();
            QueryData._EventInfo.SetEventSimpleDailyMissionList();
            QueryData._EventInfo.SetEventSimpleDailyMissionData();
            QueryData._EventInfo.SetEventRewardList(false);
        }

        /// <summary>
        /// Only mission data changes; member info is left as is, unlike the daily update below.
        /// </summary>
        public void OnEventSimpleMissionUpdate(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._EventInfo.SetEventSimpleMissionData();
        }

        public void OnEventSimpleDailyMissionUpdate(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetEventSimpleDailyMissionList();
            QueryData._EventInfo.SetEventSimpleDailyMissionData();
        }

        /// <summary>
        /// Refreshes member info and the coupon item list, then adds the reward items taken from
        /// the parser.
        /// </summary>
        public void OnCouponRewardItemList(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._EventInfo.SetCouponRewardItemList();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
        }

#region Guild
        /// <summary>
        /// Each guild handler passes its raw reply to a QueryData._Guild method. No handler in this
        /// region touches the parser or the tutorial state.
        /// </summary>
        protected void OnGuildCreate(string result)
        {
            QueryData._Guild.GuildCreate(result);
        }

        protected void OnGuildInfo(string result)
        {
            QueryData._Guild.GuildInfo(result);
        }

        protected void OnGuildLobbyInfo(string result)
        {
            QueryData._Guild.GuildLobbyInfo(result);
        }

        protected void OnGuildJoinDirect(string result)
        {
            QueryData._Guild.GuildJoinDirect(result);
        }

        protected void OnGuildJoinRequest(string result)
        {
            QueryData._Guild.GuildJoinRequest(result);
        }

        protected void OnGuildJoinRequestAccept(string result)
        {
            QueryData._Guild.GuildJoinRequestAccept(result);
        }

        protected void OnGuildJoinRequestRefuse(string result)
        {
            QueryData._Guild.GuildJoinRequestRefuse(result);
        }

        protected void OnGuildJoinInvite(string result)
        {
            QueryData._Guild.GuildJoinInvite(result);
        }

        protected void OnGuildJoinInviteAccept(string result)
        {
            QueryData._Guild.GuildJoinInviteAccept(result);
        }

        protected void OnGuildJoinInviteRefuse(string result)
        {
            QueryData._Guild.GuildJoinInviteRefuse(result);
        }

        protected void OnGuildJoinInviteCancel(string result)
        {
            QueryData._Guild.GuildJoinInviteCancel(result);
        }

        protected void OnGuildSearch(string result)
        {
            QueryData._Guild.GuildSearch(result);
        }

        protected void OnGuildWithdraw(string result)
        {
            QueryData._Guild.GuildWithdraw(result);
        }

        protected void OnGuildBanish(string result)
        {
            QueryData._Guild.GuildBanish(result);
        }

        protected void OnGuildManagementInfo(string result)
        {
            QueryData._Guild.GuildManagementInfo(result);
        }

        protected void OnGuildDiaryList(string result)
        {
            QueryData._Guild.GuildDiaryList(result);
        }

        protected void OnGuildInfoModifyMemberPosition(string result)
        {
            QueryData._Guild.GuildInfoModifyMemberPosition(result);
        }

        protected void OnGuildInfoModifyEmblem(string result)
        {
            QueryData._Guild.GuildInfoModifyEmblem(result);
        }

        protected void OnGuildInfoModifyIntroduce(string result)
        {
            QueryData._Guild.GuildInfoModifyIntroduce(result);
        }

        protected void OnGuildInfoModifyJoinType(string result)
        {
            QueryData._Guild.GuildInfoModifyJoinType(result);
        }

        protected void OnGuildInfoModifyNotice(string result)
        {
            QueryData._Guild.GuildInfoModifyNotice(result);
        }

        protected void OnGuildInfoModifyOpenType(string result)
        {
            QueryData._Guild.GuildInfoModifyOpenType(result);
        }

        protected void OnGuildHandover(string result)
        {
            QueryData._Guild.GuildHandover(result);
        }

        protected void OnGuildDissolution(string result)
        {
            QueryData._Guild.GuildDissolution(result);
        }

        protected void OnGuildDevelopmentInfo(string result)
        {
            QueryData._Guild.GuildDevelopmentInfo(result);
        }

        protected void OnGuildMemberDonation(string result)
        {
            QueryData._Guild.GuildMemberDonation(result);
        }

        protected void OnGuildMemberDonationReward(string result)
        {
            QueryData._Guild.GuildMemberDonationReward(result);
        }

        protected void OnGuildTempleInfo(string result)
        {
            QueryData._Guild.GuildTempleInfo(result);
        }

        protected void OnGuildMemberBuffUpgrade(string result)
        {
            QueryData._Guild.GuildMemberBuffUpgrade(result);
        }

        protected void OnGuildBanquetCheck(string result)
        {
            QueryData._Guild.GuildBanquetCheck(result);
        }

        protected void OnGuildBanquetGetReward(string result)
        {
            QueryData._Guild.GuildBanquetGetReward(result);
        }

        protected void OnGuildPositionBonusCheck(string result)
        {
            QueryData._Guild.GuildPositionBonusCheck(result);
        }

        protected void OnGuildPositionBonusGet(string result)
        {
            QueryData._Guild.GuildPositionBonusGet(result);
        }

        protected void OnGuildRecommendList(string result)
        {
            QueryData._Guild.GuildRecommendList(result);
        }

        protected void OnGuildBossLobbyInfo(string result)
        {
            QueryData._Guild.GuildBossLobbyInfo(result);
        }

        protected void OnGuildBossStart(string result)
        {
            QueryData._Guild.GuildBossStart(result);
        }

        protected void OnGuildBossFinish(string result)
        {
            QueryData._Guild.GuildBossFinish(result);
        }

        protected void OnGuildBossDamageRank(string result)
        {
            QueryData._Guild.GuildBossDamageRank(result);
        }

        protected void OnGuildBossClearRewardInfo(string result)
        {
            QueryData._Guild.GuildBossClearRewardInfo(result);
        }

        protected void OnGuildBossClearRewardGet(string result)
        {
            QueryData._Guild.GuildBossClearRewardGet(result);
        }

        protected void OnGuildBossResetCheat(string result)
        {
            QueryData._Guild.GuildBossResetCheat(result);
        }

        protected void OnGuildBossLobbyInfoCheatSaturday(string result)
        {
            QueryData._Guild.GuildBossLobbyInfoCheatSaturday(result);
        }

        protected void OnGuildBossFinishCheatAwakening(string result)
        {
            QueryData._Guild.GuildBossFinishCheatAwakening(result);
        }

        protected void OnGuildInviteRecommendList(string result)
        {
            QueryData._Guild.GuildInviteRecommendList(result);
        }

        protected void OnGuildInviteSearch(string result)
        {
            QueryData._Guild.GuildInviteSearch(result);
        }

        protected void OnGuildArenaInfo(string result)
        {
            QueryData._Guild.GuildSurvivalLobbyInfo(result);
        }

        protected void OnGuildArenaStart(string result)
        {
            QueryData._Guild.GuildArenaStart(result);
        }

        protected void OnGuildArenaFinish(string result)
        {
            QueryData._Guild.GuildArenaFinish(result);
        }

        protected void OnGuildArenaEnemyRefresh(string result)
        {
            QueryData._Guild.GuildArenaEnemyRefresh(result);
        }

        protected void OnGuildArenaRank(string result)
        {
            QueryData._Guild.GuildArenaRank(result);
        }

        protected void OnGuildBonusPaymentInfo(string result)
        {
            QueryData._Guild.GuildBonusPaymentInfo(result);
        }

        protected void OnGuildBonusScrambleList(string result)
        {
            QueryData._Guild.GuildBonusScrambleList(result);
        }

        protected void OnGuildBonusScrambleGet(string result)
        {
            QueryData._Guild.GuildBonusScrambleGet(result);
        }

        protected void OnGuildBonusScrambleRank(string result)
        {
            QueryData._Guild.GuildBonusScrambleRank(result);
        }

        protected void OnGuildBonusPaymentBuy(string result)
        {
            QueryData._Guild.GuildBonusPaymentBuy(result);
        }

        protected void OnGuildBonusOpenInfo(string result)
        {
            QueryData._Guild.GuildBonusOpenInfo(result);
        }

        protected void OnGuildBonusRank(string result)
        {
            QueryData._Guild.GuildBonusRank(result);
        }

        protected void OnGuildBonusGet(string result)
        {
            QueryData._Guild.GuildBonusGet(result);
        }

        protected void OnGuildBonusJackpotGet(string result)
        {
            QueryData._Guild.GuildBonusJackpotGet(result);
        }
#endregion

        protected void OnMemberSkillInfo(string result)
        {
            QueryData._HeroInfo.MemberSkillInfo(result);
        }

        /// <summary>
        /// The skill store is updated from the reply first. A tutorial save from the same reply
        /// follows only while TutorialManager reports a tutorial playing. The hero, equipment and
        /// rune handlers that repeat this check follow the same rule.
        /// </summary>
        protected void OnSkillUpgrade(string result)
        {
            QueryData._HeroInfo.UpDateSkillInfo(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnHeroPosionExpLevelUp(string result)
        {
            QueryData._HeroInfo.HeroPosionExpLevelUp(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnHeroBaseUpgrade(string result)
        {
            QueryData._HeroInfo.PromotionUp(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnHeroStarUpgrade(string result)
        {
            QueryData._HeroInfo.StarGradeUp(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        /// <summary>
        /// Parses the reply into the parser first; UpdateItem then reads the item dictionary the
        /// parser built from it.
        /// </summary>
        protected void OnSoulStoneChange(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
        }

        protected void OnHeroSummon(string result)
        {
            QueryData._HeroInfo.HeroSummon(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

//============================================================================================
// HeroWeaponSkin mutation                                   
//============================================================================================
        protected void OnHeroWeaponSkinSummon(string result)
        {
            // Weapon skin handlers forward the raw reply to QueryData._HeroInfo. The jewel and
            // item handlers below do the same.
            QueryData._HeroInfo.HeroWeaponSkinSummon(result);
        }

        protected void OnHeroWeaponSkinUpgrade(string result)
        {
            QueryData._HeroInfo.HeroWeaponSkinUpgrade(result);
        }

        protected void OnHeroWeaponSkinEquip(string result)
        {
            QueryData._HeroInfo.HeroWeaponSkinEquip(result);
        }

        protected void OnHeroWeaponSkinBuffOpen(string result)
        {
            QueryData._HeroInfo.HeroWeaponSkinBuffOpen(result);
        }

//============================================================================================
// HeroJewel mutation
//============================================================================================
        protected void OnHeroJewelEquip(string result)
        {
            QueryData._HeroInfo.HeroJewelEquip(result);
        }

        protected void OnHeroJewelSynthesis(string result)
        {
            QueryData._HeroInfo.HeroJewelSynthesis(result);
        }

//============================================================================================
// HeroItem mutation
//============================================================================================
        protected void OnHeroItemRecall(string result)
        {
            QueryData._HeroInfo.HeroItemRecall(result);
        }

        /// <summary>
        /// Book buff info and book buff save replies go to QueryData._HeroBookBuffInfo, not to the
        /// hero store.
        /// </summary>
        protected void OnHeroBookBuffInfo(string result)
        {
            QueryData._HeroBookBuffInfo.HeroBookBuffInfo(result);
        }

        protected void OnHeroBookBuffSave(string result)
        {
            QueryData._HeroBookBuffInfo.HeroBookBuffSave(result);
        }

        protected void OnInventoryInfo(string result)
        {
            QueryData._HeroInfo.InventoryInfo(result);
        }

        protected void OnEquipItemUpgrade(string result)
        {
            QueryData._HeroInfo.EquipItemUpgrade(result);

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnItemSell(string result)
        {
            QueryData._HeroInfo.ItemSell(result);
        }

        /// <summary>
        /// Selling all items reuses ItemSell, as OnItemSell and OnGatheringItem do, so all three
        /// replies are read by the same method.
        /// </summary>
        protected void OnItemSellAll(string result)
        {
            QueryData._HeroInfo.ItemSell(result);
        }

        protected void OnNormalPackageOpen(string result)
        {
            QueryData._HeroInfo.NormalPackageItemOpen(result);
        }

        protected void OnGatheringItem(string result)
        {
            QueryData._HeroInfo.ItemSell(result);
        }

        protected void OnHeroEquipAwken(string result)
        {
            QueryData._HeroInfo.HeroEquipAwken(result);
        }

        protected void OnItemChoiceItemBoxOpen(string result)
        {
            QueryData._HeroInfo.ItemChoiceItemBoxOpen(result);
        }

        protected void OnItemChoiceHeroBoxOpen(string result)
        {
            QueryData._HeroInfo.ItemChoiceHeroBoxOpen(result);
        }

        protected void OnItemRandomBoxOpen(string result)
        {
            QueryData._HeroInfo.ItemRandomBoxOpen(result);
        }


        /// <summary>
        /// Mail handlers pass the raw reply to QueryData._MailInfo. Single and all-reward replies
        /// use different setters.
        /// </summary>
        protected void OnMailNewCount(string result)
        {
            QueryData._MailInfo.SetMailCount(result);
        }

        protected void OnMailList(string result)
        {
            QueryData._MailInfo.SetMailList(result);
        }

        protected void OnMailRead(string result)
        {
            QueryData._MailInfo.SetMailRead(result);
        }

        protected void OnMailReward(string result)
        {
            QueryData._MailInfo.SetMailReward(result);
        }
        protected void OnMailRewardAll(string result)
        {
            QueryData._MailInfo.SetMailGetAllReward(result);
        }


        /// <summary>
        /// PvP info and arena info replies are both stored through SetPvpInfoList.
        /// </summary>
        protected void OnPvPInfo(string result)
        {
            QueryData._Pvp.SetPvpInfoList(result);
        }

        protected void OnArenaInfo(string result)
        {
            QueryData._Pvp.SetPvpInfoList(result);
        }

        protected void OnArenaTeamSave(string result)
        {
        }
        protected void OnPvPFreeHeroList(string result)
        {
            QueryData._Pvp.PvpFreeHeroList(result);
        }

        protected void OnPvPFreeHeroBuy(string result)
        {
            QueryData._Pvp.PvpFreeHeroBuyItemList(result);
        }


        /// <summary>
        /// Ranking and PvP handlers from here on forward the raw reply to a setter on
        /// QueryData._Pvp.
        /// </summary>
        protected void OnDeathMatchRankingInfo(string result)
        {
            QueryData._Pvp.SetDeathMatchRankingList(result);
        }

        protected void OnBeforeSeasonTopRank(string result)
        {
            QueryData._Pvp.BeforeSeasonTopRank(result);
        }

        protected void OnTeamMatchRankingInfo(string result)
        {
            QueryData._Pvp.SetTeamMatchRankingList(result);
        }

        protected void OnTagMatchRankingInfo(string result)
        {
            QueryData._Pvp.SetTagMatchRankingList(result);
        }

        protected void OnRankingNotice(string result)
        {
            QueryData._Pvp.SetRankingNotice(result);
        }

        protected void OnSetRankingRewarde(string result)
        {
            QueryData._Pvp.SetRankingReward(result);
        }

        protected void OnLeagueRankingRewardReceive(string result)
        {
            QueryData._Pvp.SetLeagueRewardReceive(result);
        }

        protected void OnRankingGradeNotice(string result)
        {
            QueryData._Pvp.SetRankingGradeNotice(result);
        }

        protected void OnRankingGradeReward(string result)
        {
            QueryData._Pvp.SetRankingGradeReward(result);
        }

        protected void OnPVPInviteFriendPlayerList(string result)
        {
            QueryData._Pvp.SetPvpInviteFriendPlayerList(result);
        }

        protected void OnPVPInviteGuildPlayerList(string result)
        {
            QueryData._Pvp.SetPvpInviteGuildPlayerList(result);
        }

        protected void OnRankingInfoForFriend(string result)
        {
            QueryData._Pvp.SetRankingInfoForFriend(result);
        }

        protected void OnRankingInfoForGuild(string result)
        {
            QueryData._Pvp.SetRankingInfoForGuild(result);
        }

        protected void OnPVPStart(string result)
        {
            QueryData._Pvp.SetPvpStart(result);
        }

        protected void OnRankingInfoUserInfo(string result)
        {
            QueryData._Pvp.SetRankingUserInfo(result);
        }

        /// <summary>
        /// Quest handlers pass the value of Parser.GetResult(result) rather than the raw reply that
        /// most other handlers pass on.
        /// </summary>
        protected void OnQuestList(string result)
        {
            QueryData._QuestInfo.QuestList(QueryForm.Parser.GetResult(result));
        }

        protected void OnQuestUpdate(string result)
        {
            QueryData._QuestInfo.QuestUpdate(QueryForm.Parser.GetResult(result));
        }

        protected void OnQuestReward(string result)
        {
            QueryData._QuestInfo.QuestReward(QueryForm.Parser.GetResult(result));
        }

        protected void OnQuestPointReward(string result)
        {
            QueryData._QuestInfo.QuestPointReward(QueryForm.Parser.GetResult(result));
        }

        protected void OnQuestDailyInfoInit(string result)
        {
            QueryData._QuestInfo.QuestDailyInfoInit(QueryForm.Parser.GetResult(result));
        }

        /// <summary>
        /// The quest init reply is stored through QuestClear.
        /// </summary>
        protected void OnQuestInit(string result)
        {
            QueryData._QuestInfo.QuestClear(QueryForm.Parser.GetResult(result));
        }


        /// <summary>
        /// Rune handlers set up the parser, refresh member info, then update crest state. The crest
        /// calls take no argument, so they depend on SetupData having run first in the same
        /// handler.
        /// </summary>
        protected void OnRuneInfo(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.SetRuneInfos();
            QueryData._CrestInfo.SetMasteryInfos();
        }

        /// <summary>
        /// Finishes the combine from the parser's data. When a tutorial is playing, it also saves
        /// tutorial progress from the raw reply.
        /// </summary>
        protected void OnRuneFusion(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.SetupCombineFinsh();

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnRuneSave(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateMasteryInfo();

            if (SingletonMono<TutorialManager>.Instance.IsPlaying())
            {
                QueryData._TutorialInfo.TutorialSave(result);
            }
        }

        protected void OnRuneReset(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateMasteryInfo();
        }

        protected void OnRuneSlotOpen(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateMasteryInfo();
        }

        protected void OnRunePageNameChange(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateRuneInfo();
        }

        protected void OnRunePageOpen(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateRuneInfo();
            QueryData._CrestInfo.UpdateMasteryInfo();
        }

        protected void OnRuneRemove(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.UpdateMasteryInfo();
        }

        protected void OnShopRuneList(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.SetShopRuneList();
        }

        protected void OnShopRuneBuy(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.SetBuyRune();
        }

        /// <summary>
        /// Selling one rune also recomputes mastery infos after the sell is recorded.
        /// </summary>
        protected void OnShopRuneSell(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._CrestInfo.SetSellRune();
            QueryData._CrestInfo.SetMasteryInfos();
        }

        /// <summary>
        /// Selling all runes refreshes member info only; crest state is not updated here.
        /// </summary>
        protected void OnShopRuneSellAll(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
        }

        /// <summary>
        /// Scenario handlers pass the raw reply to QueryData._ScenarioInfo.
        /// </summary>
        protected void OnLibaryInfo(string result)
        {
            QueryData._ScenarioInfo.LibaryInfo(result);
        }

        protected void OnScenarioSave(string result)
        {
            QueryData._ScenarioInfo.ScenarionSave(result);
        }

        protected void OnScenarioReward(string result)
        {
            QueryData._ScenarioInfo.ScenarioReward(result);
        }

        /// <summary>
        /// Stage handlers pass the raw reply to QueryData._StageInfo. A failed stage changes no
        /// state here.
        /// </summary>
        protected void OnStageList(string result)
        {
            QueryData._StageInfo.SetStageClearInfo(result);
        }

        protected void OnStageStart(string result)
        {
            QueryData._StageInfo.SetStageStart(result);
        }

        protected void OnStageFail(string result)
        {
        }

        /// <summary>
        /// After storing the clear, TutorialManager's first story mode save runs on every stage
        /// clear, with no tutorial check.
        /// </summary>
        protected void OnStageClear(string result)
        {
            QueryData._StageInfo.SetStageClear(result);

            SingletonMono<TutorialManager>.Instance.FirstStoryModeSave();
        }

        /// <summary>
        /// Uses the tutorial-specific clear setter, then always saves tutorial progress.
        /// </summary>
        protected void OnStageClearForTutorial(string result)
        {
            QueryData._StageInfo.SetStageClearForTutorial(result);
            QueryData._TutorialInfo.TutorialSave(result);
        }

        protected void OnStageClearForTicket(string result)
        {
            QueryData._StageInfo.SetStageClearForTicket(result);
        }

        protected void OnStageChestOpen(string result)
        {
            QueryData._StageInfo.SetStageChestOpen(result);
        }

        protected void OnRevival(string result)
        {
            QueryData._StageInfo.Revival(result);
        }

        /// <summary>
        /// Stores the hero dungeon clear list, then updates the hero dungeon VIP info derived from
        /// it.
        /// </summary>
        protected void OnHeroDungeonInfo(string result)
        {
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);
            QueryData._HeroInfo.UpdateHeroDungeonVipInfo();
        }

        /// <summary>
        /// Hero dungeon starts reuse StageInfo's stage-start handling, so hero dungeon runs share
        /// stage state with normal stages.
        /// </summary>
        protected void OnHeroDungeonStart(string result)
        {
            QueryData._StageInfo.SetStageStart(result);
        }

        /// <summary>
        /// Records the clear in StageInfo, then updates the hero dungeon clear list from the same
        /// reply.
        /// </summary>
        protected void OnHeroDungeonClear(string result)
        {
            QueryData._StageInfo.SetStageClear(result);
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);
        }

        protected void OnHeroDungeonClearForTicket(string result)
        {
            QueryData._StageInfo.SetStageClearForTicket(result);
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);
        }

        protected void OnHeroDungeonStartForTutorial(string result)
        {
            QueryData._StageInfo.SetStageStart(result);
        }

        /// <summary>
        /// Same as OnHeroDungeonClear, plus an unconditional tutorial save.
        /// </summary>
        protected void OnHeroDungeonClearForTutorial(string result)
        {
            QueryData._StageInfo.SetStageClear(result);
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);

            QueryData._TutorialInfo.TutorialSave(result);
        }

        protected void OnHeroDungeonClearForTicketForTutorial(string result)
        {
            QueryData._StageInfo.SetStageClearForTicket(result);
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);

            QueryData._TutorialInfo.TutorialSave(result);
        }


        /// <summary>
        /// Shop handlers pass the raw reply to QueryData._StoreInfo setters.
        /// </summary>
        protected void OnShopList(string result)
        {
            QueryData._StoreInfo.SetShopList(result);
        }

        protected void OnShopAllCashItemList(string result)
        {
            QueryData._StoreInfo.SetAllCashItemList(result);
        }

        protected void OnPackageShopList(string result)
        {
            QueryData._StoreInfo.SetPackageShopList(result);
        }

        protected void OnJewelShopList(string result)
        {
            QueryData._StoreInfo.SetJewelShopList(result);
        }

        protected void OnShopRefresh(string result)
        {
            QueryData._StoreInfo.SetShopRefresh(result);
        }
        protected void OnGuildShopRefresh(string result)
        {
            QueryData._StoreInfo.SetGuildShopRefresh(result);
        }

        protected void OnShopPackageRefresh(string result)
        {
            QueryData._StoreInfo.SetShopPackageRefresh(result);
        }
        

        protected void OnShopChargeList(string result)
        {
            QueryData._StoreInfo.SetChargeShopList(result);
        }

        /// <summary>
        /// Passes the raw reply, unlike the parameterless call made from OnEventNotice.
        /// </summary>
        protected void OnEventChargeBMInfo(string result)
        {
            QueryData._StoreInfo.SetEventChargeBMInfo(result);
        }

        protected void OnGuildShopInfo(string result)
        {
            QueryData._StoreInfo.SetGuildShopList(result);
        }


        protected void OnShopMakeBuy(string result)
        {
            QueryData._StoreInfo.SetShopMakeBuy(result);
        }

        protected void OnShopGuildBuy(string result)
        {
            QueryData._StoreInfo.SetGuildShopBuy(result);
        }

        protected void OnShopPackageBuy(string result)
        {
            QueryData._StoreInfo.SetShopPackageBuy(result);
        }

        protected void OnShopJewelBuy(string result)
        {
            QueryData._StoreInfo.SetShopJewelBuy(result);
        }

        protected void OnShopCashBuy(string result)
        {
            QueryData._StoreInfo.SetShopCashBuy(result);
        }

        protected void OnShopGoldBuy(string result)
        {
            QueryData._StoreInfo.SetShopGoldBuy(result);
        }


        protected void OnBuyCashCheckWelmeRia(string result)
        {
            QueryData._StoreInfo.SetBuyCashCheckWelmeRia(result);
        }

        /// <summary>
        /// Purchase check replies are handed to SetBuyCashCheckSDK.
        /// </summary>
        protected void OnBuyCashCheck(string result)
        {
            QueryData._StoreInfo.SetBuyCashCheckSDK(result);
        }

        protected void OnBuyUnity(string result)
        {
        }

        protected void OnShopWeaponSkinBuy(string result)
        {
            QueryData._StoreInfo.SetShopWeaponSkinBuy(result);
        }

        protected void OnMonthSubscriptionChargeList(string result)
        {
            QueryData._StoreInfo.SetMonthlyChargeShopList(result);
        }


        /// <summary>
        /// Survival handlers pass the raw reply to QueryData._SurvivalInfo.
        /// </summary>
        protected void OnSurvivalInfo(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalInfo(result);
        }
        protected void OnSurvivalClear(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalClear(result);
        }

        /// <summary>
        /// A reset reply is read as full survival info by the same setter that OnSurvivalInfo uses.
        /// </summary>
        protected void OnSurvivalReset(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalInfo(result);
        }        

        protected void OnSurvivalAreaReward(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalAreaRewardInfo(result);
        }

        protected void OnSurvivalDamageReward(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalNewDameageRewardInfo(result);
        }

        protected void OnSurvivalLastStageClearReward(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalAllClearRewardInfo(result);
        }

        protected void OnSurvivalPass(string result)
        {
            QueryData._SurvivalInfo.SetSurvivalPass(result);
        }

        /// <summary>
        /// Tutorial save, start and init replies go to QueryData._TutorialInfo. The init reply is
        /// stored through TutorialClear.
        /// </summary>
        protected void OnTutorialSave(string result)
        {
            QueryData._TutorialInfo.TutorialSave(result);
        }

        protected void OnTutorialStart(string result)
        {
            QueryData._TutorialInfo.TutorialStart(result);
        }

        protected void OnTutorialInit(string result)
        {
            QueryData._TutorialInfo.TutorialClear(result);
        }

        /// <summary>
        /// Sets up the parser, then reads dungeon info before search info. Every under dungeon
        /// handler here re-reads both in that order.
        /// </summary>
        protected void OnUnderDungeonInfo(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._UnderDungeonInfo.UnderDungeonInfo();
            QueryData._UnderDungeonInfo.UnderDungeonSearchInfo();
        }

        /// <summary>
        /// Applies drop items, member info and the reward item dictionary before re-reading dungeon
        /// and search info. OnUnderDungeonSearchComplete does the same with member info first.
        /// </summary>
        protected void OnUnderDungeonClear(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._StageInfo.UpdateDropItemInfo();
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
            QueryData._UnderDungeonInfo.UnderDungeonInfo();
            QueryData._UnderDungeonInfo.UnderDungeonSearchInfo();
        }

        protected void OnUnderDungeonSearchStart(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._UnderDungeonInfo.UnderDungeonInfo();
            QueryData._UnderDungeonInfo.UnderDungeonSearchInfo();
        }

        protected void OnUnderDungeonSearchComplete(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
            QueryData._StageInfo.UpdateDropItemInfo();
            QueryData._HeroInfo.UpdateItem(QueryForm.Parser.GetItemDic(), ItemUpdateType.Reward);
            QueryData._UnderDungeonInfo.UnderDungeonInfo();
            QueryData._UnderDungeonInfo.UnderDungeonSearchInfo();
        }


        /// <summary>
        /// Saves account info and guest account info before storing the hero info packet taken via
        /// Parser.GetResult. OnUserLogin saves only the account info.
        /// </summary>
        protected void OnUserJoin(string result)
        {
            Singleton<PublisherManager>._Instance.SaveAccountInfo();

            Singleton<PublisherManager>._Instance.SaveAccountGuestInfo();

            QueryData._HeroInfo.SetHeroInfoPacket(QueryForm.Parser.GetResult(result));
        }

        protected void OnUserLogin(string result)
        {
            Singleton<PublisherManager>._Instance.SaveAccountInfo();

            QueryData._HeroInfo.SetHeroInfoPacket(QueryForm.Parser.GetResult(result));
        }

        /// <summary>
        /// Has no On prefix, so when used as a callback its OnAction key is HeroInfos.
        /// </summary>
        protected void HeroInfos(string result)
        {
            QueryData._HeroInfo.SetHeroInfoPacket(QueryForm.Parser.GetResult(result));
        }

        /// <summary>
        /// Login user info takes the raw reply, unlike OnUserLogin, which unwraps it with
        /// Parser.GetResult.
        /// </summary>
        protected void OnGameUserInfo(string result)
        {
            QueryData._HeroInfo.SetupGameUserLoginInfo(result);
        }

        /// <summary>
        /// One login reply feeds many stores, each receiving the same raw string. SetChargeShopList
        /// and SetPvpInfo take no argument and run in their listed positions.
        /// </summary>
        protected void OnLoginFirstData(string result)
        {
            QueryData._QuestInfo.QuestList(result);
            QueryData._TutorialInfo.TutorialList(result);
            QueryData._HeroBookBuffInfo.HeroBookBuffInfo(result);
            QueryData._ScenarioInfo.LibaryInfo(result);
            QueryData._Gacha.SetGachaList(result);
            QueryData._Gacha.SetGachaEventData(result);
            QueryData._Guild.GuildTempleInfo(result);
            QueryData._Guild.GuildInfo(result);
            QueryData._StoreInfo.SetChargeShopList();
            QueryData._StageInfo.SetStageClearInfo(result);
            QueryData._Pvp.SetPvpInfo();
            QueryData._HeroInfo.SetMonthlySubscriptionInfo(result);
            QueryData._StoreInfo.SetMonthlyChargeShopList(result);

        }

        /// <summary>
        /// Attendance and gacha handlers pass the raw reply to their stores.
        /// </summary>
        protected void OnAttendanceInfo(string result)
        {
            QueryData._Attendance.SetAttendanceInfo(result);
        }

        protected void OnGachaList(string result)
        {
            QueryData._Gacha.SetGachaList(result);
        }

        protected void OnGachaReward(string result)
        {
            QueryData._Gacha.SetGachaReward(result);
        }

        protected void OnEventGachaReward(string result)
        {
            QueryData._Gacha.SetEventGachaReward(result);
        }

        /// <summary>
        /// Unlike OnGachaReward, this also sets gacha event data and saves tutorial progress from
        /// the same reply.
        /// </summary>
        protected void OnGachaRewardForTutorial(string result)
        {
            QueryData._Gacha.SetGachaReward(result);
            QueryData._Gacha.SetGachaEventData(result);

            QueryData._TutorialInfo.TutorialSave(result);
        }

        protected void OnUserOut(string result)
        {
        }

        protected void OnUserOutCancel(string result)
        {
        }

        protected void OnMemberResetLogin(string result)
        {
        }

        protected void OnLogout(string result)
        {
        }

        protected void OnPushOnOff(string result)
        {
        }

        /// <summary>
        /// Only member info is refreshed; the parser must be set up first because UpdateMemberInfo
        /// takes no argument.
        /// </summary>
        protected void OnDelegateHeroChange(string result)
        {
            QueryForm.Parser.SetupData(result);
            QueryData._HeroInfo.UpdateMemberInfo();
        }



        /// <summary>
        /// User rank, notice and monthly subscription replies go to QueryData._HeroInfo.
        /// </summary>
        protected void OnMyInfo(string result)
        {
            QueryData._HeroInfo.SetUserRankInfo(result);
        }

        protected void OnLobbyNotice(string result)
        {
            QueryData._HeroInfo.SetNoticeInfo(result);
        }

        protected void OnBuyMonthSubscription(string result)
        {
            QueryData._HeroInfo.SetMonthlySubscriptionInfo(result);
        }

        /// <summary>
        /// Parses the reply and keeps only the seed. It builds a cookie from that seed and sends it
        /// through ServerControl._RealServer with an empty callback, so the verify reply changes no
        /// state here.
        /// </summary>
        protected void OnGetXignCodeSeed(string result)
        {
            QueryForm.Parser.SetupData(result);

            // Seed 만 필요함
            string seed = QueryForm.Parser.GetSeedInfo().Seed;

            string cookie = SingletonMono<XignCodeManager>.Instance.GetXignCodeAndroidCookie(seed);
            ServerControl._RealServer.VerifyXignCodeCookie(cookie, (obj) => { });
        }

        protected void OnVerifyXignCodeCookie(string result)
        {
        }

        protected void OnProtocolTester(string result)
        {
        }

        /// <summary>
        /// VIP handlers pass the raw reply to QueryData._Vip.
        /// </summary>
        protected void OnVipInfo(string result)
        {
            QueryData._Vip.SetVipRewardInfo(result);
        }

        protected void OnVipRewardBuy(string result)
        {
            QueryData._Vip.SetVipRewardBuy(result);
        }

        /// <summary>
        /// Skill point purchases and stamina purchases are both stored through
        /// UpdateVipContentInfo.
        /// </summary>
        protected void OnMemberSkillPointBuy(string result)
        {
            QueryData._HeroInfo.UpdateVipContentInfo(result);
        }

        protected void OnStaminaBuy(string result)
        {
            QueryData._HeroInfo.UpdateVipContentInfo(result);
        }

        protected void OnArenaBuy(string result)
        {
            QueryData._HeroInfo.ArenaTicketBuy(result);
        }

        /// <summary>
        /// Stores the purchase, then refreshes the hero dungeon clear list from the same reply.
        /// </summary>
        protected void OnHeroDungeonBuy(string result)
        {
            QueryData._HeroInfo.SetHeroDungeonBuy(result);
            QueryData._HeroDungeonInfo.SetHeroDungeonClearList(result);
        }

        /// <summary>
        /// Virtual so a subclass can supply a different base address. PostWithAddress reads through
        /// this property, not through the field.
        /// </summary>
        public virtual string _Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Sends no encrypted payload and no common fields, and never shows the indicator. OnResult
        /// is still called with its defaults, so it hides the indicator anyway.
        /// </summary>
        protected void Get(string url, Action<string> onFinshed)
        {
            _httpControl.Get(url, (HTTPRequest req, HTTPResponse resp, Exception exception) =>
            {
                OnResult(req.State, resp, onFinshed, exception);
            });
        }

        /// <summary>
        /// Builds the URL as address/function. For example, an _Address of "base" and a function of
        /// "UserLogin" give "base/UserLogin". It then posts an empty payload.
        /// </summary>
        protected void PostWithAddress(string function, Action<string> onResult)
        {
            Post(string.Format("{0}/{1}", _Address, function), onResult);
        }

        protected void PostWithAddress(string function, HTTPControl.Data data, Action<string> onResult)
        {
            Post(string.Format("{0}/{1}", _Address, function), data, onResult);
        }

        /// <summary>
        /// Posts a new empty Data. With encryption on, if that Data's name is null or empty, only
        /// the common fields are sent.
        /// </summary>
        protected void Post(string url, Action<string> onFinshed, bool isShowConnector = true, bool onDebug = true)
        {
            Post(url, new HTTPControl.Data(), onFinshed, isShowConnector, onDebug);
        }

        /// <summary>
        /// Shows the indicator before encrypting, so it covers the whole request. The closure
        /// carries the same isShowConnector and onDebug values into OnResult, which hides the
        /// indicator with that flag.
        /// </summary>
        protected void Post(string url, HTTPControl.Data data, Action<string> onFinshed, bool isShowConnector = true, bool onDebug = true)
        {
            if (isShowConnector)
            {
                ShowUIConnecting(true);
            }

            List<HTTPControl.Data> dataList = CryptionSendPacket(data);

            _httpControl.Post(url, (HTTPRequest req, HTTPResponse resp, Exception exception) =>
            {
                OnResult(req.State, resp, onFinshed, exception, isShowConnector, onDebug);
            }, dataList, onDebug);
        }

        /// <summary>
        /// 암호화 기능 사용
        /// </summary>
        bool _useCryption = true;
        /// <summary>
        /// With encryption off, returns the data alone. Otherwise it builds a fresh list: a PARAMS
        /// field, if present, gets its value AES-encrypted with the current timestamp and is added
        /// first. A field with any other name is left out, and the common fields follow.
        /// </summary>
        private List<HTTPControl.Data> CryptionSendPacket(HTTPControl.Data data)
        {
            List<HTTPControl.Data> dataList = new List<HTTPControl.Data>();

            if (_useCryption == false)
            {
                dataList.Add(data);
                return dataList;
            }

            // If the Unix timestamp has a fraction, the cast drops it before scaling; for example,
            // 1000.9 gives 1000000. Either way the value is whole seconds times 1000. The same
            // value keys the encryption and is sent as dt, so both refer to one moment.
            long currentTime = (long)BLUtils.DateTimeToUnixTimestamp(DateTime.UtcNow) * 1000;

            // The name test is exact and case-sensitive. A null or empty name counts as no
            // parameter, so nothing is encrypted.
            bool isParameter = string.IsNullOrEmpty(data.name) == false && data.name.Equals(PARAMS);
            if (isParameter == true)
            {
                data.value = EncryptionNet.AESEncrypt128(data.value, currentTime);
                dataList.Add(data);
            }

            SetCommonPacket(currentTime, ref dataList);

            return dataList;
        }

        /// <summary>
        /// Appends dt, version, sdkversion, verification_publisher_id and verification_uuid, in
        /// that order, after any encrypted params. Every post with encryption on therefore carries
        /// these five fields.
        /// </summary>
        private void SetCommonPacket(long currentTime, ref List<HTTPControl.Data> dataList)
        {
            dataList.Add(new HTTPControl.Data("dt", currentTime.ToString()));
            dataList.Add(new HTTPControl.Data("version", AppConfig.GetAppVersion()));
            dataList.Add(new HTTPControl.Data("sdkversion", Singleton<SDKManager>._Instance.GetSDKVersion()));
            dataList.Add(new HTTPControl.Data("verification_publisher_id", Singleton<PublisherManager>._Instance._PublisherID));
            dataList.Add(new HTTPControl.Data("verification_uuid", BLUtils.GetUUID()));
        }

        /// <summary>
        /// Decoding follows _useCryption, the same flag that decided whether the send was
        /// encrypted.
        /// </summary>
        private ResultPacket GetResultPacket(string data)
        {
            return new ResultPacket(data, _useCryption);
        }

        /// <summary>
        /// Runs once for each Get and Post completion. The indicator is hidden first on every path.
        /// Only a finished reply without an error code reaches onFinshed and then OnAction. A
        /// server error code resets the main lobby buttons and fires the hooks. Transport failures
        /// show the network dialog and fire the hooks with key 0. States not listed in the switch
        /// do nothing.
        /// </summary>
        protected void OnResult(HTTPRequestStates state, HTTPResponse resp, Action<string> onFinshed, Exception exception, bool isShowConnector = true, bool onDebug = true)
        {
            if (isShowConnector)
            {
                ShowUIConnecting(false);
            }

            // Stays 0 unless ErrorCheck converts a numeric code for a set _OnError hook. The
            // transport failure cases always pass 0.
            int errorKey = 0;

            switch (state)
            {
                case HTTPRequestStates.Finished:
                    ResultPacket result = GetResultPacket(resp.DataAsText);

                    // Falls back to the text "empty" when the response or its request is missing.
                    // The value is only handed to PaintDebug.
                    string curUri = (resp == null || resp.baseRequest == null) ? "empty" : resp.baseRequest.CurrentUri.ToString();
                    PaintDebug(onDebug, result._data, curUri);

                    if (ErrorCheck(result._data, result._errorCode, ref errorKey, onDebug) == false)
                    {
                        // The token is saved only on success, and only the header's first value is
                        // used. A reply without the header leaves HTTPControl._AuthToken
                        // unchanged.
                        if (resp.Headers.ContainsKey("auth-token") == true)
                        {
                            string authToken = resp.Headers["auth-token"][0];
                            HTTPControl._AuthToken = authToken;
                        }

                        if (onFinshed != null)
                        {
                            // The caller's callback runs before OnAction, so a broadcast listener
                            // sees the stores the handler just updated.
                            onFinshed(result._data);

                            // The broadcast key is the name of the method onFinshed refers to, for
                            // example OnMailList. A listener must be registered under that exact
                            // name to fire.
                            OnAction(onFinshed.Method.Name, result._data);
                        }
                    }
                    else
                    {
                        // On a server error, onFinshed is not called; the lobby buttons are reset
                        // before the error hooks run.
                        OnErrorMainLobbyReset();
                        OnErrorCallback(errorKey);
                    }
                    break;
                // Aborted, connection timeout, error and timeout states all take the same path: a
                // notice dialog, then the hooks with key 0.
                case HTTPRequestStates.Aborted:
                case HTTPRequestStates.ConnectionTimedOut:
                    OnErrorNotice();
                    OnErrorCallback(errorKey);
                    break;
                case HTTPRequestStates.Error:
                    OnErrorNotice();
                    OnErrorCallback(errorKey);
                    break;
                case HTTPRequestStates.TimedOut:
                    OnErrorNotice();
                    OnErrorCallback(errorKey);
                    break;
            }
        }

        void PaintDebug(bool onDebug, string text, string curUri)
        {
        }
        /// <summary>
        /// Virtual so subclasses can replace the network error dialog. By default, confirming the
        /// dialog restarts the game regardless of the flag the dialog passes back.
        /// </summary>
        protected virtual void OnErrorNotice()
        {
            BLUtils.CreateDialoguePopErrorConfirm(DataString.GetUIString("Dialogue_Error_NetWork_Confirm"), (bool onRetry) =>
            {
                ReStartGame();
            });
        }

        /// <summary>
        /// Delegates the restart to NetWorkErrorManager.
        /// </summary>
        void ReStartGame()
        {
            Singleton<NetWorkErrorManager>._Instance.RestartGame();
        }

        void RetryConnection()
        {
            // Asks the shared HTTPControl to repeat its last post.
            _httpControl.RetryPost();
        }

        /// <summary>
        /// Fires each hook at most once and then clears it, so a later failure cannot call the same
        /// delegate again unless it is reassigned. _OnError runs before _OnEventError.
        /// </summary>
        void OnErrorCallback(int errorKey = 0)
        {
            if (_OnError != null)
            {
                _OnError(errorKey);
                _OnError = null;
            }

            if (_OnEventError != null)
            {
                _OnEventError(errorKey);
                _OnEventError = null;
            }
        }

        void OnErrorMainLobbyReset()
        {
            UIManager._Instance.ResetMainLobbyBtn();
        }

        /// <summary>
        /// Collects the state, the response's message, status code, body and version, and any
        /// exception text into one message. It shows that message in an error dialog, then rethrows
        /// the exception.
        /// </summary>
        void DebugHTTPResponse(HTTPRequestStates state, HTTPResponse rep, Exception exception)
        {
            string debugMessage = string.Format("Status : {0}\n", state.ToString());
            if (rep != null)
            {
                debugMessage += string.Format("(Message : {0} )", rep.Message);
                debugMessage += string.Format("(StatusCode : {0} )", rep.StatusCode);
                debugMessage += string.Format("(DataAsText : {0} )", rep.DataAsText);
                debugMessage += string.Format("(VersionMajor : {0} )", rep.VersionMajor);
                debugMessage += string.Format("(VersionMinor : {0} )", rep.VersionMinor);
            }

            if (exception != null)
            {
                debugMessage += string.Format("(exception : {0} )", exception.ToString());
            }

            BLUtils.CreateDialoguePopErrorConfirm(debugMessage);
            throw exception;
        }

        /// <summary>
        /// Returns false when the error code is null or empty, meaning the reply counts as a
        /// success. Any other code returns true, including when the check itself throws.
        /// </summary>
        bool ErrorCheck(string result, string errorCode, ref int errorKey, bool onDebug = true)
        {
            try
            {
                if (string.IsNullOrEmpty(errorCode) == true)
                {
                    return false;
                }

                // The error is shown to the user when no _OnError hook is set or when
                // NetWorkErrorManager marks the code through IsPoweredErrorMsg. On the title
                // scene, the code -10094 with LoginPanel._LoginErrorCheck false resets the title
                // login instead of opening a dialog.
                if (_OnError == null || Singleton<NetWorkErrorManager>._Instance.IsPoweredErrorMsg(errorCode) == true)
                {
                    if (SingletonMono<SceneLoader>.Instance.IsTitleScene() == true
                        && errorCode == "-10094"
                        && LoginPanel._LoginErrorCheck == false)
                    {
                        LoginPanel.OnErrorTitleLoginReset();
                    }
                    else
                    {
                        Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorCode);
                    }
                }
                else
                {
                    // Otherwise the code is converted for the hook; for example, "-10094" becomes
                    // -10094. A non-numeric code throws here and is handled by the catch below.
                    errorKey = Convert.ToInt32(errorCode);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Reports the exception with the last protocol and encrypted payload. It still
                // returns true, so the caller treats the reply as an error with errorKey left at
                // 0.
                Singleton<NetWorkErrorManager>._Instance.ExceptionPop(ex, _httpControl._Protocol + " " + _httpControl._CryptionSendData, "ErrorCheck");
                return true;
            }
        }

        /// <summary>
        /// Post and OnResult both toggle the shared popup through this method. The flag passes
        /// straight to UIPopup.ShowConnecting.
        /// </summary>
        public void ShowUIConnecting(bool isActive)
        {
            UIPopup.Instance.ShowConnecting(isActive);
        }
    }
}
