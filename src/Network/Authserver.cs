/*
 * Client for the auth server's HTTP endpoints. Most public methods build a JObject and register
 * the caller's action under a name with RegisterBrocastData. They then Post to _Address plus a
 * path with a private handler that hands the raw response string to GameServerChannelManager,
 * PublisherManager or QueryData. In every such call here, the registered name equals the handler's
 * method name. Login, account and guest requests share device and channel fields from
 * CreateBaseUserData, while consolidation, reset and ranking requests build their fields directly.
 */
using LitJson;
using Newtonsoft.Json.Linq;
using System;

namespace Network
{
	public class AuthServer : ServerBase
	{
		/// <summary>
		/// Read from PublisherManager on every access, so each request uses whatever auth address
		/// is current at that moment.
		/// </summary>
		public override string _Address
		{
			get
			{
				return Singleton<PublisherManager>._Instance.GetAuthServerAddress();
			}
		}

		/// <summary>
		/// Credentials come first, then the optional push id, then the shared device fields;
		/// JObject.Add throws if a key is already present, so the base fields must not repeat one
		/// added here.
		/// </summary>
		private JObject CreateUserData(string user_id, string user_pw, bool isPushIdAdd = false)
		{
			JObject jObject = new JObject();
			jObject.Add("user_id", user_id);
			jObject.Add("user_pw", user_pw);
			if (isPushIdAdd)
			{
				jObject.Add("push_id", SingletonMono<PushManager>.Instance.GetPushRegisterationKey());
			}
			CreateBaseUserData(ref jObject);
			return jObject;
		}

		private void CreateBaseUserData(ref JObject json, string user_guestId = null)
		{
			// With no guest id a fresh device UUID is sent; a guest login passes its guest id as
			// uuid instead.
			string value = (user_guestId != null) ? user_guestId : BLUtils.GetUUID();
			json.Add("publisher_sort", 0);
			json.Add("device_model", Singleton<DeviceHelper>._Instance.GetDeviceModel());
			json.Add("deviceId", Singleton<SDKManager>._Instance.GetDeviceID());
			json.Add("uuid", value);
			json.Add("os_type", Singleton<DeviceHelper>._Instance.GetOsType());
			json.Add("os_version", Singleton<DeviceHelper>._Instance.GetOsVersion());
			json.Add("login_ip", Singleton<SDKManager>._Instance.GetIP());
			json.Add("gamechannel", Singleton<SDKManager>._Instance.GetCmblChannelID());
			json.Add("channelid", Singleton<SDKManager>._Instance.GetChannelID());
			string publisherID = Singleton<GameServerChannelManager>._Instance.GetPublisherID();
			// A missing publisher id is sent as an empty string rather than left out.
			string value2 = (publisherID != null) ? publisherID : string.Empty;
			json.Add("publisher_id", value2);
		}

		private JObject CreateGuestUserData(string user_guestId)
		{
			JObject jObject = new JObject();
			CreateBaseUserData(ref jObject, user_guestId);
			return jObject;
		}

		/// <summary>
		/// Only the credentials are sent here, without device fields.
		/// </summary>
		private JObject CreateCheckConsolidationData(string user_id, string user_pw)
		{
			JObject jObject = new JObject();
			jObject.Add("user_id", user_id);
			jObject.Add("user_pw", user_pw);
			return jObject;
		}

		/// <summary>
		/// Sends the credentials with PublisherManager._GuestID as guest_key and the current device
		/// UUID, but without the other base fields.
		/// </summary>
		private JObject CreateConsolidationData(string user_id, string user_pw)
		{
			JObject jObject = new JObject();
			jObject.Add("user_id", user_id);
			jObject.Add("user_pw", user_pw);
			jObject.Add("publisher_sort", 0);
			jObject.Add("uuid", BLUtils.GetUUID());
			jObject.Add("guest_key", Singleton<PublisherManager>._Instance._GuestID);
			return jObject;
		}

		private void OnGameInit(string result)
		{
			Singleton<PublisherManager>._Instance.SetupServerConfig(result);
		}

		public void PublisherLoginVerify(string vaildataInfo, Action<string> action)
		{
			// Registers the callback before posting, so it is in place before the response is
			// handled.
			RegisterBrocastData("OnLoginVeritify", action);
			JObject jObject = new JObject();
			jObject.Add("data", vaildataInfo);
			CreateBaseUserData(ref jObject, null);
			Post(_Address + "/PublisherLoginVerify", new HTTPControl.Data(PARAMS, jObject), OnLoginVeritify, true, true);
		}

		/// <summary>
		/// Posts to the same endpoint and handler as PublisherLoginVerify, but sends userid, token
		/// and push_id instead of a single data field.
		/// </summary>
		public void PublisherTWLoginVerify(string gameID, string gameToken, Action<string> action)
		{
			RegisterBrocastData("OnLoginVeritify", action);
			JObject jObject = new JObject();
			jObject.Add("userid", gameID);
			jObject.Add("token", gameToken);
			jObject.Add("push_id", SingletonMono<PushManager>.Instance.GetPushRegisterationKey());
			CreateBaseUserData(ref jObject, null);
			Post(_Address + "/PublisherLoginVerify", new HTTPControl.Data(PARAMS, jObject), OnLoginVeritify, true, true);
		}

		public void PublisherAcountCreate(string user_id, string user_pw, Action<string> action)
		{
			// Account creation and login both add the push registration key to the credentials.
			JObject data = CreateUserData(user_id, user_pw, true);
			RegisterBrocastData("OnAuthCreate", action);
			Post(_Address + "/PublisherAccountCreate", new HTTPControl.Data(PARAMS, data), OnAuthCreate, true, true);
		}

		public void PublisherAcountLogin(string user_id, string user_pw, Action<string> action)
		{
			JObject data = CreateUserData(user_id, user_pw, true);
			RegisterBrocastData("OnAuthLogin", action);
			Post(_Address + "/PublisherAccountLogin", new HTTPControl.Data(PARAMS, data), OnAuthLogin, true, true);
		}

		public void PublisherAcountGuestJoin(Action<string> action)
		{
			RegisterBrocastData("OnAuthGuestCreate", action);
			// Passing null makes CreateBaseUserData generate the uuid; the response goes to
			// SetupGuestChanneles.
			Post(_Address + "/GuestJoin", new HTTPControl.Data(PARAMS, CreateGuestUserData(null)), OnAuthGuestCreate, true, true);
		}

		public void PublisherAcountGuestLogin(string user_idGuest, Action<string> action)
		{
			JObject data = CreateGuestUserData(user_idGuest);
			RegisterBrocastData("OnAuthLogin", action);
			// Guest login is routed through OnAuthLogin, so its response goes to SetupChanneles
			// like an account login, not to SetupGuestChanneles.
			Post(_Address + "/GuestLogin", new HTTPControl.Data(PARAMS, data), OnAuthLogin, true, true);
		}

		public void CheckAcountConsolidation(string user_id, string user_pw, Action<string> action)
		{
			RegisterBrocastData("OnCheckConsolidation", action);
			Post(_Address + "/AuthInfo", new HTTPControl.Data(PARAMS, CreateCheckConsolidationData(user_id, user_pw)), OnCheckConsolidation, true, true);
		}

		public void GuestAcountConsolidation(string user_id, string user_pw, Action<string> action)
		{
			RegisterBrocastData("OnGuestConsolidation", action);
			Post(_Address + "/AuthConsolidation", new HTTPControl.Data(PARAMS, CreateConsolidationData(user_id, user_pw)), OnGuestConsolidation, true, true);
		}

		public void AuthReset(long authidx, Action<string> action)
		{
			RegisterBrocastData("OnAuthReset", action);
			JObject jObject = new JObject();
			// Only the auth index is sent; the response is handed to
			// PublisherManager.ResetAccountInfo.
			jObject.Add("auth_idx", authidx);
			Post(_Address + "/AuthReset", new HTTPControl.Data(PARAMS, jObject), OnAuthReset, true, true);
		}

		public void NoticeInfo(int server_idx, int lang_type, int notice_type, Action<string> action)
		{
			RegisterBrocastData("OnNoticeInfo", action);
			JObject jObject = new JObject();
			jObject.Add("publisher_id", Singleton<GameServerChannelManager>._Instance.GetPublisherID());
			jObject.Add("server_idx", server_idx);
			jObject.Add("lang_type", lang_type);
			jObject.Add("notice_type", notice_type);
			Post(_Address + "/NoticeInfo", new HTTPControl.Data(PARAMS, jObject), OnNoticeInfo, true, true);
		}

		private void OnNoticeInfo(string result)
		{
			QueryData._NoticeInfo.SetNoticeList(result);
		}

		private void OnLoginVeritify(string result)
		{
			// The same response feeds the channel list first and the SDK user info second.
			Singleton<GameServerChannelManager>._Instance.SetupChanneles(result);
			Singleton<PublisherManager>._Instance.SetSDKUserInfo(result);
		}

		private void OnAuthReset(string result)
		{
			Singleton<PublisherManager>._Instance.ResetAccountInfo(result);
		}

		private void OnAuthCreate(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupChanneles(result);
		}

		private void OnAuthLogin(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupChanneles(result);
		}

		private void OnAuthGuestCreate(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupGuestChanneles(result);
		}

		private void OnAuthGuestLogin(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupGuestChanneles(result);
		}

		private void OnCheckConsolidation(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupCheckConsolidation(result);
		}

		private void OnGuestConsolidation(string result)
		{
			Singleton<GameServerChannelManager>._Instance.SetupGuestConsolidation(result);
		}

		public void CharacterCreate(Action<string> action, string nickName)
		{
			JObject jObject = new JObject();
			jObject["publisher_id"] = Singleton<GameServerChannelManager>._Instance.GetPublisherID();
			// The server index comes from the channel currently selected in
			// GameServerChannelManager, and no response handler is given.
			jObject["server_idx"] = Singleton<GameServerChannelManager>._Instance._SelectChannel.server_idx;
			jObject["nickname"] = nickName;
			Post(_Address + "/CharacterCreate", new HTTPControl.Data(PARAMS, jObject), null, false, true);
		}

		public void UserGameInfoUpdate(Action<string> action, string nickName, int level)
		{
			JObject jObject = new JObject();
			jObject["publisher_id"] = Singleton<GameServerChannelManager>._Instance.GetPublisherID();
			jObject["server_idx"] = Singleton<GameServerChannelManager>._Instance._SelectChannel.server_idx;
			jObject["nickname"] = nickName;
			// Sends the same fields as CharacterCreate, plus the level.
			jObject["level"] = level;
			Post(_Address + "/UserGameInfoUpdate", new HTTPControl.Data(PARAMS, jObject), null, false, true);
		}

		public void RankingGradeNotice(Action<string> action)
		{
			RegisterBrocastData("OnRankingGradeNotice", action);
			JObject jObject = new JObject();
			jObject.Add("publisher_id", Singleton<GameServerChannelManager>._Instance.GetPublisherID());
			// Ranking requests use the play server index and the hero's auth index as a string.
			jObject.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			jObject.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			Post(_Address + "/RankingGradeNotice", new HTTPControl.Data(PARAMS, jObject), OnRankingGradeNotice, true, true);
		}

		public void RankingNotice(Action<string> action, string pvp_type)
		{
			RegisterBrocastData("OnRankingNotice", action);
			JObject jObject = new JObject();
			jObject.Add("publisher_id", Singleton<GameServerChannelManager>._Instance.GetPublisherID());
			jObject.Add("pvp_type", pvp_type);
			jObject.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			jObject.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			Post(_Address + "/RankingNotice", new HTTPControl.Data(PARAMS, jObject), OnRankingNotice, true, true);
		}

		public void AnotherInfoForAuth(long auth_Idx, int server_Idx, Action<string> action)
		{
			JObject jObject = new JObject();
			jObject.Add("publisher_id", Singleton<GameServerChannelManager>._Instance.GetPublisherID());
			jObject.Add("server_idx", server_Idx);
			// another_auth_idx names the user being looked up; server_idx is the one the caller
			// passes, not the play server.
			jObject.Add("another_auth_idx", auth_Idx);
			RegisterBrocastData("OnRankingInfoUserInfo", action);
			Post(_Address + "/AnotherInfoForAuth", new HTTPControl.Data(PARAMS, jObject), OnRankingInfoUserInfo, true, true);
		}

		public void PVPRankingInfo(Action<string> action, eNetworkPvpType pvp_type)
		{
			JObject jObject = new JObject();
			jObject.Add("pvp_type", pvp_type.ToString());
			jObject.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			jObject.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
			// AP and BP pick the tag match and death match handlers. Any other value reaches the
			// team match request only when it equals 0; otherwise nothing is registered or posted.
			// All three post to /RankingInfo with pvp_type sent as the enum's name.
			switch (pvp_type)
			{
			case eNetworkPvpType.AP:
				RegisterBrocastData("OnTagMatchRankingInfo", action);
				Post(_Address + "/RankingInfo", new HTTPControl.Data(PARAMS, jObject), OnTagMatchRankingInfo, true, true);
				break;
			case eNetworkPvpType.BP:
				RegisterBrocastData("OnDeathMatchRankingInfo", action);
				Post(_Address + "/RankingInfo", new HTTPControl.Data(PARAMS, jObject), OnDeathMatchRankingInfo, true, true);
				break;
			default:
				if (pvp_type == 0)
				{
					RegisterBrocastData("OnTeamMatchRankingInfo", action);
					Post(_Address + "/RankingInfo", new HTTPControl.Data(PARAMS, jObject), OnTeamMatchRankingInfo, true, true);
				}
				break;
			}
		}

		public void GameInit(Action<string> action)
		{
			JObject jObject = new JObject();
			jObject.Add("publisher_sort", 0);
			// The market type is sent as its integer value; the response configures
			// PublisherManager through OnGameInit.
			jObject.Add("market_idx", (int)Singleton<PlatformManager>._Instance.GetMarketType());
			RegisterBrocastData("OnGameInit", action);
			Post(_Address + "/GameInit", new HTTPControl.Data(PARAMS, jObject), OnGameInit, true, true);
		}

		public void PushOnOff(Action<string> action, bool isOn)
		{
			JObject jObject = new JObject();
			RegisterBrocastData("OnPushOnOff", action);
			string publisherID = Singleton<GameServerChannelManager>._Instance.GetPublisherID();
			string value = (publisherID != null) ? publisherID : string.Empty;
			jObject.Add("publisher_id", value);
			// The flag is sent as 1 or 0, and a missing publisher id as an empty string.
			jObject.Add("push_onoff", isOn ? 1 : 0);
			Post(_Address + "/PushOnOff", new HTTPControl.Data(PARAMS, jObject), OnPushOnOff, true, true);
		}
	}
}
