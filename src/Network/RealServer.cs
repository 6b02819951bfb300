/*
 * Sends the game client's requests to the game server, one public method per server path under
 * _Address. Each request method follows the same pattern: it registers the caller's callback under
 * the name of a response handler, builds a Newtonsoft JObject from its arguments and from
 * singleton game state, wraps it in HTTPControl.Data under PARAMS, and passes it to Post along
 * with that handler. Shared helpers add the market type, the tutorial logging keys, and the clear
 * time and clear type. The clear time depends on the stage start time set by StartCheckPlayTime,
 * so that call must come before any finish or clear request that logs time. Stage, dungeon and
 * gacha flows are split into a normal variant and a tutorial variant, chosen by whether
 * TutorialManager reports a tutorial playing.
 */
namespace Network
{
	using System;
	using System.Collections.Generic;
	using DataTable;
	using UnityEngine;

	/// <summary>
	/// Builds on ServerBase for Post, PARAMS, _Address and RegisterBrocastData. The only state it
	/// keeps itself is the stage start timestamp, so call order matters only where elapsed time is
	/// read.
	/// </summary>
	public class RealServer: ServerBase
	{
		/// <summary>
		/// Holds Time.realtimeSinceStartup as of the last StartCheckPlayTime call. SetClearTimeLog
		/// and GuildArenaFinish subtract it from the current time. Until StartCheckPlayTime runs it
		/// stays 0, so elapsed time then equals the whole time since the application started.
		/// </summary>
		private float _stageStartTime;

		public RealServer()
		{
		}

		public void BestPVPHeroSet(List<eUnitName> heroList, Action<string> action)
		{
			// The callback is registered under the name of the handler that is later passed to
			// Post. Nearly every method here keeps this pairing, and it is what connects a server
			// response back to the caller's action.
			RegisterBrocastData(nameof (OnBestPVPHeroSet), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// The own account index goes out as a string taken from the cached hero info. By
			// contrast, BestPVPHeroBattleStart sends the opponent's account index as a long.
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			// Heroes are numbered from 1 in list order, each sent as the enum's int value. For
			// example, a three-entry list produces hero_idx1, hero_idx2 and hero_idx3. An empty
			// list sends only auth_idx, and nothing caps the count.
			for (int i = 0; i < heroList.Count; i++)
				json.Add(string.Format("hero_idx{0}", i + 1), (int)heroList[i]);
			// The full path is _Address plus "/BestPVPHeroSet". The response goes to
			// OnBestPVPHeroSet, which is also the name the callback was registered under.
			Post(_Address + "/BestPVPHeroSet", new HTTPControl.Data(PARAMS, json), OnBestPVPHeroSet, true);
		}
		
		public void BestPVPChallengeList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnBestPVPChallengeList), action);
			// With nothing to send, this uses the Post overload that takes only the path and
			// handler, so no JSON body is built. Other parameterless requests in this class use
			// the same overload.
			this.Post(_Address + "/BestPVPChallengeList", OnBestPVPChallengeList, true);
		}
		
		public void BestPVPChallengeListRefresh(int refresh_type, Action<string> action)
		{
			// Here the body is built before the callback is registered. The order has no effect,
			// because nothing is handed to Post until the last line.
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// refresh_type is passed through unchanged as an int, with no local range check.
			json.Add("refresh_type", refresh_type);
			RegisterBrocastData(nameof (OnBestPVPChallengeListRefresh), action);
			this.Post(_Address + "/BestPVPChallengeListRefresh", new HTTPControl.Data(PARAMS, json), new Action<string>(OnBestPVPChallengeListRefresh), true);
		}

		public void BestPVPTopList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnBestPVPTopList), action);
			this.Post(_Address + "/BestPVPTopList", OnBestPVPTopList, true);
		}

		public void BestPvPFriendRankList(Action<string> action)
		{
			// The friend ranking registers its callback and receives its response through
			// OnBestPVPTopList, the same handler BestPVPTopList uses. Only the request path
			// differs.
			RegisterBrocastData(nameof (OnBestPVPTopList), action);
			this.Post(_Address + "/BestPvPFriendRankList", OnBestPVPTopList, true);
		}

		public void BestPvPGuildMemberRankList(Action<string> action)
		{
			// The guild member ranking also reuses OnBestPVPTopList, so three different paths
			// deliver their responses through that one handler name.
			RegisterBrocastData(nameof (OnBestPVPTopList), action);
			this.Post(_Address + "/BestPvPGuildMemberRankList", OnBestPVPTopList, true);
		}

		public void BestPVPHeroBattleStart(int user_rank, long enemy_auth_idx, int enemy_user_rank, int cooltime_use_gem, Action<string> action)
		{
			RegisterBrocastData(nameof (OnBestPVPHeroBattleStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The body carries four values as given: the player's own rank, the opponent's account
			// index as a long, the opponent's rank, and cooltime_use_gem. None of them is checked
			// locally.
			json.Add("user_rank", user_rank);
			json.Add("enemy_auth_idx", enemy_auth_idx);
			json.Add("enemy_user_rank", enemy_user_rank);
			json.Add("cooltime_use_gem", cooltime_use_gem);
			this.Post(_Address + "/BestPVPHeroBattleStart", new HTTPControl.Data(PARAMS, json), new Action<string>(OnBestPVPHeroBattleStart), true);
		}

		public void BestPVPHeroBattleClear(int kill_count, int death_count, 
			long enemy_auth_idx, int enemy_user_rank, Action<string> action)
		{
			RegisterBrocastData(nameof (OnBestPVPHeroBattleClear), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// The body carries the opponent's account index plus the kill and death counts
			// reported by the finished battle.
			json.Add("enemy_auth_idx", enemy_auth_idx);
			json.Add("kill_count", kill_count);
			json.Add("death_count", death_count);
			this.Post(_Address + "/BestPVPHeroBattleClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnBestPVPHeroBattleClear), true);
		}

		public void ProtocolTester(Newtonsoft.Json.Linq.JObject sendData, string commander, Action<string> action)
		{
			RegisterBrocastData(nameof (OnProtocolTester), action);
			// The endpoint name comes straight from commander and is appended after a slash to
			// _Address. Whatever path that produces receives the request, and the response goes to
			// OnProtocolTester.
			this.Post(_Address + "/" + commander, OnProtocolTester, true);
		}

		/// <summary> 유저레벨을 강제로 변경합니다. (치트코드) </summary>
		public void DevCheat_UserLevelUpdate(int level)
		{
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// The indexer replaces any existing value for the key, whereas JObject.Add throws on a
			// duplicate key. The level is written as a JSON integer.
			jsonData["level"] = level; // (long)

			// No caller callback is registered for this cheat request, so its response reaches
			// only OnDevCheatUserLevelUpdate.
			this.Post(_Address + "/UserLevelUpdate", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnDevCheatUserLevelUpdate), true);
		}

		/// <summary> 영웅레벨을 강제로 변경합니다. (치트코드) </summary>
		public void DevCheat_HeroLevelUpdate(long heroNo, int level)
		{
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// The hero number is converted to a string before sending, while the level stays
			// numeric. HeroBaseUpgrade and the other upgrade calls also send hero_no as a string.
			// The weapon skin, jewel, recall and potion requests send it as a long instead.
			jsonData["hero_no"] = heroNo.ToString(); // (long -> string)
			jsonData["level"] = level; // (long)

			this.Post(_Address + "/HeroLevelUpdate", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnDevCheatHeroLevelUpdate), true);
		}
		
		/// <summary> 골드를 추가합니다. (치트코드) </summary>
		public void DevCheat_UserGoldAdd(int gold)
		{
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["gold"] = gold; // (int)

			// The gold amount is sent as a JSON integer. As with the other cheat requests, the
			// caller gets no callback for the result.
			this.Post(_Address + "/UserGoldAdd", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnDevCheatUserGoldAdd), true);
		}
		public void DevCheat_ItemUpdate(int itemIdx, int Count)
		{
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData.Add("item_index", itemIdx); // (int)
			jsonData.Add("count", Count); // (int)

			// JObject.Add is used here, so the object must not already hold item_index or count.
			// The response goes only to OnDevCheatItemUpGrade.
			Post(_Address + "/ItemUpdate", new HTTPControl.Data(PARAMS, jsonData), OnDevCheatItemUpGrade, true);
		}

		public void EventBaseInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventBaseInfo), action);
			// This passes false as the final Post argument, where most requests in this class pass
			// true. EventConnectTimeUpdate is the only other request here that does the same.
			this.Post(_Address + "/EventBaseInfo", OnEventBaseInfo, false);
		}

		public void EventReward(Action<string> action, int event_idx, string check_idx_list) {
			this.RegisterBrocastData(nameof (OnEventReward), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			// check_idx_list is one string the caller has already formatted. It is stored as a
			// single JSON string value, not as an array.
			jsonData["check_idx_list"] = check_idx_list;
			this.Post(_Address + "/EventReward", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventReward), true);

			// After the request is handed to Post, the event index is cast straight to
			// EventSystem.eventPopType and stored on the EventController singleton. Event index
			// values therefore have to line up with that enum's values.
			SingletonMono<EventController>.Instance._eventPopType = (EventSystem.eventPopType)event_idx;
		}
		
		public void EventAccLoginInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventAccLoginInfo), action);
			// The access-login and connect-time info requests take no body and differ only in path
			// and handler.
			this.Post(_Address + "/EventAccLoginInfo", new Action<string>(OnEventAccLoginInfo), true);
		}

		public void EventConnectTimeInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventConnectTimeInfo), action);
			this.Post(_Address + "/EventConnectTimeInfo", new Action<string>(OnEventConnectTimeInfo), true);
		}
		
		public void EventConnectTimeUpdate(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventConnectTimeUpdate), action);
			// Like EventBaseInfo, this request passes false as the last Post argument.
			this.Post(_Address + "/EventConnectTimeUpdate", new Action<string>(OnEventConnectTimeUpdate), false);
		}

		public void EventPowerRankInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventPowerRankInfo), action);
			this.Post(_Address + "/EventPowerRankInfo", new Action<string>(OnEventPowerRankInfo), true);
		}

		public void EventPowerRankRewardInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventPowerRankRewardInfo), action);
			// The method name ends in RewardInfo, but the path it posts to is
			// EventPowerRankReward. The response is handled by OnEventPowerRankRewardInfo.
			this.Post(_Address + "/EventPowerRankReward", new Action<string>(OnEventPowerRankRewardInfo), true);
		}

		public void EventFreeEnergyInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventFreeEnergyInfo), action);
			this.Post(_Address + "/EventFreeEnergyInfo", new Action<string>(OnEventFreeEnergyInfo), true);
		}

		public void EventFreeEnergyRewardBuy(Action<string> action, int check_idx) {
			this.RegisterBrocastData(nameof (OnEventFreeEnergyRewardBuy), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// The single check_idx value is the whole body of this purchase request.
			jsonData["check_idx"] = check_idx;
			this.Post(_Address + "/EventFreeEnergyRewardBuy", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventFreeEnergyRewardBuy), true);
		}

		public void EventPriceBuy(Action<string> action, int event_idx) {
			this.RegisterBrocastData(nameof (OnEventPriceBuy), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// Only the event index is sent, written with the indexer as an int.
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventPriceBuy", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventPriceBuy), true);
		}

		public void EventFestivalInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventFestivalInfo), action);
			this.Post(_Address + "/EventFestivalInfo", new Action<string>(OnEventFestivalInfo), true);
		}

		public void EventNotice(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventNotice), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// AddMarketType adds market_type from PlatformManager, so the notice request carries
			// the store type in an otherwise empty body.
			this.AddMarketType(ref jsonData);
			this.Post(_Address + "/EventNotice", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventNotice), true);
		}
		public void TutorialSkip(Action<string> action) {
			this.RegisterBrocastData(nameof (OnTutorialSkip), action);
			// The tutorial skip request has no body and is not routed through
			// AddTutorialServerLogParam.
			this.Post(_Address + "/TutorialSkip", new Action<string>(OnTutorialSkip), true);
		}


		public void EventFestivalUpdate(Action<string> action, string festival_data_list) {
			this.RegisterBrocastData(nameof (OnEventFestivalUpdate), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// festival_data_list is already serialized by the caller. It is stored as a JSON
			// string value and is not parsed here.
			jsonData["festival_data_list"] = festival_data_list;
			this.Post(_Address + "/EventFestivalUpdate", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventFestivalUpdate), true);
		}

		public void EventFestivalAllClearReward(Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventFestivalAllClearReward), action);
			// The all-clear reward request sends no parameters. The server side identifies the
			// festival from the session alone.
			this.Post(_Address + "/EventFestivalAllClearReward", new Action<string>(OnEventFestivalAllClearReward), true);
		}

		public void EventLuckyInfo(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventLuckyInfo), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// The Lucky info and reward requests, the SpendRank info and reward requests, and the
			// shop info request each send only event_idx, through identical body code.
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventLuckyInfo", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventLuckyInfo), true);
		}

		public void EventLuckyReward(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventLuckyReward), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventLuckyReward", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventLuckyReward), true);
		}

		public void EventSpendRankInfo(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSpendRankInfo), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventSpendRankInfo", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSpendRankInfo), true);
		}

		public void EventSpendRankReward(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSpendRankReward), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventSpendRankReward", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSpendRankReward), true);
		}

		public void EventShopInfo(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventShopInfo), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			this.Post(_Address + "/EventShopInfo", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventShopInfo), true);
		}

		public void EventShopBuy(int event_idx, int open_times, int slot_order, int item_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventShopBuy), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// Four ints together identify the purchase: the event, open_times, slot_order and the
			// item index. They are sent as given, with no local check against an earlier shop info
			// response.
			jsonData["event_idx"] = event_idx;
			jsonData["open_times"] = open_times;
			jsonData["slot_order"] = slot_order;
			jsonData["item_idx"] = item_idx;
			this.Post(_Address + "/EventShopBuy", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventShopBuy), true);
		}

		public void EventSimpleMissionInfo(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSimpleMissionInfo), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			// Mission info and daily mission info differ only in path and handler. Each sends the
			// event index alone.
			Post(_Address + "/EventSimpleMissionInfo", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSimpleMissionInfo), true);
		}

		public void EventSimpleDailyMissionInfo(int event_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSimpleDailyMissionInfo), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["event_idx"] = event_idx;
			Post(_Address + "/EventSimpleDailyMissionInfo", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSimpleDailyMissionInfo), true);
		}

		public void EventSimpleMissionUpdate(string mission_data_list, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSimpleMissionUpdate), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// The mission progress is a string the caller prepares, and it goes out as one JSON
			// string value. The daily variant below does the same thing under its own path.
			jsonData["mission_data_list"] = mission_data_list;
			this.Post(_Address + "/EventSimpleMissionUpdate", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSimpleMissionUpdate), true);
		}

		public void EventSimpleDailyMissionUpdate(string mission_data_list, Action<string> action) {
			this.RegisterBrocastData(nameof (OnEventSimpleDailyMissionUpdate), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["mission_data_list"] = mission_data_list;
			this.Post(_Address + "/EventSimpleDailyMissionUpdate", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnEventSimpleDailyMissionUpdate), true);
		}

		public void CouponUse(string coupon_code, Action<string> action)
		{
			// The callback is registered under OnCouponRewardItemList, and that same handler is
			// given to Post. No handler named after CouponUse is used.
			this.RegisterBrocastData(nameof (OnCouponRewardItemList), action);
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// Most of the coupon body comes from global state rather than parameters. The
			// publisher id and the selected channel's server index come from
			// GameServerChannelManager, the channel id from SDKManager, and the nickname and level
			// from the cached member info. All of these must already be populated when this is
			// called.
			jsonData["publisher_id"] = (Singleton<GameServerChannelManager>._Instance.GetPublisherID()); // (string)
			jsonData["coupon_code"] = coupon_code;     // (string)
			jsonData["game_channel"] = (Singleton<SDKManager>._Instance.GetCmblChannelID());        // (string)
			jsonData["nickname"] = (QueryData._HeroInfo._MemberInfo.nickname);              // (string)
			jsonData["server_idx"] = (Singleton<GameServerChannelManager>._Instance._SelectChannel.server_idx); // (long)
			jsonData["level"] = (QueryData._HeroInfo._MemberInfo.level);                    // (int)

			this.Post(_Address + "/CouponUse", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnCouponRewardItemList), true);
		}

		public void GuildCreate(Action<string> action, string guild_name, int guild_join_type, int guild_open_type, int color_idx, int emblem_idx, int bg_idx)
		{
			RegisterBrocastData(nameof(OnGuildCreate), action);
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// All six creation fields are written exactly as given, and no local validation of the
			// name or the emblem indexes happens here.
			jsonData["guild_name"] = guild_name;           // (string)
			jsonData["guild_join_type"] = guild_join_type; // (int)
			jsonData["guild_open_type"] = guild_open_type; // (int)
			jsonData["color_idx"] = color_idx;             // (int)
			jsonData["emblem_idx"] = emblem_idx;           // (int)
			jsonData["bg_idx"] = bg_idx;                   // (int)
			Post(_Address + "/GuildCreate", new HTTPControl.Data(PARAMS, jsonData), OnGuildCreate, true);
		}
		public void GuildInfo(Action<string> action)
		{
			RegisterBrocastData(nameof(OnGuildInfo), action);
			// Guild info sends no body. The guild is not named in the request.
			Post(_Address + "/GuildInfo", OnGuildInfo, true);
		}
		public void GuildLobbyInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildLobbyInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// guild_no is a string in every guild request, even though other identifiers in the
			// same bodies are numeric.
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildLobbyInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildLobbyInfo, true);
		}

		public void GuildJoinDirect(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildJoinDirect), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildJoinDirect", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinDirect, true);
		}

		public void GuildJoinRequest(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildJoinRequest), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Direct join and join request send the same one-field body. They differ only in path
			// and handler.
			Post(_Address + "/GuildJoinRequest", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinRequest, true);
		}

		public void GuildSearch(Action<string> action, string guild_name)
		{
			RegisterBrocastData(nameof(OnGuildSearch), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// The search term goes out unmodified under guild_name. Empty or partial strings are
			// not filtered locally.
			jsonData["guild_name"] = guild_name; // (string)
			Post(_Address + "/GuildSearch", new HTTPControl.Data(PARAMS, jsonData), OnGuildSearch, true);
		}

		public void GuildJoinRequestAccept(Action<string> action, string guild_no, long request_auth_idx, int request_idx)
		{
			RegisterBrocastData(nameof(OnGuildJoinRequestAccept), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no;               // (string)
			// Accepting a request needs both the requester's account index as a long and the
			// request index as an int. Refusing one, below, sends only the request index and the
			// guild number.
			jsonData["request_auth_idx"] = request_auth_idx; // (long)
			jsonData["request_idx"] = request_idx;         // (int)
			Post(_Address + "/GuildJoinRequestAccept", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinRequestAccept, true);
		}

		public void GuildJoinRequestRefuse(Action<string> action, string guild_no, int request_idx)
		{
			RegisterBrocastData(nameof(OnGuildJoinRequestRefuse), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// request_idx is written before guild_no here. Key order in a JObject only changes the
			// order in the serialized text.
			jsonData["request_idx"] = request_idx; // (int)
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildJoinRequestRefuse", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinRequestRefuse, true);
		}

		public void GuildJoinInviteAll(Action<string> action, string guild_no, string split_invite_auth_idx)
		{
			// Inviting several players and inviting one player both register and respond through
			// OnGuildJoinInvite, so one handler name serves both paths.
			RegisterBrocastData(nameof(OnGuildJoinInvite), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no;                         // (string)
			// The invitees' account indexes arrive as one string the caller has already joined,
			// sent under split_invite_auth_idx.
			jsonData["split_invite_auth_idx"] = split_invite_auth_idx; // (string)
			Post(_Address + "/GuildJoinInviteAll", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinInvite, true);
		}

		public void GuildJoinInvite(Action<string> action, string guild_no, long invite_auth_idx_list)
		{
			RegisterBrocastData(nameof(OnGuildJoinInvite), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// A single long is sent, under the key invite_auth_idx.
			jsonData["invite_auth_idx"] = invite_auth_idx_list; // (long)
			Post(_Address + "/GuildJoinInvite", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinInvite, true);
		}

		public void GuildJoinInviteAccept(Action<string> action, string guild_no, int invite_idx)
		{
			RegisterBrocastData(nameof(OnGuildJoinInviteAccept), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Accepting an invite sends the guild number with invite_idx, and cancelling does the
			// same. Refusing sends invite_idx alone.
			jsonData["invite_idx"] = invite_idx; // (int)
			Post(_Address + "/GuildJoinInviteAccept", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinInviteAccept, true);
		}

		public void GuildJoinInviteRefuse(Action<string> action, int invite_idx)
		{
			RegisterBrocastData(nameof(OnGuildJoinInviteRefuse), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["invite_idx"] = invite_idx; // (int)
			Post(_Address + "/GuildJoinInviteRefuse", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinInviteRefuse, true);
		}

		public void GuildJoinInviteCancel(Action<string> action, string guild_no, int invite_idx)
		{
			RegisterBrocastData(nameof(OnGuildJoinInviteCancel), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["invite_idx"] = invite_idx; // (int)
			Post(_Address + "/GuildJoinInviteCancel", new HTTPControl.Data(PARAMS, jsonData), OnGuildJoinInviteCancel, true);
		}

		public void GuildWithdraw(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildWithdraw), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Withdrawal sends only the guild number.
			Post(_Address + "/GuildWithdraw", new HTTPControl.Data(PARAMS, jsonData), OnGuildWithdraw, true);
		}

		public void GuildManagementInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildManagementInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The management info request has the same one-field body as the lobby, development,
			// temple and boss info requests.
			Post(_Address + "/GuildManagementInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildManagementInfo, true);
		}

		public void GuildInfoModifyMemberPosition(Action<string> action, string guild_no, long guild_member_auth_idx, int change_permission_idx)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyMemberPosition), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_member_auth_idx"] = guild_member_auth_idx; // (long)
			// The member is identified by account index (long), and the new position is given as
			// change_permission_idx (int).
			jsonData["change_permission_idx"] = change_permission_idx; // (int)
			Post(_Address + "/GuildInfoModifyMemberPosition", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyMemberPosition, true);
		}

		public void GuildInfoModifyEmblem(Action<string> action, string guild_no, int color_idx, int emblem_idx, int bg_idx)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyEmblem), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Color, emblem and background indexes are all sent on every call, so this request has
			// no form that updates only one of them.
			jsonData["color_idx"] = color_idx;   // (int)
			jsonData["emblem_idx"] = emblem_idx; // (int)
			jsonData["bg_idx"] = bg_idx;         // (int)
			Post(_Address + "/GuildInfoModifyEmblem", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyEmblem, true);
		}

		public void GuildInfoModifyIntroduce(Action<string> action, string guild_no, string guild_introduce)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyIntroduce), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_introduce"] = guild_introduce; // (string)
			Post(_Address + "/GuildInfoModifyIntroduce", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyIntroduce, true);
		}

		public void GuildInfoModifyJoinType(Action<string> action, string guild_no, int guild_join_type)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyJoinType), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_join_type"] = guild_join_type; // (int)
			// Each GuildInfoModify request pairs guild_no with exactly one changed field and uses
			// its own handler.
			Post(_Address + "/GuildInfoModifyJoinType", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyJoinType, true);
		}

		public void GuildInfoModifyNotice(Action<string> action, string guild_no, string guild_notice)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyNotice), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_notice"] = guild_notice; // (string)
			Post(_Address + "/GuildInfoModifyNotice", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyNotice, true);
		}

		public void GuildInfoModifyOpenType(Action<string> action, string guild_no, int guild_open_type)
		{
			RegisterBrocastData(nameof(OnGuildInfoModifyOpenType), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_open_type"] = guild_open_type; // (int)
			Post(_Address + "/GuildInfoModifyOpenType", new HTTPControl.Data(PARAMS, jsonData), OnGuildInfoModifyOpenType, true);
		}

		public void GuildHandover(Action<string> action, string guild_no, long change_auth_idx)
		{
			RegisterBrocastData(nameof(OnGuildHandover), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The member receiving the guild is named by account index, sent as a long.
			jsonData["change_auth_idx"] = change_auth_idx; // (long)
			Post(_Address + "/GuildHandover", new HTTPControl.Data(PARAMS, jsonData), OnGuildHandover, true);
		}

		public void GuildDissolution(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildDissolution), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Dissolution sends only the guild number. Nothing else in this method distinguishes
			// it from the other one-field guild requests.
			Post(_Address + "/GuildDissolution", new HTTPControl.Data(PARAMS, jsonData), OnGuildDissolution, true);
		}

		public void GuildDevelopmentInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildDevelopmentInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildDevelopmentInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildDevelopmentInfo, true);
		}

		public void GuildMemberDonation(Action<string> action, string guild_no, int donation_idx)
		{
			RegisterBrocastData(nameof(OnGuildMemberDonation), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["donation_idx"] = donation_idx; // (int)
			// donation_idx is passed through as an int with no local range check.
			Post(_Address + "/GuildMemberDonation", new HTTPControl.Data(PARAMS, jsonData), OnGuildMemberDonation, true);
		}

		public void GuildMemberDonationCountReward(Action<string> action, string guild_no, int guild_contribution_reward_idx)
		{
			// The donation count reward registers and responds through
			// OnGuildMemberDonationReward, a handler name that differs from the method name.
			RegisterBrocastData(nameof(OnGuildMemberDonationReward), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["guild_contribution_reward_idx"] = guild_contribution_reward_idx; // (int)
			Post(_Address + "/GuildMemberDonationCountReward", new HTTPControl.Data(PARAMS, jsonData), OnGuildMemberDonationReward, true);
		}

		public void GuildTempleInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildTempleInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildTempleInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildTempleInfo, true);
		}

		/// <summary>
		/// In this signature buff_skill_idx comes before guild_no, unlike the other guild calls
		/// where guild_no follows the callback directly. Callers must match this order.
		/// </summary>
		public void GuildMemberBuffUpgrade(Action<string> action, int buff_skill_idx, string guild_no, int buff_step_up_cnt)
		{
			RegisterBrocastData(nameof(OnGuildMemberBuffUpgrade), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no;            // (string)
			jsonData["buff_skill_idx"] = buff_skill_idx;     // (int)
			// The step-up count is sent as given, so several buff steps can be requested in one
			// call.
			jsonData["buff_step_up_cnt"] = buff_step_up_cnt; // (int)
			Post(_Address + "/GuildMemberBuffUpgrade", new HTTPControl.Data(PARAMS, jsonData), OnGuildMemberBuffUpgrade, true);
		}

		public void GuildBanquetCheck(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBanquetCheck), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Banquet and position bonus each come as a check request and a get request with
			// identical bodies. Only the path and handler tell each pair apart.
			Post(_Address + "/GuildBanquetCheck", new HTTPControl.Data(PARAMS, jsonData), OnGuildBanquetCheck, true);
		}

		public void GuildBanquetGetReward(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBanquetGetReward), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBanquetGetReward", new HTTPControl.Data(PARAMS, jsonData), OnGuildBanquetGetReward, true);
		}

		public void GuildPositionBonusCheck(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildPositionBonusCheck), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildPositionBonusCheck", new HTTPControl.Data(PARAMS, jsonData), OnGuildPositionBonusCheck, true);
		}
		
		public void GuildPositionBonusGet(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildPositionBonusGet), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildPositionBonusGet", new HTTPControl.Data(PARAMS, jsonData), OnGuildPositionBonusGet, true);
		}

		public void GuildRecommendList(Action<string> action)
		{
			RegisterBrocastData(nameof(OnGuildRecommendList), action);
			// The recommend list request sends no body and no guild number.
			Post(_Address + "/GuildRecommendList", OnGuildRecommendList, true);
		}

		public void GuildBanish(Action<string> action, string guild_no, long guild_member_auth_idx)
		{
			RegisterBrocastData(nameof(OnGuildBanish), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The member to remove is named by account index as a long, alongside the guild
			// number.
			jsonData["guild_member_auth_idx"] = guild_member_auth_idx; // (long)
			Post(_Address + "/GuildBanish", new HTTPControl.Data(PARAMS, jsonData), OnGuildBanish, true);
		}

		public void GuildDiary(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildDiaryList), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The diary request responds through OnGuildDiaryList.
			Post(_Address + "/GuildDiary", new HTTPControl.Data(PARAMS, jsonData), OnGuildDiaryList, true);
		}

		public void GuildInviteRecommendList(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildInviteRecommendList), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildInviteRecommendList", new HTTPControl.Data(PARAMS, jsonData), OnGuildInviteRecommendList, true);
		}

		public void GuildInviteSearch(Action<string> action, string user_name)
		{
			RegisterBrocastData(nameof(OnGuildInviteSearch), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// Invite search keys on a user name and sends no guild_no, unlike the invite recommend
			// list above.
			jsonData["user_name"] = user_name; // (string)
			Post(_Address + "/GuildInviteSearch", new HTTPControl.Data(PARAMS, jsonData), OnGuildInviteSearch, true);
		}

		public void GuildBossLobbyInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBossLobbyInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBossLobbyInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossLobbyInfo, true);
		}

		public void GuildBossStart(Action<string> action, string guild_no, int Guild_Boss_Battle_Idx, long boss_idx, int gem_cost)
		{
			RegisterBrocastData(nameof(OnGuildBossStart), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// Guild_Boss_Battle_Idx keeps its capitalised spelling as the JSON key. Changing the
			// string would change the field name the server receives.
			jsonData["Guild_Boss_Battle_Idx"] = Guild_Boss_Battle_Idx; // (int)
			jsonData["boss_idx"] = boss_idx; // (long)
			// gem_cost is sent as given, including 0.
			jsonData["gem_cost"] = gem_cost; // (int)
			Post(_Address + "/GuildBossStart", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossStart, true);
		}

		public void GuildBossFinish(Action<string> action, string guild_no, string week_start_date, string week_end_date, 
			int Guild_Boss_Battle_Idx, long boss_idx, int damage, int use_awakening_item_cnt, int Guild_Boss_HP_Idx)
		{
			RegisterBrocastData(nameof(OnGuildBossFinish), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The week start and end dates are strings the caller has already formatted. All eight
			// values are written without conversion.
			jsonData["week_start_date"] = week_start_date; // (string)
			jsonData["week_end_date"] = week_end_date; // (string)
			jsonData["Guild_Boss_Battle_Idx"] = Guild_Boss_Battle_Idx; // (int)
			jsonData["boss_idx"] = boss_idx; // (long)
			jsonData["damage"] = damage; // (int)
			jsonData["use_awakening_item_cnt"] = use_awakening_item_cnt; // (int)
			// Guild_Boss_HP_Idx is the last field, and it is absent from the cheat-awakening
			// variant below.
			jsonData["Guild_Boss_HP_Idx"] = Guild_Boss_HP_Idx; // (int)
			Post(_Address + "/GuildBossFinish", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossFinish, true);
		}

		public void GuildBossDamageRank(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBossDamageRank), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBossDamageRank", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossDamageRank, true);
		}

		public void GuildBossClearRewardInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBossClearRewardInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBossClearRewardInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossClearRewardInfo, true);
		}

		public void GuildBossClearRewardGet(Action<string> action, string guild_no, int clear_reward_type, int clear_reward_idx)
		{
			RegisterBrocastData(nameof(OnGuildBossClearRewardGet), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["clear_reward_type"] = clear_reward_type; // (int)
			jsonData["clear_reward_idx"] = clear_reward_idx; // (int)
			Post(_Address + "/GuildBossClearRewardGet", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossClearRewardGet, true);
		}

		public void GuildBossResetCheat(Action<string> action, string guild_no, int day_idx)
		{
			RegisterBrocastData("OnGuildBonusResetCheat", action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// day_idx is sent as an int with no local range check.
			jsonData["day_idx"] = day_idx; // (int)
			Post(_Address + "/GuildBonusResetCheat", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossResetCheat, true);
		}

		public void GuildBossLobbyInfoCheatSaturday(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBossLobbyInfoCheatSaturday), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBossLobbyInfoCheatSaturday", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossLobbyInfoCheatSaturday, true);
		}

		public void GuildBossFinishCheatAwakening(Action<string> action, string guild_no, string week_start_date, string week_end_date, 
			int Guild_Boss_Battle_Idx, long boss_idx, int damage, int use_awakening_item_cnt)
		{
			// The body matches GuildBossFinish minus Guild_Boss_HP_Idx and goes to the
			// cheat-awakening path with its own handler.
			RegisterBrocastData(nameof(OnGuildBossFinishCheatAwakening), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["week_start_date"] = week_start_date; // (string)
			jsonData["week_end_date"] = week_end_date; // (string)
			jsonData["Guild_Boss_Battle_Idx"] = Guild_Boss_Battle_Idx; // (int)
			jsonData["boss_idx"] = boss_idx; // (long)
			jsonData["damage"] = damage; // (int)
			jsonData["use_awakening_item_cnt"] = use_awakening_item_cnt; // (int)
			Post(_Address + "/GuildBossFinishCheatAwakening", new HTTPControl.Data(PARAMS, jsonData), OnGuildBossFinishCheatAwakening, true);
		}

		public void GuildArena_SurvivalInfo(Action<string> action, string guild_no)
		{
			// The method name says SurvivalInfo, but it posts to GuildArenaInfo and responds
			// through OnGuildArenaInfo.
			RegisterBrocastData(nameof(OnGuildArenaInfo), action);
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildArenaInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildArenaInfo, true);
		}

		public void GuildArenaStart(Action<string> action, string guild_no, int gem_cost)
		{
			RegisterBrocastData(nameof(OnGuildArenaStart), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// gem_cost is passed through as given. The arena enemy refresh below sends the same
			// two fields.
			jsonData["gem_cost"] = gem_cost; // (int)
			Post(_Address + "/GuildArenaStart", new HTTPControl.Data(PARAMS, jsonData), OnGuildArenaStart, true);
		}

		public void GuildArenaFinish(Action<string> action, string guild_no, int win_lose, 
			Unit player1, Unit player2, Unit player3, float limitTime)
		{
			// Elapsed play time is measured from the timestamp StartCheckPlayTime last recorded.
			var elapsedTime = Time.realtimeSinceStartup - _stageStartTime;
			// Remaining time is clamped at zero and truncated to an int. For example, with
			// limitTime 180, a start at 100 and the current time at 250, elapsed is 150 and
			// remain_time is 30. At a current time of 300, elapsed is 200, the difference is -20,
			// and remain_time becomes 0.
			var remain_time = (int)Math.Max((limitTime - elapsedTime), 0f);
			// Each player's cached hero record is looked up by unit name to get the hero_no sent
			// below. HP and MP, by contrast, come from the live Unit objects.
			var heroInfo1 = QueryData._HeroInfo.GetHeroInfoData(player1._UnitName);
			var heroInfo2 = QueryData._HeroInfo.GetHeroInfoData(player2._UnitName);
			var heroInfo3 = QueryData._HeroInfo.GetHeroInfoData(player3._UnitName);
			RegisterBrocastData(nameof(OnGuildArenaFinish), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["win_lose"] = win_lose; // (long)
			jsonData["remain_time"] = remain_time; // (long)
			// Each of the three slots sends hero_no from the cached record plus current HP and MP
			// from the unit, under the keys hero_no_N, hero_hp_N and hero_mp_N for N from 1 to 3.
			jsonData["hero_no_1"] = heroInfo1._heroInfo.hero_no; // (string)
			jsonData["hero_hp_1"] = player1._HPCurrent; // (long)
			jsonData["hero_mp_1"] = player1._MPCurrent; // (int)
			jsonData["hero_no_2"] = heroInfo2._heroInfo.hero_no; // (string)
			jsonData["hero_hp_2"] = player2._HPCurrent; // (long)
			jsonData["hero_mp_2"] = player2._MPCurrent; // (int)
			jsonData["hero_no_3"] = heroInfo3._heroInfo.hero_no; // (string)
			jsonData["hero_hp_3"] = player3._HPCurrent; // (long)
			jsonData["hero_mp_3"] = player3._MPCurrent; // (int)
			Post(_Address + "/GuildArenaFinish", new HTTPControl.Data(PARAMS, jsonData), OnGuildArenaFinish, true);
		}

		public void GuildArenaEnemyRefresh(Action<string> action, string guild_no, int gem_cost)
		{
			RegisterBrocastData(nameof(OnGuildArenaEnemyRefresh), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			jsonData["gem_cost"] = gem_cost; // (int)
			Post(_Address + "/GuildArenaEnemyRefresh", new HTTPControl.Data(PARAMS, jsonData), OnGuildArenaEnemyRefresh, true);
		}

		public void GuildArenaRank(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildArenaRank), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The arena ranking request sends only the guild number.
			Post(_Address + "/GuildArenaRank", new HTTPControl.Data(PARAMS, jsonData), OnGuildArenaRank, true);
		}

		public void GuildBonusPaymentInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBonusPaymentInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBonusPaymentInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusPaymentInfo, true);
		}

		public void GuildBonusScrambleList(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBonusScrambleList), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// The scramble list sends only the guild number, like the payment info request above.
			Post(_Address + "/GuildBonusScrambleList", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusScrambleList, true);
		}

		public void GuildBonusScrambleGet(Action<string> action, string guild_no, int scramble_idx, int payment_item_idx)
		{
			RegisterBrocastData(nameof(OnGuildBonusScrambleGet), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// scramble_idx and payment_item_idx are sent together as ints, exactly as the caller
			// supplies them.
			jsonData["scramble_idx"] = scramble_idx; // (int)
			jsonData["payment_item_idx"] = payment_item_idx; // (int)
			Post(_Address + "/GuildBonusScrambleGet", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusScrambleGet, true);
		}

		public void GuildBonusScrambleRank(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBonusScrambleRank), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBonusScrambleRank", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusScrambleRank, true);
		}

		public void GuildBonusPaymentBuy(Action<string> action, string guild_no, int payment_item_idx)
		{
			RegisterBrocastData(nameof(OnGuildBonusPaymentBuy), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// payment_item_idx is the only field besides the guild number.
			jsonData["payment_item_idx"] = payment_item_idx; // (int)
			Post(_Address + "/GuildBonusPaymentBuy", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusPaymentBuy, true);
		}

		public void GuildBonusOpenInfo(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBonusOpenInfo), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBonusOpenInfo", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusOpenInfo, true);
		}

		public void GuildBonusRank(Action<string> action, string guild_no)
		{
			RegisterBrocastData(nameof(OnGuildBonusRank), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			Post(_Address + "/GuildBonusRank", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusRank, true);
		}

		public void GuildBonusGet(Action<string> action, string guild_no, int bonus_type)
		{
			RegisterBrocastData(nameof(OnGuildBonusGet), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// bonus_type is passed through as an int.
			jsonData["bonus_type"] = bonus_type; // (int)
			Post(_Address + "/GuildBonusGet", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusGet, true);
		}

		public void GuildBonusJackpotGet(Action<string> action, string guild_no, int jackpot_bonus_idx)
		{
			RegisterBrocastData(nameof(OnGuildBonusJackpotGet), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["guild_no"] = guild_no; // (string)
			// jackpot_bonus_idx is passed through as an int, alongside the guild number.
			jsonData["jackpot_bonus_idx"] = jackpot_bonus_idx; // (int)
			Post(_Address + "/GuildBonusJackpotGet", new HTTPControl.Data(PARAMS, jsonData), OnGuildBonusJackpotGet, true);
		}
		public void HeroBookBuffInfo(Action<string> action)
		{
			RegisterBrocastData(nameof(OnHeroBookBuffInfo), action);
			// The hero book buff info request sends no body.
			Post(_Address + "/HeroBookBuffInfo", OnHeroBookBuffInfo, true);
		}

		public void HeroBookBuffSave(Action<string> action, int buff_idx)
		{
			RegisterBrocastData(nameof(OnHeroBookBuffSave), action);

			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Saving a buff sends only its index.
			json.Add("buff_idx", buff_idx);
			Post(_Address + "/HeroBookBuffSave", new HTTPControl.Data(PARAMS, json), OnHeroBookBuffSave, true);
		}

		public void HeroPosionExpLevelUp(long hero_no, int lvUpType, Action<string> action)
		{
			RegisterBrocastData(nameof(OnHeroPosionExpLevelUp), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// hero_no goes out as a long here, not as a string as in HeroBaseUpgrade.
			json.Add("hero_no", hero_no);
			json.Add("level_up_type", lvUpType);
			// The current tutorial index is added on every call, even outside a tutorial. The
			// extra logging keys are added only when a tutorial is playing.
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			// This call must come after tutorial_idx is added and before Post. Because it uses
			// JObject.Add, calling it twice on the same object would throw on the repeated
			// gamechannel key.
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/HeroPosionExpLevelUp", new HTTPControl.Data(PARAMS, json), OnHeroPosionExpLevelUp, true);
		}

		public void HeroBaseUpgrade(long heroNo, Action<string> action)
		{
			this.RegisterBrocastData(nameof(OnHeroBaseUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// hero_no is stringified for the base upgrade, and the star upgrade below does the
			// same.
			json.Add("hero_no", heroNo.ToString());
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/HeroBaseUpgrade", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroBaseUpgrade), true);
		}

		public void HeroStarUpgrade(long heroNo, Action<string> action)
		{
			this.RegisterBrocastData(nameof(OnHeroStarUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", heroNo.ToString());
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/HeroStarUpgrade", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroStarUpgrade), true);
		}

		public void HeroSoulStoneChange(int soulstoneIdx, int changeCount, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnSoulStoneChange), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("soul_stone_idx", soulstoneIdx);
			// The soul stone index and the change count are both sent as ints, with no local check
			// on the count.
			json.Add("change_count", changeCount);
			this.Post(_Address + "/HeroSoulStoneChange", new HTTPControl.Data(PARAMS, json), new Action<string>(OnSoulStoneChange), true);
		}

		public void HeroSummon(int heroIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroSummon), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Summoning is keyed by hero index rather than hero_no, since the hero is not yet
			// owned.
			json.Add("hero_idx", heroIdx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/HeroSummon", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroSummon), true);
		}

		public void HeroWeaponSkinSummon(long hero_no, int skinIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroWeaponSkinSummon), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			// Weapon skin summon, upgrade and equip send the same two fields. Upgrade posts to the
			// HeroWeaponSkinUp path.
			json.Add("skin_idx", skinIdx);
			this.Post(_Address + "/HeroWeaponSkinSummon", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroWeaponSkinSummon), true);
		}

		public void HeroWeaponSkinUpgrade(long hero_no, int skinIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroWeaponSkinUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("skin_idx", skinIdx);
			this.Post(_Address + "/HeroWeaponSkinUp", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroWeaponSkinUpgrade), true);
		}

		public void HeroWeaponSkinEquip(long hero_no, int skinIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroWeaponSkinEquip), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("skin_idx", skinIdx);
			this.Post(_Address + "/HeroWeaponSkinEquip", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroWeaponSkinEquip), true);
		}

		public void HeroWeaponSkinBuffOpen(long hero_no, int buff_grade, Action<string> action) {
			this.RegisterBrocastData(nameof (OnHeroWeaponSkinBuffOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			// buff_grade is sent as an int alongside the hero number.
			json.Add("buff_grade", buff_grade);
			this.Post(_Address + "/HeroWeaponSkinBuffOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroWeaponSkinBuffOpen), true);
		}

		public void HeroJewelEquip(long hero_no, int item_parts_idx, int slotIdx, int jewelIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroJewelEquip), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("item_parts_idx", item_parts_idx);
			// The slot parameter is sent under the key slot_no. The remove and synthesis requests
			// use the same key.
			json.Add("slot_no", slotIdx);
			json.Add("jewel_idx", jewelIdx);
			this.Post(_Address + "/HeroEquipJewelEquip", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroJewelEquip), true);
		}

		public void HeroJewelUnequip(long hero_no, int item_parts_idx, int slotIdx, Action<string> action)
		{
			// Unequipping registers and responds through OnHeroJewelEquip, the same handler as
			// equipping. It posts to HeroEquipJewelRemove and leaves out jewel_idx.
			this.RegisterBrocastData(nameof (OnHeroJewelEquip), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("item_parts_idx", item_parts_idx);
			json.Add("slot_no", slotIdx);
			this.Post(_Address + "/HeroEquipJewelRemove", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroJewelEquip), true);
		}

		public void HeroJewelSynthesis(long hero_no, int item_parts_idx, int slotIdx, int jewel_idx, int synthesis_count, Action<string> action) {
			this.RegisterBrocastData(nameof (OnHeroJewelSynthesis), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("item_parts_idx", item_parts_idx);
			json.Add("slot_no", slotIdx);
			json.Add("jewel_idx", jewel_idx);
			// synthesis_count is added after the jewel index, and the request goes to
			// HeroEquipJewelSynthesis.
			json.Add("synthesis_count", synthesis_count);
			this.Post(_Address + "/HeroEquipJewelSynthesis", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroJewelSynthesis), true);
		}

		public void HeroItemRecall(long hero_no, int recall_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroItemRecall), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			// recall_type is sent as an int alongside the hero number as a long.
			json.Add("recall_type", recall_type);
			this.Post(_Address + "/HeroItemRecall", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroItemRecall), true);
		}

		public void InventoryInfo(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnInventoryInfo), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The body starts empty and gains the tutorial logging keys only while a tutorial is
			// playing. Otherwise an empty object is sent.
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/InventoryInfo", new HTTPControl.Data(PARAMS, json), new Action<string>(OnInventoryInfo), true);
		}

		public void EquipItemUpgrade(long heroNo, int itemIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnEquipItemUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", heroNo.ToString());
			// The single-step upgrade sends the item under item_index.
			json.Add("item_index", itemIdx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/EquipItemUpgrade", new HTTPControl.Data(PARAMS, json), new Action<string>(OnEquipItemUpgrade), true);
		}

		public void EquipItemUpgradeMulti(long heroNo, int itemIdx, int upgradeLevel, bool isLastGradeup, Action<string> action, bool isUseTutorial=true) {
			// Passing isUseTutorial as false sends tutorial_idx 0 without asking TutorialManager.
			// The bool isLastGradeup becomes 1 or 0 for the is_last_grade field.
			int tutorialIdx = isUseTutorial ? SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx() : 0;
			int isLastGrade = isLastGradeup ? 1 : 0;

			this.RegisterBrocastData(nameof (OnEquipItemUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", heroNo.ToString());
			// The same item index goes out as item_parts_index here, whereas EquipItemUpgrade uses
			// item_index. Both requests share OnEquipItemUpgrade.
			json.Add("item_parts_index", itemIdx);
			json.Add("upgrade_level", upgradeLevel);
			json.Add("is_last_grade", isLastGrade);
			json.Add("tutorial_idx", tutorialIdx);
			AddTutorialServerLogParam(ref json);
			// The multi-level upgrade posts to the EquipLevelUpMulti path.
			this.Post(_Address + "/EquipLevelUpMulti", new HTTPControl.Data(PARAMS, json), new Action<string>(OnEquipItemUpgrade), true);
		}

		public void ShopItemSell(int item_idx, int item_count, int itemType, Action<string> action) {
			this.RegisterBrocastData(nameof (OnItemSell), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_idx", item_idx);
			json.Add("item_count", item_count);
			// itemType is sent under item_type with the index and count.
			json.Add("item_type", itemType);
			this.Post(_Address + "/ShopItemSell", new HTTPControl.Data(PARAMS, json), new Action<string>(OnItemSell), true);
		}

		public void ItemSellAll(string itemIdSplit, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnItemSellAll), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The items to sell are passed as one string the caller has already joined, under
			// item_split_string.
			json.Add("item_split_string", itemIdSplit);
			this.Post(_Address + "/ItemSellAll", new HTTPControl.Data(PARAMS, json), new Action<string>(OnItemSellAll), true);
		}

		public void NormalPackageItemOpen(int itemIdx, int itemCount, Action<string> action) {
			this.RegisterBrocastData(nameof (OnNormalPackageOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_index", itemIdx);
			json.Add("item_count", itemCount);
			// The package open request posts to the ItemNormalPackageOpen path.
			this.Post(_Address + "/ItemNormalPackageOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnNormalPackageOpen), true);
		}

		public void GatheringItem(int item_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnGatheringItem), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_idx", item_idx);
			this.Post(_Address + "/GatheringItem", new HTTPControl.Data(PARAMS, json), new Action<string>(OnGatheringItem), true);
		}

		public void HeroEquipAwken(long hero_no, int upgrade_level, int item_parts_index, Action<string> action) {
			this.RegisterBrocastData(nameof (OnHeroEquipAwken), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", hero_no);
			json.Add("upgrade_level", upgrade_level);
			json.Add("item_parts_index", item_parts_index);
			// The awaken request posts to the HeroEquipSmelt path, with the hero number as a long.
			this.Post(_Address + "/HeroEquipSmelt", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroEquipAwken), true);
		}

		public void ItemChoiceItemBoxOpen(int itemIdx, int itemCount, int choice_order, Action<string> action) {
			this.RegisterBrocastData(nameof (OnItemChoiceItemBoxOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_index", itemIdx);
			json.Add("item_count", itemCount);
			// choice_order is passed through unchanged. The hero box variant below sends it
			// without item_count.
			json.Add("choice_order", choice_order);
			this.Post(_Address + "/ItemChoiceItemBoxOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnItemChoiceItemBoxOpen), true);
		}

		public void ItemChoiceHeroBoxOpen(int itemIdx, int choice_order, Action<string> action) {
			this.RegisterBrocastData(nameof (OnItemChoiceHeroBoxOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_index", itemIdx);
			json.Add("choice_order", choice_order);
			this.Post(_Address + "/ItemChoiceHeroBoxOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnItemChoiceHeroBoxOpen), true);
		}

		public void ItemRandomBoxOpen(int itemIdx, int count, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnItemRandomBoxOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_index", itemIdx);
			// The random box sends its index and count under item_index and item_count.
			json.Add("item_count", count);
			this.Post(_Address + "/ItemRandomBoxOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnItemRandomBoxOpen), true);
		}

		public void Login(Action<string> action)
		{
			RegisterBrocastData(nameof (OnUserLogin), action);
			// Login sends the same parameter set as Join, with the nickname fixed to the string
			// "0".
			Post(_Address + "/UserLogin", new HTTPControl.Data(PARAMS, CreateLoginParam("0")), OnUserLogin, true);
		}

		public void Join(string nickName, Action<string> action)
		{
			RegisterBrocastData(nameof (OnUserJoin), action);
			// Join uses the player's chosen nickname in the login parameter set and responds
			// through OnUserJoin.
			Post(_Address + "/UserJoin", new HTTPControl.Data(PARAMS, CreateLoginParam(nickName)), OnUserJoin, true);
		}

		private Newtonsoft.Json.Linq.JObject CreateLoginParam(string nickName)
		{
			Newtonsoft.Json.Linq.JObject jsonData = new Newtonsoft.Json.Linq.JObject();
			// Every value except the nickname is read from singletons at call time, so the
			// publisher, auth id, client IP, play server and device id must already be known.
			jsonData["publisher_id"] = (Singleton<GameServerChannelManager>._Instance.GetPublisherID()); // (string)
			jsonData["nickname"] = (nickName); // (string)
			// publisher_sort is fixed at 0 in this code.
			jsonData["publisher_sort"] = (0); // (int)
			jsonData["auth_idx"] = (Singleton<GameServerChannelManager>._Instance.GetAuthID()); // (long)
			jsonData["login_ip"] = (Singleton<DeviceHelper>._Instance.GetClientIP()); // (string)
			jsonData["server_idx"] = (Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx()); // (long)
			jsonData["deviceId"] = (Singleton<SDKManager>._Instance.GetDeviceID()); // (string)
			return jsonData;
		}

		public void LoginJaldaRex(Action<string> action)
		{
			RegisterBrocastData(nameof (OnUserLogin), action);
			// The JaldaRex variants reuse OnUserLogin and OnUserJoin, and differ from plain Login
			// and Join only in path and in the extra SDK fields.
			Post(_Address + "/UserLoginJaldaRex", new HTTPControl.Data(PARAMS, CreateJaldaRexLoginParam("0")), OnUserLogin, true);
		}

		public void JoinJaldaRex(string nickName, Action<string> action)
		{
			RegisterBrocastData(nameof (OnUserJoin), action);
			Post(_Address + "/UserJoinJaldaRex", new HTTPControl.Data(PARAMS, CreateJaldaRexLoginParam(nickName)), OnUserJoin, true);
		}

		private Newtonsoft.Json.Linq.JObject CreateJaldaRexLoginParam(string nickName)
		{
			// This starts from the plain login parameters and then appends three SDK fields. Since
			// it uses JObject.Add, none of those keys may already be present.
			Newtonsoft.Json.Linq.JObject jsonData = CreateLoginParam(nickName);
			// The as-cast yields null when the SDK login info is not an SDKCYLogin, and reading
			// data then throws. This path therefore requires that login type.
			jsonData.Add("data", (Singleton<SDKManager>._Instance.GetLoginInfo() as BrasaVan.SDKCYLogin).data); // (string)
			jsonData.Add("gamechannel", (Singleton<SDKManager>._Instance.GetCmblChannelID())); // (string)
			jsonData.Add("channelid", (Singleton<SDKManager>._Instance.GetChannelID())); // (string)
			return jsonData;
		}

		public void GameUserInfo(Action<string> action, string publisherID)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			// The publisher id comes from the caller here, not from GameServerChannelManager as in
			// CreateLoginParam.
			json["publisher_id"] = publisherID; // (string)
			RegisterBrocastData(nameof (OnGameUserInfo), action);
			Post(_Address + "/GameUserInfo", new HTTPControl.Data(PARAMS, json), OnGameUserInfo, true);
		}

		public void LoginFirstData(Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			RegisterBrocastData(nameof (OnLoginFirstData), action);
			// The first-data request after login carries only market_type.
			AddMarketType(ref json);
			Post(_Address + "/LoginFirstData", new HTTPControl.Data(PARAMS, json), OnLoginFirstData, true);
		}

		public void UserOut(Action<string> action)
		{
			RegisterBrocastData(nameof (OnUserOut), action);
			Post(_Address + "/UserOut", OnUserOut, true);
		}

		public void UserOutCancel(string email, string password, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			// The email parameter is sent under the key user_id, together with the password, as
			// JSON string fields.
			json["user_id"] = email; // (string)
			json["password"] = password; // (string)
			RegisterBrocastData(nameof (OnUserOutCancel), action);
			Post(_Address + "/UserOutCancel", new HTTPControl.Data(PARAMS, json), OnUserOutCancel, true);
		}

		public void MemberResetLogin(Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			// Every field comes from PublisherManager: the publisher id and the reset account
			// record, whose idx is sent as new_auth_idx. That record must already be filled in
			// when this runs.
			json.Add("publisher_id", Singleton<PublisherManager>._Instance._PublisherID);
			json.Add("publisher_sort", 0);
			json.Add("new_auth_idx", Singleton<PublisherManager>._Instance._resetAccountInfo.idx);
			json.Add("old_auth_idx", Singleton<PublisherManager>._Instance._resetAccountInfo.old_auth_idx);
			json.Add("nickname", Singleton<PublisherManager>._Instance._resetAccountInfo.nickname);
			json.Add("server_idx", Singleton<PublisherManager>._Instance._resetAccountInfo.server_idx);
			json.Add("login_ip", Singleton<PublisherManager>._Instance._resetAccountInfo.v_login_ip);
			RegisterBrocastData(nameof (OnMemberResetLogin), action);
			Post(_Address + "/MemberResetLogin", new HTTPControl.Data(PARAMS, json), OnMemberResetLogin, true);
		}

		public void Logout(Action<string> action)
		{
			RegisterBrocastData(nameof(OnLogout), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("gamechannel", Singleton<SDKManager>._Instance.GetCmblChannelID());
			// Logout sends the channel id and the device id, both read from SDKManager.
			json.Add("deviceid", Singleton<SDKManager>._Instance.GetDeviceID());
			Post(_Address + "/Logout", new HTTPControl.Data(PARAMS, json), OnLogout, true);
		}

		public void LobbyNotice(Action<string> action)
		{
			RegisterBrocastData(nameof (OnLobbyNotice), action);
			Post(_Address + "/LobbyNotice", OnLobbyNotice, true);
		}

		public bool CanLogout()
		{
			// The scene being loaded toward is what decides this, not the scene currently shown.
			eBLSceneName targetScene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
			bool needLogout = targetScene != eBLSceneName.Ci && targetScene != eBLSceneName.Title;
			// Logout is allowed only when _Address parses as a URL and the target scene is neither
			// Ci nor Title. For example, a target of Title returns false even with a valid
			// address.
			return BLUtils.IsURL(_Address) && needLogout;
		}

		/// <summary>
		/// 수신 우편 갯수
		/// </summary>
		public void MailNewCount(Action<string> action)
		{
			RegisterBrocastData(nameof (OnMailNewCount), action);
			// The new mail count request sends no body.
			Post(_Address + "/MailNewCount", OnMailNewCount, true);
		}

		/// <summary>
		/// 우편 리스트
		/// </summary>
		public void GetMailList(long mail_no, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			// mail_no is sent as a long. The list, read and reward requests all use this same key.
			json["mail_no"] = mail_no; // (long)
			RegisterBrocastData(nameof (OnMailList), action);
			Post(_Address + "/MailList", new HTTPControl.Data(PARAMS, json), OnMailList, true);
		}

		/// <summary>
		/// 우편 확인
		/// </summary>
		public void MailRead(long mail_no, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			json["mail_no"] = mail_no; // (long)
			RegisterBrocastData(nameof (OnMailRead), action);
			Post(_Address + "/MailRead", new HTTPControl.Data(PARAMS, json), OnMailRead, true);
		}

		/// <summary>
		/// 우편보상
		/// </summary>
		public void GetMailReward(long mail_no, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			json["mail_no"] = mail_no; // (long)
			RegisterBrocastData(nameof (OnMailReward), action);
			Post(_Address + "/MailReward", new HTTPControl.Data(PARAMS, json), OnMailReward, true);
		}

		/// <summary>
		/// 모든 우편보상
		/// </summary>
		public void GetMailRewardAll(Action<string> action)
		{
			RegisterBrocastData(nameof (OnMailRewardAll), action);
			// Claiming all mail rewards sends no mail number.
			Post(_Address + "/MailRewardAll", OnMailRewardAll, true);
		}

		public void PVPInfo(eBattleModeType battleModeType, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnPvPInfo), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The battle mode enum is sent as its int value under pvp_type.
			json.Add("pvp_type", (int) battleModeType);
			json.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			this.Post(_Address + "/PvPInfo", new HTTPControl.Data(PARAMS, json), new Action<string>(OnPvPInfo), true);
		}

		public void RankingReward(Action<string> action, string pvp_type, int nowRankingGrade)
		{
			this.RegisterBrocastData(nameof (OnSetRankingRewarde), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Here pvp_type is a string, while PVPInfo and PVPStart send it as an int.
			json.Add("pvp_type", pvp_type);
			json.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			json.Add("grade_level", nowRankingGrade);
			this.Post(_Address + "/RankingReward", new HTTPControl.Data(PARAMS, json), new Action<string>(OnSetRankingRewarde), true);
		}

		/// <summary>
		/// 리그 랭킹 보상 수령하기
		/// </summary>
		public void LeagueRankingRewardReceive(Action<string> action) {
			RegisterBrocastData(nameof (OnLeagueRankingRewardReceive), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			// League season rewards post to the PvPLeagueSeasonReward path with the server and
			// account index.
			Post(_Address + "/PvPLeagueSeasonReward", new HTTPControl.Data(PARAMS, json), new Action<string>(OnLeagueRankingRewardReceive), true);
		}

		public void FriendPVPList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnPVPInviteFriendPlayerList), action);
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			// The friend and guild PVP lists each send only the account index as a string.
			Post(_Address + "/FriendPVPList", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnPVPInviteFriendPlayerList), true);
		}

		public void GuildPVPList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnPVPInviteGuildPlayerList), action);
			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			Post(_Address + "/GuildPVPList", new HTTPControl.Data(PARAMS, jsonData), new Action<string>(OnPVPInviteGuildPlayerList), true);
		}

		public void RankingInfoForFriend(string pvp_type, int rank_grade, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRankingInfoForFriend), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The server index here comes from the cached hero info, not from
			// GameServerChannelManager as in RankingReward.
			json.Add("server_idx", QueryData._HeroInfo.GetServerIdx());
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			json.Add("pvp_type", pvp_type);
			json.Add("rank_grade", rank_grade);
			this.Post(_Address + "/RankingInfoForFriend", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRankingInfoForFriend), true);
		}

		public void RankingInfoForGuild(string pvp_type, int rank_grade, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRankingInfoForGuild), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The guild ranking variant leaves out auth_idx and sends only the server, pvp_type
			// and rank_grade.
			json.Add("server_idx", QueryData._HeroInfo.GetServerIdx());
			json.Add("pvp_type", pvp_type);
			json.Add("rank_grade", rank_grade);
			this.Post(_Address + "/RankingInfoForGuild", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRankingInfoForGuild), true);
		}

		public void PVPStart(int pvp_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnPVPStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("pvp_type", pvp_type);
			this.Post(_Address + "/PVPStart", new HTTPControl.Data(PARAMS, json), new Action<string>(OnPVPStart), true);
		}

		public void PvPFreeHeroList(Action<string> action) {
			// These two requests register under literal strings rather than nameof, so renaming
			// their handlers would not update the keys.
			this.RegisterBrocastData("OnPvPFreeHeroList", action);
			this.Post(_Address + "/PvPFreeHeroList", new Action<string>(OnPvPFreeHeroList), true);
		}

		public void PvPFreeHeroBuy(Action<string> action) {
			this.RegisterBrocastData("OnPvPFreeHeroBuy", action);
			this.Post(_Address + "/PvPFreeHeroBuy", new Action<string>(OnPvPFreeHeroBuy), true);
		}

		public void BeforeSeasonTopRank(long auth_Idx, int server_Idx, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			// server_idx arrives as an int parameter here, and auth_idx as a long, unlike the
			// string account index used elsewhere.
			json.Add("server_idx", server_Idx);
			json.Add("auth_idx", auth_Idx);
			RegisterBrocastData(nameof (OnBeforeSeasonTopRank), action);
			Post(_Address + "/BeforeSeasonTopRank", new HTTPControl.Data(PARAMS, json), OnBeforeSeasonTopRank, true);
		}

		public void QuestList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnQuestList), action);
			// The quest list request sends no body.
			Post(_Address + "/QuestList", OnQuestList, true);
		}

		public void QuestUpdate(Action<string> action, string quest_data_list)
		{
			RegisterBrocastData(nameof (OnQuestUpdate), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// Quest progress goes out as one string the caller has already built.
			jsonData["quest_data_list"] = quest_data_list; // (string)
			Post(_Address + "/QuestUpdate", new HTTPControl.Data(PARAMS, jsonData), OnQuestUpdate, true);
		}

		public void QuestReward(Action<string> action, string quest_idx_list)
		{
			RegisterBrocastData(nameof (OnQuestReward), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// The quest indexes to reward are one string the caller has already joined.
			jsonData["quest_idx_list"] = quest_idx_list; // (string)
			Post(_Address + "/QuestReward", new HTTPControl.Data(PARAMS, jsonData), OnQuestReward, true);
		}

		public void QuestPointReward(Action<string> action, int quest_type_idx, int max_quest_point)
		{
			RegisterBrocastData(nameof (OnQuestPointReward), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			jsonData["quest_type_idx"] = quest_type_idx; // (int)
			// max_quest_point is sent as an int with the quest type.
			jsonData["max_quest_point"] = max_quest_point; // (int)
			Post(_Address + "/QuestPointReward", new HTTPControl.Data(PARAMS, jsonData), OnQuestPointReward, true);
		}

		public void QuestDailyInfoInit(Action<string> action)
		{
			RegisterBrocastData(nameof(OnQuestDailyInfoInit), action);
			Post(_Address + "/QuestDailyInfoInit", OnQuestDailyInfoInit, true);
		}

		public void QuestInit(Action<string> action, int quest_idx)
		{
			RegisterBrocastData(nameof(OnQuestInit), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// Resetting a quest sends its index alone.
			jsonData["quest_idx"] = quest_idx; // (int)
			Post(_Address + "/QuestInit", new HTTPControl.Data(PARAMS, jsonData), OnQuestInit, true);
		}

		public void RuneInfo(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneInfo), action);
			this.Post(_Address + "/RuneInfo", new Action<string>(OnRuneInfo), true);
		}

		public void RuneFusion(int rune_item_idx1, int rune_item_idx2, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneFusion), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_item_idx1", rune_item_idx1);
			json.Add("rune_item_idx2", rune_item_idx2);
			// Rune fusion carries the tutorial index and, during a tutorial, the logging keys.
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/RuneFusion", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRuneFusion), true);
		}

		public void RuneSave(int rune_page_idx, string rune_item_split, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneSave), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_page_idx", rune_page_idx);
			// The runes placed on the page arrive as one string the caller has already joined,
			// under rune_item_split.
			json.Add("rune_item_split", rune_item_split);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/RuneSave", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRuneSave), true);
		}

		public void RuneReset(int rune_page_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneReset), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_page_idx", rune_page_idx);
			// Resetting a page sends only the page index.
			this.Post(_Address + "/RuneReset", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRuneReset), true);
		}

		public void RuneSlotOpen(int rune_page_idx, int rune_slot_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneSlotOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_page_idx", rune_page_idx);
			// Slot open and rune removal both name a page and a slot.
			json.Add("rune_slot_idx", rune_slot_idx);
			this.Post(_Address + "/RuneSlotOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRuneSlotOpen), true);
		}

		public void RunePageNameChange(int rune_page_idx, string rune_page_name, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRunePageNameChange), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_page_idx", rune_page_idx);
			json.Add("rune_page_name", rune_page_name);
			this.Post(_Address + "/RunePageNameChange", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRunePageNameChange), true);
		}

		public void RunePageOpen(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRunePageOpen), action);
			// Opening a new rune page sends no body.
			this.Post(_Address + "/RunePageOpen", new Action<string>(OnRunePageOpen), true);
		}

		public void RuneRemove(int rune_page_idx, int rune_slot_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRuneRemove), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("rune_page_idx", rune_page_idx);
			json.Add("rune_slot_idx", rune_slot_idx);
			this.Post(_Address + "/RuneRemove", new HTTPControl.Data(PARAMS, json), new Action<string>(OnRuneRemove), true);
		}

		public void ShopRuneList(int category_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnShopRuneList), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The rune shop list is filtered by category_type, sent as an int.
			json.Add("category_type", category_type);
			this.Post(_Address + "/ShopRuneList", new HTTPControl.Data(PARAMS, json), new Action<string>(OnShopRuneList), true);
		}

		public void ShopRuneBuy(int item_idx, int item_count, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnShopRuneBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_idx", item_idx);
			json.Add("item_count", item_count);
			this.Post(_Address + "/ShopRuneBuy", new HTTPControl.Data(PARAMS, json), new Action<string>(OnShopRuneBuy), true);
		}

		public void ShopRuneSell(int item_idx, int item_count, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnShopRuneSell), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("item_idx", item_idx);
			json.Add("item_count", item_count);
			this.Post(_Address + "/ShopRuneSell", new HTTPControl.Data(PARAMS, json), new Action<string>(OnShopRuneSell), true);
		}

		public void ShopRuneSellAll(string item_split_string, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnShopRuneSellAll), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Selling all runes takes one string the caller has already joined, as ItemSellAll
			// does.
			json.Add("item_split_string", item_split_string);
			this.Post(_Address + "/ShopRuneSellAll", new HTTPControl.Data(PARAMS, json), new Action<string>(OnShopRuneSellAll), true);
		}

		public void LibaryInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnLibaryInfo), action);
			// The library info request sends no body.
			Post(_Address + "/LibaryInfo", OnLibaryInfo, true);
		}

		public void ScenarioSave(int sc_idx, int state, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnScenarioSave), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("sc_idx", sc_idx);
			// The state parameter is sent under the key sc_type.
			json.Add("sc_type", state);
			this.Post(_Address + "/ScenarioSave", new HTTPControl.Data(PARAMS, json), new Action<string>(OnScenarioSave), true);
		}

		public void ScenarioReward(int sc_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnScenarioReward), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("sc_idx", sc_idx);
			this.Post(_Address + "/ScenarioReward", new HTTPControl.Data(PARAMS, json), new Action<string>(OnScenarioReward), true);
		}

		public void StageList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnStageList), action);
			// The stage list request sends no body.
			Post(_Address + "/StageList", OnStageList, true);
		}

		public void StageStart(int stage_idx, Action<string> action)
		{
			// The tutorial and normal start paths differ in endpoint and in whether tutorial_idx
			// and a sweep-type time log are added.
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.StageStartForTutorial(stage_idx, action);
			else
				this.StageStart_Normal(stage_idx, action);
			// After either branch returns, the stage table row for stage_idx becomes the current
			// stage, with ticket type 0.
			QueryData._StageInfo.SetCurrentStageInfo(GameData.GetTable<StageInfo>().GetData(stage_idx), 0);
		}

		public void StageFail(int stage_idx, int battleModeType, List<int> heroIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnStageFail), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("battle_mode_type", battleModeType);
			// Exactly three hero slots are always written, and missing entries are padded with 0.
			// For example, a list of two heroes sends hero_idx3 as 0. Entries beyond the third are
			// ignored.
			for (int i = 0; i < 3; i++)
				json.Add(string.Format("hero_idx{0}", i + 1), heroIdx.Count <= i ? 0 : heroIdx[i]);
			// Adds the elapsed time since StartCheckPlayTime and a Normal or Auto clear type.
			SetClearTimeLog(ref json);
			this.Post(_Address + "/StageFail", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageFail), true);
		}

		public void StageClear(int stage_idx, long drop_idx, int stage_star, List<int> heroIdx, Action<string> action)
		{
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.StageClearForTutorial(stage_idx, drop_idx, stage_star, heroIdx, action);
			else
				this.StageClear_Normal(stage_idx, drop_idx, stage_star, heroIdx, action);
		}

		public void StageStart_Normal(int stage_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnStageStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			// The normal start sends no time log, unlike the tutorial start.
			this.Post(_Address + "/StageStart", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageStart), true);
		}

		public void StageClear_Normal(int stage_idx, long drop_idx, int stage_star, List<int> heroIdx, Action<string> action)
		{
			// While the stage cheat is active, the caller's action is invoked at once with an
			// empty string. In that case nothing is registered and no request is sent.
			if (DevCheatStage.IsActiveCheat())
			{
				action.Invoke(string.Empty);
				return;
			}
			
			RegisterBrocastData(nameof (OnStageClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("drop_idx", drop_idx);
			json.Add("stage_star", stage_star);
			// Unlike StageFail, only as many hero keys as the list holds are written, with no
			// padding and no cap.
			for (int i = 0; i < heroIdx.Count; i++)
				json.Add(string.Format("hero_idx{0}", i + 1), heroIdx[i]);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/StageClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageClear), true);
		}

		public void StageStartForTutorial(int stage_idx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnStageStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			// Sweep mode makes the time 0 and the type Sweep, whatever the clock says.
			SetClearTimeLog(ref json, true);
			this.Post(_Address + "/StageStartForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageStart), true);
		}

		public void StageClearForTutorial(int stage_idx, long drop_idx, int stage_star, List<int> heroIdx, Action<string> action)
		{
			// Clearing the intro tutorial stage forces the star count to 0 before anything else is
			// sent.
			if (stage_idx == SingletonMono<TutorialManager>.Instance._introTutorialStage)
				stage_star = 0;
			// The cheat check comes after the star override but before any registration or
			// request.
			if (DevCheatStage.IsActiveCheat())
			{
				action.Invoke(string.Empty);
				return;
			}

			RegisterBrocastData(nameof (OnStageClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("drop_idx", drop_idx);
			json.Add("stage_star", stage_star);
			for (int i = 0; i < heroIdx.Count; i++)
				json.Add(string.Format("hero_idx{0}", i + 1), heroIdx[i]);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			// The tutorial logging keys go in before the time log. Each helper adds its own
			// distinct keys.
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/StageClearForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageClearForTutorial), true);
		}

		public void StageClearForTicket(int stage_idx, int ticket_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnStageClearForTicket), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("ticket_type", ticket_type);
			// Ticket clears are logged as sweeps, so time is 0.
			SetClearTimeLog(ref json, true);
			this.Post(_Address + "/StageClearForTicket", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageClearForTicket), true);
			// After the request is handed to Post, the stage row becomes current along with the
			// ticket type used.
			QueryData._StageInfo.SetCurrentStageInfo(GameData.GetTable<StageInfo>().GetData(stage_idx), ticket_type);
		}
		
		void AddTutorialServerLogParam(ref Newtonsoft.Json.Linq.JObject json) {
			// Outside a tutorial this returns without touching the object.
			if (false == SingletonMono<TutorialManager>.Instance.IsPlaying()) return;
			json.Add("gamechannel", Singleton<SDKManager>._Instance.GetCmblChannelID());
			// event_id repeats the current tutorial index, and stepnumid adds the step within that
			// tutorial.
			json.Add("event_id", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			json.Add("stepnumid", SingletonMono<TutorialManager>.Instance.GetCurTutorialStepNumId());
		}

		public void StageChestOpen(int area_idx, int chest_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnStageChestOpen), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("area_idx", area_idx);
			// chest_type is sent with the area index as given.
			json.Add("chest_type", chest_type);
			this.Post(_Address + "/StageChestOpen", new HTTPControl.Data(PARAMS, json), new Action<string>(OnStageChestOpen), true);
		}

		public void DailyDungeonInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnDailyDungeonInfo), action);
			// The daily dungeon info request sends no body.
			Post(_Address + "/DailyDungeonInfo", OnDailyDungeonInfo, true);
		}

		public void DailyDungeon_TowerOfMarchList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnDailyAdvanceTowerList), action);
			// The tower list request posts to the DailyAdvanceTowerList path.
			Post(_Address + "/DailyAdvanceTowerList", OnDailyAdvanceTowerList, true);
		}

		public void DailyDungeon_TowerOfMarchClear(int daily_idx, int dungeon_type, int hero1_Idx, int hero2_Idx, int hero3_Idx, Action<string> action)
		{
			// Both tower clear branches send the same heroes and time log. The tutorial one adds
			// tutorial_idx and the logging keys, and posts to its own path.
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.DailyDungeon_TowerOfMarchClearForTutorial(daily_idx, dungeon_type, hero1_Idx, hero2_Idx, hero3_Idx, action);
			else
				this.DailyDungeon_TowerOfMarchClearNormal(daily_idx, dungeon_type, hero1_Idx, hero2_Idx, hero3_Idx, action);
		}

		public void DailyDungeon_TowerOfMarchClearNormal(int daily_idx, int dungeon_type, int hero1_Idx, int hero2_Idx, int hero3_Idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnDailyAdvanceTowerClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			json.Add("hero_idx_1", hero1_Idx);
			json.Add("hero_idx_2", hero2_Idx);
			json.Add("hero_idx_3", hero3_Idx);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyAdvanceTowerClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyAdvanceTowerClear), true);
		}

		public void DailyDungeon_TowerOfMarchClearForTutorial(int daily_idx, int dungeon_type, int hero1_Idx, int hero2_Idx, int hero3_Idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnDailyAdvanceTowerClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			json.Add("hero_idx_1", hero1_Idx);
			json.Add("hero_idx_2", hero2_Idx);
			json.Add("hero_idx_3", hero3_Idx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyAdvanceTowerClearForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyAdvanceTowerClear), true);
		}

		public void DailyDungeon_TowerOfMarchAllClear(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnDailyAdvanceTowerAllClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The dungeon type is a fixed value written here rather than a parameter.
			json.Add("dungeon_type", 219);
			this.Post(_Address + "/DailyAdvanceTowerAllClearReward", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyAdvanceTowerAllClear), true);
		}

		public void DailyDungeon_DeathroomClear(int daily_idx, int dungeon_type, int killcount, int namedMonsterKillCount, Action<string> action)
		{
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.DailyDungeon_DeathroomClearForTutorial(daily_idx, dungeon_type, killcount, namedMonsterKillCount, action);
			else
				this.DailyDungeon_DeathroomClearNormal(daily_idx, dungeon_type, killcount, namedMonsterKillCount, action);
		}

		public void DailyDungeon_DeathroomClearNormal(int daily_idx, int dungeon_type, int killcount, int namedMonsterKillCount, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnDailyDeathRoomClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			// The killcount parameter is sent as monster_kill_count, and namedMonsterKillCount as
			// named_monster_kill_count.
			json.Add("named_monster_kill_count", namedMonsterKillCount);
			json.Add("monster_kill_count", killcount);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyDeathroomClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyDeathRoomClear), true);
		}

		public void DailyDungeon_DeathroomClearForTutorial(int daily_idx, int dungeon_type, int killcount, int namedMonsterKillCount, Action<string> action)
		{
			// The tutorial death room clear uses its own handler,
			// OnDailyDeathRoomClearForTutorial.
			this.RegisterBrocastData(nameof (OnDailyDeathRoomClearForTutorial), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			json.Add("named_monster_kill_count", namedMonsterKillCount);
			json.Add("monster_kill_count", killcount);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyDeathroomClearForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyDeathRoomClearForTutorial), true);
		}

		public void DailyDungeon_DestroyerClear(int daily_idx, int dungeon_type, int object_level, int start_wave, int end_wave, int laseDestroyerHp_Per, int ciritical, Action<string> action)
		{
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.DailyDungeon_DestroyerClearForTutorial(daily_idx, dungeon_type, object_level, start_wave, end_wave, laseDestroyerHp_Per, ciritical, action);
			else
				this.DailyDungeon_DestroyerClearNormal(daily_idx, dungeon_type, object_level, start_wave, end_wave, laseDestroyerHp_Per, ciritical, action);
		}

		public void DailyDungeon_DestroyerClearNormal(int daily_idx, int dungeon_type, int object_level, int start_wave, int end_wave, int laseDestroyerHp_Per, int ciritical, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnDailyDestroyerClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			json.Add("object_level", object_level);
			json.Add("start_wave", start_wave);
			json.Add("end_wave", end_wave);
			// laseDestroyerHp_Per is sent under break_object_last_per, and ciritical under
			// critical_point.
			json.Add("break_object_last_per", laseDestroyerHp_Per);
			json.Add("critical_point", ciritical);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyDestroyerClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyDestroyerClear), true);
		}

		public void DailyDungeon_DestroyerClearForTutorial(int daily_idx, int dungeon_type, int object_level, int start_wave, int end_wave, int laseDestroyerHp_Per, int ciritical, Action<string> action) {
			this.RegisterBrocastData(nameof (OnDailyDestroyerClearForTutorial), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("daily_idx", daily_idx);
			json.Add("dungeon_type", dungeon_type);
			json.Add("object_level", object_level);
			json.Add("start_wave", start_wave);
			json.Add("end_wave", end_wave);
			json.Add("break_object_last_per", laseDestroyerHp_Per);
			json.Add("critical_point", ciritical);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/DailyDestroyerClearForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnDailyDestroyerClearForTutorial), true);
		}

		public void SurvivalInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnSurvivalInfo), action);
			// The survival info request sends no body.
			Post(_Address + "/SurvivalInfo", OnSurvivalInfo, true);
		}

		public void SurvivalClear(int survivalClearStar, int dameage, int enemy_row_idx, SurvivalMode.SurvivalUnit enemy1, SurvivalMode.SurvivalUnit enemy2, SurvivalMode.SurvivalUnit enemy3, Unit player1, Unit player2, Unit player3, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnSurvivalClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("clear_star", survivalClearStar);
			json.Add("damage", dameage);
			json.Add("stage_row_idx", enemy_row_idx);
			// Enemy slots send SurvivalUnit._UnitName as it is, while the player slots below cast
			// Unit._UnitName to int.
			json.Add("enemy_hero1_idx", enemy1._UnitName);
			json.Add("enemy_hero1_hp", enemy1._HPCurrent);
			json.Add("enemy_hero1_mp", enemy1._MPCurrent);
			json.Add("enemy_hero2_idx", enemy2._UnitName);
			json.Add("enemy_hero2_hp", enemy2._HPCurrent);
			json.Add("enemy_hero2_mp", enemy2._MPCurrent);
			json.Add("enemy_hero3_idx", enemy3._UnitName);
			json.Add("enemy_hero3_hp", enemy3._HPCurrent);
			json.Add("enemy_hero3_mp", enemy3._MPCurrent);
			json.Add("hero1_idx", (int)player1._UnitName);
			json.Add("hero1_hp", player1._HPCurrent);
			json.Add("hero1_mp", player1._MPCurrent);
			json.Add("hero2_idx", (int)player2._UnitName);
			json.Add("hero2_hp", player2._HPCurrent);
			json.Add("hero2_mp", player2._MPCurrent);
			json.Add("hero3_idx", (int)player3._UnitName);
			json.Add("hero3_hp", player3._HPCurrent);
			json.Add("hero3_mp", player3._MPCurrent);
			// The time log follows all eighteen unit fields plus the clear star, damage and row.
			SetClearTimeLog(ref json);
			this.Post(_Address + "/SurvivalClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnSurvivalClear), true);
		}

		public void SurvivalReset(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnSurvivalReset), action);
			// The survival reset request sends no body.
			this.Post(_Address + "/SurvivalReset", OnSurvivalReset, true);
		}

		public void SurvivalAreaReward(int stage_row, Action<string> action)
		{
			RegisterBrocastData(nameof (OnSurvivalAreaReward), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// stage_row is sent as an int, for both the area reward and the last-stage reward.
			json.Add("stage_row", stage_row);
			Post(_Address + "/SurvivalAreaReward", new HTTPControl.Data(PARAMS, json), OnSurvivalAreaReward, true);
		}

		public void SurvivalDamageReward(int dameage, Action<string> action)
		{
			RegisterBrocastData(nameof (OnSurvivalDamageReward), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The damage reward sends only the damage total.
			json.Add("damage", dameage);
			Post(_Address + "/SurvivalDamageReward", new HTTPControl.Data(PARAMS, json), OnSurvivalDamageReward, true);
		}

		public void SurvivalLastStageClearReward(int stage_row, Action<string> action)
		{
			RegisterBrocastData(nameof (OnSurvivalLastStageClearReward), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_row", stage_row);
			Post(_Address + "/SurvivalLastStageClearReward", new HTTPControl.Data(PARAMS, json), OnSurvivalLastStageClearReward, true);
		}

		public void SurvivalPass(Action<string> action)
		{
			RegisterBrocastData(nameof (OnSurvivalPass), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// A pass is logged as a sweep, so the body holds only time 0 and the Sweep type.
			SetClearTimeLog(ref json, true);
			Post(_Address + "/SurvivalPass", new HTTPControl.Data(PARAMS, json), OnSurvivalPass, true);
		}

		public void Revive(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnRevival), action);
			// The revive request sends no body.
			this.Post(_Address + "/Revive", new Action<string>(OnRevival), true);
		}
		
		public void StartCheckPlayTime() {
			// Must be called when play begins. Every non-sweep time log and GuildArenaFinish
			// measure from this moment.
			_stageStartTime = Time.realtimeSinceStartup;
		}
		
		void SetClearTimeLog(ref Newtonsoft.Json.Linq.JObject json, bool isSweep = false) {
			// Non-sweep time is seconds since StartCheckPlayTime. Sweeps always log 0.
			float endTime = (!isSweep) ? Time.realtimeSinceStartup - _stageStartTime : 0;
			eStageClearType type = eStageClearType.Sweep;
			// For a non-sweep clear, the UIManager auto-play flag chooses between Auto and Normal.
			if (isSweep == false) type = (!UIManager._Instance._IsAutoPlay ? eStageClearType.Normal : eStageClearType.Auto);

			// The float is truncated toward zero, so 75.9 seconds is sent as 75.
			json.Add("time", (int)endTime);
			json.Add("type", (int)type);
		}

		public void HeroDungeonStart(int stage_idx, int hero_idx, Action<string> action)
		{
			// The tutorial start adds tutorial_idx but, unlike the tutorial clears, does not call
			// AddTutorialServerLogParam.
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.HeroDungeonStartForTutorial(stage_idx, hero_idx, action);
			else
				this.HeroDungeonStart_Normal(stage_idx, hero_idx, action);
		}

		public void HeroDungeonStart_Normal(int stage_idx, int hero_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroDungeonStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("hero_idx", hero_idx);
			this.Post(_Address + "/HeroDungeonStart", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonStart), true);
		}

		public void HeroDungeonStartForTutorial(int stage_idx, int hero_idx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroDungeonStartForTutorial), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("hero_idx", hero_idx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			this.Post(_Address + "/HeroDungeonStartForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonStartForTutorial), true);
		}

		public void HeroDungeonClear(int stage_idx, long drop_idx, int stage_star, int hero_idx, Action<string> action)
		{
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.HeroDungeonClearForTutorial(stage_idx, drop_idx, stage_star, hero_idx, action);
			else
				this.HeroDungeonClear_Normal(stage_idx, drop_idx, stage_star, hero_idx, action);
		}

		public void HeroDungeonClear_Normal(int stage_idx, long drop_idx, int stage_star, int hero_idx, Action<string> action)
		{
			// Under the active stage cheat, the caller's action gets an empty string and no
			// request is made.
			if (DevCheatStage.IsActiveCheat())
			{
				action.Invoke(string.Empty);
				return;
			}
			this.RegisterBrocastData(nameof (OnHeroDungeonClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("drop_idx", drop_idx);
			json.Add("stage_star", stage_star);
			json.Add("hero_idx", hero_idx);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/HeroDungeonClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonClear), true);
		}

		public void HeroDungeonClearForTutorial(int stage_idx, long drop_idx, int stage_star, int hero_idx, Action<string> action)
		{
			// The tutorial clear always sends a star count of 3, overriding whatever was passed.
			stage_star = 3;
			if (DevCheatStage.IsActiveCheat())
			{
				action.Invoke(string.Empty);
				return;
			}
			this.RegisterBrocastData(nameof (OnHeroDungeonClearForTutorial), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("drop_idx", drop_idx);
			json.Add("stage_star", stage_star);
			json.Add("hero_idx", hero_idx);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json);
			this.Post(_Address + "/HeroDungeonClearForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonClearForTutorial), true);
		}

		public void HeroDungeonClearTicket(int stage_idx, int hero_idx, int ticket_type, Action<string> action)
		{
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.HeroDungeonClearTicketForTutorial(stage_idx, hero_idx, ticket_type, action);
			else
				this.HeroDungeonClearTicket_Normal(stage_idx, hero_idx, ticket_type, action);
			// After either branch returns, the stage row and ticket type become current, as in
			// StageClearForTicket.
			QueryData._StageInfo.SetCurrentStageInfo(GameData.GetTable<StageInfo>().GetData(stage_idx), ticket_type);
		}

		public void HeroDungeonClearTicket_Normal(int stage_idx, int hero_idx, int ticket_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroDungeonClearForTicket), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("hero_idx", hero_idx);
			json.Add("ticket_type", ticket_type);
			// Ticket clears log as sweeps, with time 0.
			SetClearTimeLog(ref json, true);
			this.Post(_Address + "/HeroDungeonClearTicket", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonClearForTicket), true);
		}

		public void HeroDungeonClearTicketForTutorial(int stage_idx, int hero_idx, int ticket_type, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnHeroDungeonClearForTicketForTutorial), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			json.Add("hero_idx", hero_idx);
			json.Add("ticket_type", ticket_type);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			SetClearTimeLog(ref json, true);
			this.Post(_Address + "/HeroDungeonClearTicketForTutorial", new HTTPControl.Data(PARAMS, json), new Action<string>(OnHeroDungeonClearForTicketForTutorial), true);
		}

		public void HeroDungeonInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnHeroDungeonInfo), action);
			// The hero dungeon info request sends no body.
			Post(_Address + "/HeroDungeonInfo", OnHeroDungeonInfo, true);
		}

		public void MemberSkillInfo(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnMemberSkillInfo), action);
			// Member skill info posts to the HeroSkillInfo path.
			this.Post(_Address + "/HeroSkillInfo", new Action<string>(OnMemberSkillInfo), true);
		}

		public void HeroSkillLevelUpMulti(long heroNo, int skillIdx, int addLevel, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnSkillUpgrade), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("hero_no", heroNo.ToString());
			json.Add("skill_idx", skillIdx);
			// add_level is the number of levels to add in one request, sent with the string hero
			// number.
			json.Add("add_level", addLevel);
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/HeroSkillLevelUpMulti", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnSkillUpgrade), true);
		}

		public void ShopDefaultList(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopList), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// CategoryIdx is sent under category_type, as in the other shop list and refresh
			// requests.
			json.Add("category_type", CategoryIdx);
			Post(_Address + "/ShopList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopList, true);
		}

		public void ShopAllCashItemList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopAllCashItemList), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			AddMarketType(ref json);
			// The full cash item list posts to ShopAllList with only market_type.
			Post(_Address + "/ShopAllList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopAllCashItemList, true);
		}

		public void ShopPackageList(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnPackageShopList), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			// Only category 2 adds market_type. Other categories send category_type alone.
			if (CategoryIdx == 2)
			{
				AddMarketType(ref json);
			}
			Post(_Address + "/ShopPackageList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnPackageShopList, true);
		}

		public void ShopJewelList(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnJewelShopList), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			Post(_Address + "/ShopJewelList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnJewelShopList, true);
		}

		public void ShopChargeList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopChargeList), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			this.AddMarketType(ref json);
			// The charge list and the monthly subscription list both send only market_type.
			Post(_Address + "/ShopChargeList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopChargeList, true);
		}

		public void MonthSubscriptionChargeList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnMonthSubscriptionChargeList), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			this.AddMarketType(ref json);
			Post(_Address + "/MonthSubscriptionChargeList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnMonthSubscriptionChargeList, true);
		}

		public void AddMarketType(ref Newtonsoft.Json.Linq.JObject json)
		{
			// The platform manager's market type enum is sent as its int value. Because this uses
			// JObject.Add, it must run at most once per object.
			json.Add("market_type", (int)Singleton<PlatformManager>._Instance.GetMarketType());
		}

		public void EventChargeBMInfo(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnEventChargeBMInfo), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			AddMarketType(ref json);
			this.Post(_Address + "/ShopEventChargeBmList", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnEventChargeBMInfo), true);
		}

		public void EventChargeBMBuyCheck(int eventIdx, int chargeIdx, Action<string> action)
		{
			// The buy check and the buy both register and respond through OnEventChargeBMInfo, the
			// same handler as the info list.
			this.RegisterBrocastData(nameof (OnEventChargeBMInfo), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("event_idx", eventIdx);
			json.Add("charge_idx", chargeIdx);
			AddMarketType(ref json);
			this.Post(_Address + "/BuyEventBmCheck", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnEventChargeBMInfo), true);
		}

		public void EventChargeBMBuy(int eventIdx, int chargeIdx, Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnEventChargeBMInfo), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("event_idx", eventIdx);
			json.Add("charge_idx", chargeIdx);
			AddMarketType(ref json);
			// The purchase posts to BuyEventBm with the event, the charge index and market_type.
			this.Post(_Address + "/BuyEventBm", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnEventChargeBMInfo), true);
		}

		public void ShopGuildList(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnGuildShopInfo), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			// The guild shop list responds through OnGuildShopInfo.
			Post(_Address + "/ShopGuildList", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnGuildShopInfo, true);
		}

		public void ShopRefresh(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopRefresh), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			// Shop refresh, guild shop refresh and package refresh send the same one-field body
			// under different paths.
			Post(_Address + "/ShopRefresh", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopRefresh, true);
		}

		public void ShopGuildRefresh(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnGuildShopRefresh), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			Post(_Address + "/ShopGuildRefresh", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnGuildShopRefresh, true);
		}

		public void ShopPackageRefresh(int CategoryIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopPackageRefresh), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			Post(_Address + "/ShopPackageRefresh", new HTTPControl.Data(PARAMS, json), OnShopPackageRefresh, true);
		}

		public void ShopMakeBuy(int CategoryIdx, int slotIdx, int itemidx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopMakeBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			json.Add("slot_idx", slotIdx);
			// Buying from a shop slot names the category, the slot and the item.
			json.Add("item_idx", itemidx);
			Post(_Address + "/ShopMakeBuy", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopMakeBuy, true);
		}

		public void ShopCashBuy(int slotIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopCashBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("slot_idx", slotIdx);
			AddMarketType(ref json);
			// The cash purchase posts to the CashBuy path with the slot and market_type.
			Post(_Address + "/CashBuy", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopCashBuy, true);
		}

		public void ShopGoldCharge(int charge_count, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopGoldBuy), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// charge_count is sent as given, and the request posts to BuyGold.
			json.Add("charge_count", charge_count); // (int)
			Post(_Address + "/BuyGold", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopGoldBuy, true);
		}

		public void BuyCashCheckSDK(string user_no, string order_id, Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("user_no", user_no); // (string)
			json.Add("order_id", order_id); // (string)
			// The order check adds the recharge channel id from SDKManager and then market_type.
			json.Add("rechargechannelid", Singleton<SDKManager>._Instance.ReChargeChannelID());
			AddMarketType(ref json);
			RegisterBrocastData(nameof (OnBuyCashCheck), action);
			Post(_Address + "/BuyCashCheck", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnBuyCashCheck, true);
		}

		public void BuyCashGoogle(string goods_id, string order_id, string receipt, Action<string> action)
		{
			// The store purchase responds through OnBuyUnity.
			RegisterBrocastData(nameof (OnBuyUnity), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			json.Add("goods_id", goods_id); // (string)
			json.Add("order_id", order_id); // (string)
			// The receipt string is forwarded unchanged with the goods and order ids.
			json.Add("receipt", receipt); // (string)
			AddMarketType(ref json);
			Post(_Address + "/BuyCashGoogle", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnBuyUnity, true);
		}

		public void ShopGuildBuy(int CategoryIdx, int slotIdx, int itemidx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopGuildBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			json.Add("slot_idx", slotIdx);
			json.Add("item_idx", itemidx);
			Post(_Address + "/ShopGuildBuy", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopGuildBuy, true);
		}

		public void ShopPackageBuy(int CategoryIdx, int slotIdx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopPackageBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			json.Add("slot_idx", slotIdx);
			// Package purchases add market_type, while guild and jewel purchases do not.
			AddMarketType(ref json);
			Post(_Address + "/ShopPackageBuy", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnShopPackageBuy, true);
		}

		public void ShopJewelBuy(int CategoryIdx, int slotIdx, int itemidx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnShopJewelBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("category_type", CategoryIdx);
			json.Add("slot_idx", slotIdx);
			json.Add("item_idx", itemidx);
			Post(_Address + "/ShopJewelBuy", new HTTPControl.Data(PARAMS, json), OnShopJewelBuy, true);
		}

		public void ShopWeaponSkinBuy(int weaponSkinIdx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnShopWeaponSkinBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Weapon skin purchase sends only the skin index.
			json.Add("weapon_skin_idx", weaponSkinIdx);
			this.Post(_Address + "/ShopWeaponSkinBuy", new HTTPControl.Data(PARAMS, json), new Action<string>(OnShopWeaponSkinBuy), true);
		}

		public void TutorialSave(int tutorial_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnTutorialSave), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("tutorial_idx", tutorial_idx);
			// Saving a tutorial step also adds the logging keys, provided a tutorial is currently
			// playing.
			AddTutorialServerLogParam(ref json);
			this.Post(_Address + "/TutorialSave", new HTTPControl.Data(PARAMS, json), new Action<string>(OnTutorialSave), true);
		}

		public void TutorialStart(int tutorial_idx, Action<string> action) {
			this.RegisterBrocastData(nameof (OnTutorialStart), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("tutorial_idx", tutorial_idx);
			// Starting a tutorial sends only its index, with no logging keys.
			this.Post(_Address + "/TutorialStart", new HTTPControl.Data(PARAMS, json), new Action<string>(OnTutorialStart), true);
		}
		
		public void TutorialInit(Action<string> action, int tutorial_idx) {
			RegisterBrocastData(nameof (OnTutorialInit), action);

			var jsonData = new Newtonsoft.Json.Linq.JObject();
			// The tutorial reset uses the indexer rather than Add, so it could overwrite a key
			// instead of throwing.
			jsonData["tutorial_idx"] = tutorial_idx; // (long)
			Post(_Address + "/TutorialInit", new HTTPControl.Data(PARAMS, jsonData), OnTutorialInit, true);
		}

		public void UnderDungeonInfo(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnUnderDungeonInfo), action);
			// The under-dungeon info request sends no body.
			this.Post(_Address + "/UnderDungeonInfo", new Action<string>(OnUnderDungeonInfo), true);
		}

		public void UnderDungeonClear(Action<string> action, int clear_stage_idx, int hero_idx_1, int hero_idx_2, int hero_idx_3)
		{
			this.RegisterBrocastData(nameof (OnUnderDungeonClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("clear_stage_idx", clear_stage_idx);
			json.Add("hero_idx_1", hero_idx_1);
			json.Add("hero_idx_2", hero_idx_2);
			json.Add("hero_idx_3", hero_idx_3);
			// The time log reads elapsed time from StartCheckPlayTime, as in the other clears.
			SetClearTimeLog(ref json);
			this.Post(_Address + "/UnderDungeonClear", new HTTPControl.Data(PARAMS, json), new Action<string>(OnUnderDungeonClear), true);
		}

		public void UnderDungeonClearCheat(Action<string> action, int clear_stage_idx, int hero_idx_1, int hero_idx_2, int hero_idx_3)
		{
			this.RegisterBrocastData(nameof (OnUnderDungeonClear), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("clear_stage_idx", clear_stage_idx);
			json.Add("hero_idx_1", hero_idx_1);
			json.Add("hero_idx_2", hero_idx_2);
			json.Add("hero_idx_3", hero_idx_3);
			// The cheat clear sends the same fields without a time log, and shares
			// OnUnderDungeonClear.
			this.Post(_Address + "/UnderDungeonClearCheat", new HTTPControl.Data(PARAMS, json), new Action<string>(OnUnderDungeonClear), true);
		}

		public void UnderDungeonSearchStart(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnUnderDungeonSearchStart), action);
			this.Post(_Address + "/UnderDungeonSearchStart", new Action<string>(OnUnderDungeonSearchStart), true);
		}

		public void UnderDungeonSearchComplete(Action<string> action, int immediately = 0)
		{
			this.RegisterBrocastData(nameof (OnUnderDungeonSearchComplete), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// immediately defaults to 0 when the caller omits it.
			json.Add("immediately", immediately);
			this.Post(_Address + "/UnderDungeonSearchComplete", new HTTPControl.Data(PARAMS, json), new Action<string>(OnUnderDungeonSearchComplete), true);
		}

		private Newtonsoft.Json.Linq.JObject CreateSendConsolidationData(string user_pid, string user_gid)
		{
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Both ids are sent as given under user_publisher_id and guest_publisher_id.
			json.Add("user_publisher_id", user_pid);
			json.Add("guest_publisher_id", user_gid);
			return json;
		}

		private Newtonsoft.Json.Linq.JObject CreateSendGachaRewardData( int gacha_idx, int ticket_count, int is_free )
		{
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("gacha_idx", gacha_idx); //(int)
			json.Add("ticket_count", ticket_count); //(int)
			// is_free is an int flag, not a bool, and gacha_idx and ticket_count are ints as well.
			json.Add("is_free", is_free); //(int)
			return json;
		}

		private Newtonsoft.Json.Linq.JObject CreateSendGachaRewardForTutorialData(int gacha_idx, int ticket_count, int is_free)
		{
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("gacha_idx", gacha_idx); //(int)
			json.Add("ticket_count", ticket_count); //(int)
			json.Add("is_free", is_free); //(int)
			// This matches the normal gacha body plus tutorial_idx and, during a tutorial, the
			// logging keys.
			json.Add("tutorial_idx", SingletonMono<TutorialManager>.Instance.GetCurTutorialIdx());
			AddTutorialServerLogParam(ref json);
			return json;
		}

		private Newtonsoft.Json.Linq.JObject CreateSendGachaEventRewardData( int event_gacha_idx )
		{
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The event gacha body holds only event_gacha_idx.
			json.Add("event_gacha_idx", event_gacha_idx); //(int)
			return json;
		}
		
		private Newtonsoft.Json.Linq.JObject CreateSendGachaAccumulateRewardData( int gacha_slot_idx )
		{
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The accumulate reward body holds only gacha_slot_idx.
			json.Add("gacha_slot_idx", gacha_slot_idx); //(int)
			return json;
		}

		public void HeroInfos(Action<string> action)
		{
			var json = new Newtonsoft.Json.Linq.JObject();
			RegisterBrocastData(nameof(HeroInfos), action);
			Post($"{_Address}/HeroInfos", new HTTPControl.Data(PARAMS, json), HeroInfos);
		}

		public void SendAcountConsolidation(string user_pid, string user_gid, Action<string> action) {
			RegisterBrocastData("OnSendConsolidation", action);
			// Here the caller's action itself is passed to Post as the response callback, while a
			// registration is also made under the literal name OnSendConsolidation.
			Post(_Address + "/GameConsolidation", new HTTPControl.Data(PARAMS, CreateSendConsolidationData(user_pid, user_gid)), action, true);
		}

		//---------------출석 관련---------------//

		public void AttendanceInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnAttendanceInfo), action);
			Post(_Address + "/AttendanceInfo", OnAttendanceInfo, true);
		}

		public void AttendanceReward(Action<string> action)
		{
			// Attendance info, reward, reward buy and accumulated reward all register and respond
			// through OnAttendanceInfo. Only the path differs.
			RegisterBrocastData(nameof (OnAttendanceInfo), action);
			Post(_Address + "/AttendanceReward", OnAttendanceInfo, true);
		}

		public void AttendanceRewardBuy(Action<string> action)
		{
			RegisterBrocastData(nameof (OnAttendanceInfo), action);
			Post(_Address + "/AttendanceRewardBuy", OnAttendanceInfo, true);
		}

		public void AccumulateReward(Action<string> action)
		{
			RegisterBrocastData(nameof (OnAttendanceInfo), action);
			Post(_Address + "/AttendanceAccReward", OnAttendanceInfo, true);
		}
		//---------------출석 관련---------------//

		//---------------뽑기 관련---------------//
		public void GachaList(Action<string> action)
		{
			RegisterBrocastData(nameof (OnGachaList), action);
			// The gacha list request sends no body.
			Post(_Address + "/GachaList", OnGachaList, true);
		}

		public void GachaReward( int gacha_idx, int ticket_count, int is_free, Action<string> action )
		{
			// The tutorial branch builds its body with CreateSendGachaRewardForTutorialData and
			// posts to a separate path.
			if (SingletonMono<TutorialManager>.Instance.IsPlaying())
				this.GachaRewardForTutorial(gacha_idx, ticket_count, is_free, action);
			else
				this.GachaReward_Normal(gacha_idx, ticket_count, is_free, action);
		}

		public void GachaReward_Normal( int gacha_idx, int ticket_count, int is_free, Action<string> action )
		{
			RegisterBrocastData(nameof (OnGachaReward), action);
			// The normal gacha body is built by CreateSendGachaRewardData from the same three
			// ints.
			Post(_Address + "/GachaReward", new HTTPControl.Data(PARAMS, CreateSendGachaRewardData(gacha_idx, ticket_count, is_free)), OnGachaReward, true);
		}

		public void GachaRewardForTutorial(int gacha_idx, int ticket_count, int is_free, Action<string> action)
		{
			RegisterBrocastData(nameof (OnGachaRewardForTutorial), action);
			Post(_Address + "/GachaRewardForTutorial", new HTTPControl.Data(PARAMS, CreateSendGachaRewardForTutorialData(gacha_idx, ticket_count, is_free)), OnGachaRewardForTutorial, true);
		}

		public void GachaEventReward( int event_gacha_idx, Action<string> action )
		{
			RegisterBrocastData(nameof (OnEventGachaReward), action);
			// Event gacha sends only the event gacha index and responds through
			// OnEventGachaReward.
			Post(_Address + "/GachaEventReward", new HTTPControl.Data(PARAMS, CreateSendGachaEventRewardData(event_gacha_idx)), OnEventGachaReward, true);
		}
		//---------------뽑기 관련---------------//

		//---------------메인로비 관련------------//

		public void DelegateHeroChange(int delegate_hero_idx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnDelegateHeroChange), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// Only the new delegate hero index is sent.
			json.Add("delegate_hero_idx", delegate_hero_idx);
			Post(_Address + "/DelegateHeroChange", new HTTPControl.Data(PARAMS, json), OnDelegateHeroChange, true);
		}

		//---------------메인로비 관련------------//
		public void MyInfo(Action<string> action)
		{
			RegisterBrocastData(nameof (OnMyInfo), action);
			Newtonsoft.Json.Linq.JObject jsonObject = new Newtonsoft.Json.Linq.JObject();
			// MyInfo sends the play server index and the account index as a string.
			jsonObject.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			jsonObject.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			Post(_Address + "/MyInfo", new HTTPControl.Data(PARAMS, jsonObject), OnMyInfo, true);
		}

		//---------------월 정기 결제----------------//
		public void BuyMonthSubscription(int monthly_good_idx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnBuyMonthSubscription), action);
			var json = new Newtonsoft.Json.Linq.JObject();
			// monthly_good_idx is the only field in the subscription purchase body.
			json["monthly_good_idx"] = monthly_good_idx; // (int)
			Post(_Address + "/BuyMonthSubscription", new HTTPControl.Data(PARAMS, json), OnBuyMonthSubscription, true);
		}
		//---------------XIGNCODE3----------------//
		public void GetXignCodeSeed(Action<string> action) {
			RegisterBrocastData(nameof (OnGetXignCodeSeed), action);
			// Requesting the seed sends no body.
			Post(_Address + "/GetXignCodeSeed",OnGetXignCodeSeed, true);
		}

		public void VerifyXignCodeCookie(string xc_cookie, Action<string> action) {
			RegisterBrocastData(nameof (OnVerifyXignCodeCookie), action);

			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// The cookie string is forwarded unchanged for verification.
			json.Add("xc_cookie", xc_cookie);
			Post(_Address + "/VerifyXignCodeCookie", new HTTPControl.Data(PARAMS, json), OnVerifyXignCodeCookie, true);
		}

		//-----------VIP----------//
		public void VipInfo(Action<string> action) {
			this.RegisterBrocastData(nameof (OnVipInfo), action);
			// The VIP info request sends no body.
			this.Post(_Address + "/VipInfo", new Action<string>(OnVipInfo), true);
		}

		public void VipRewardBuy(int reward_type, int vip_level, Action<string> action) {
			this.RegisterBrocastData(nameof (OnVipRewardBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("reward_type", reward_type);
			// The reward type and VIP level are both sent as ints.
			json.Add("vip_level", vip_level);
			this.Post(_Address + "/VipRewardBuy", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnVipRewardBuy), true);
		}

		public void SkillPointBuy(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnMemberSkillPointBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			// Skill point, stamina and arena purchases each send their own fixed charge_type
			// constant and nothing else.
			json.Add("charge_type", 3);
			this.Post(_Address + "/MemberSkillPointBuy", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnMemberSkillPointBuy), true);
		}

		public void StaminaBuy(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnStaminaBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("charge_type", 2);
			this.Post(_Address + "/BuyStamina", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnStaminaBuy), true);
		}

		public void ArenaBuy(Action<string> action)
		{
			this.RegisterBrocastData(nameof (OnArenaBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("charge_type", 4);
			this.Post(_Address + "/BuyArena", (HTTPControl.Data) new HTTPControl.Data(PARAMS, json), new Action<string>(OnArenaBuy), true);
		}

		public void HeroDungeonBuy(int stage_idx, int hero_idx, Action<string> action)
		{
			RegisterBrocastData(nameof (OnHeroDungeonBuy), action);
			Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
			json.Add("stage_idx", stage_idx);
			// Buying a hero dungeon entry names both the stage and the hero.
			json.Add("hero_idx", hero_idx);
			Post(_Address + "/HeroDungeonBuy", (HTTPControl.Data)new HTTPControl.Data(PARAMS, json), OnHeroDungeonBuy, true);
		}
	}
}
