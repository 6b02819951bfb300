/*
 * Client-side friend service. Each public Request method builds a JSON body holding the caller's
 * auth_idx and posts it to a named endpoint. A matching private handler then parses the reply
 * through QueryForm.Parser, replaces the cached lists, calls UpdateMemberInfo and fires the
 * callbacks registered for that operation. Callbacks are multicast delegates kept per
 * CallbackName, so UI code adds and removes its own handlers. Lookups of another user use a
 * separate single callback field that each request overwrites. Each handler calls SetupData first
 * and then reads reply sections by name.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

namespace Network
{
	public class FriendSystem : ServerBase
	{
		/// <summary>
		/// These names are reply section keys; FRIENDLIST and FRIENDWAITLIST also serve as endpoint
		/// names for the list requests.
		/// </summary>
		private const string MEMBERINFO = "MemberInfo";

		private const string FRIENDLIST = "FriendList";

		private const string FRIENDWAITLIST = "FriendWaitList";

		private const string FRIENDRECOMMLIST = "FriendRecommList";

		private const string FRIENDPOINTSENDCOUNT = "FriendPointSendCount";

		private PacketModel.FriendPointSendCount _friendPointSendCount;

		private List<PacketModel.MemberInfo> _memberInfoList = new List<PacketModel.MemberInfo>();

		private List<PacketModel.FriendList> _friendList = new List<PacketModel.FriendList>();

		private List<PacketModel.FriendWaitList> _friendWaitList = new List<PacketModel.FriendWaitList>();

		private List<PacketModel.FriendRecommList> _friendRecommandList = new List<PacketModel.FriendRecommList>();

		private PacketModel.MemberInfo _anotherUserMemberInfo;

		private PacketModel.RankingInfos _anotherUserRankInfos;

		private PacketModel.AnotherMemberHeroInfo _anotherHeroInfo;

		/// <summary>
		/// One combined delegate per operation: AddCallback chains handlers onto it and OnCallback
		/// invokes the whole chain.
		/// </summary>
		private Dictionary<FriendSystem.CallbackName, Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>>> _callbackControl = new Dictionary<FriendSystem.CallbackName, Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>>>();

		/// <summary>
		/// Holds only the latest RequestAnotherInfo caller; a second request made before the first
		/// reply replaces it, so both replies go to the second caller.
		/// </summary>
		private Action<PacketModel.MemberInfo, PacketModel.RankingInfos, PacketModel.AnotherMemberHeroInfo> _onAnotherUserInfoCallBack;

		/// <summary>
		/// Null until a wait-list reply arrives or SetFriendNotice is called; IsNoti and
		/// IsHaveFriendRequest report false while it is null.
		/// </summary>
		private PacketModel.FriendNotice _friendNotice;

	    public FriendSystem()
	    {
	    }
	    

	    /// <summary>
	    /// These properties return the cached lists themselves. Handlers assign new lists rather
	    /// than changing the old ones, so a list kept by a caller stops matching after the next
	    /// reply.
	    /// </summary>
	    public List<PacketModel.MemberInfo> _MemberInfoList
		{
			get
			{
				return this._memberInfoList;
			}
		}

	    public List<PacketModel.FriendList> _FriendList
		{
			get
			{
				return this._friendList;
			}
		}

	    public List<PacketModel.FriendWaitList> _FriendWaitList
		{
			get
			{
				return this._friendWaitList;
			}
		}

	    public List<PacketModel.FriendRecommList> _FriendRecommandList
		{
			get
			{
				return this._friendRecommandList;
			}
		}

	    public PacketModel.MemberInfo _AnotherUserMemberInfo
		{
			get
			{
				return this._anotherUserMemberInfo;
			}
		}

	    public PacketModel.RankingInfos _AnotherUserRankInfos
		{
			get
			{
				return this._anotherUserRankInfos;
			}
		}

	    public PacketModel.AnotherMemberHeroInfo _AnotherHeroInfo
		{
			get
			{
				return this._anotherHeroInfo;
			}
		}

	    /// <summary>
	    /// Adding the same handler twice makes it run twice, because Delegate.Combine appends to
	    /// the chain and does not remove duplicates.
	    /// </summary>
	    public void AddCallback(FriendSystem.CallbackName name, Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>> callback)
		{
			Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>> action;
			if (this._callbackControl.TryGetValue(name, out action))
			{
				action = (Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>>)Delegate.Combine(action, callback);
				this._callbackControl[name] = action;
			}
			else
			{
				this._callbackControl.Add(name, callback);
			}
		}

	    /// <summary>
	    /// Delegate.Remove takes off the last occurrence of the handler. When the chain becomes
	    /// empty, the key is dropped so OnCallback finds nothing to call. Removing under a name
	    /// with no entry does nothing.
	    /// </summary>
	    public void RemoveCallback(FriendSystem.CallbackName name, Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>> callback)
		{
			Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>> action;
			if (this._callbackControl.TryGetValue(name, out action))
			{
				action = (Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>>)Delegate.Remove(action, callback);
				if (action == null)
				{
					this._callbackControl.Remove(name);
				}
				else
				{
					this._callbackControl[name] = action;
				}
			}
		}

	    /// <summary>
	    /// Drops every handler for that operation, including ones added by other callers.
	    /// </summary>
	    public void RemoveCallbackAll(FriendSystem.CallbackName name)
		{
			this._callbackControl.Remove(name);
		}

	    public void RequestFriendInfo()
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			// The same string, FRIENDLIST, names both the endpoint and the reply section parsed in
			// OnFriendInfo.
			base.PostWithAddress(FriendSystem.FRIENDLIST, new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendInfo));
		}

		private void OnFriendInfo(string result)
		{
			// Replaces the member and friend lists and calls UpdateMemberInfo before the callbacks
			// run; the wait and recommendation arguments are passed as null.
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._friendList = QueryForm.Parser.ConvertToList<PacketModel.FriendList>(FriendSystem.FRIENDLIST);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FriendInfo, this._memberInfoList, this._friendList, null, null);
		}

	    public void RequestFriendWaitListInfo()
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			base.PostWithAddress(FriendSystem.FRIENDWAITLIST, new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendWaitListInfo));
		}

		private void OnFriendWaitListInfo(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._friendWaitList = QueryForm.Parser.ConvertToList<PacketModel.FriendWaitList>(FriendSystem.FRIENDWAITLIST);
			// Wait entries from users already in _friendList are dropped. This reply does not
			// refresh _friendList, so the comparison uses whatever friend list was last cached.
			this._friendWaitList = this.RemoveFrindUser();
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			// The notice flags come from this reply and feed IsNoti and IsHaveFriendRequest.
			this.SetFriendNotice(QueryForm.Parser.GetFriendNotice());
			this.OnCallback(FriendSystem.CallbackName.FriendWaitInfo, this._memberInfoList, null, this._friendWaitList, null);
		}

		/// <summary>
		/// Builds a new list instead of removing in place, so _friendWaitList is not modified while
		/// it is enumerated. For example, waiting users 5 and 9 with friend 9 cached give a list
		/// holding only 5.
		/// </summary>
		private List<PacketModel.FriendWaitList> RemoveFrindUser()
		{
			List<PacketModel.FriendWaitList> list = new List<PacketModel.FriendWaitList>();
			foreach (PacketModel.FriendWaitList friendWaitList in this._friendWaitList)
			{
				if (!this.isHaveFreind(friendWaitList.auth_idx))
				{
					list.Add(friendWaitList);
				}
			}
			return list;
		}

		private void AddAuthIdx(ref JObject json)
		{
			// Every request body starts with the current user's auth index, sent as a string.
			json.Add("auth_idx", QueryData._HeroInfo.GetAuthIdxToString());
		}

	    public void RequestFriendAdd(string authIdx, int type)
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("split_friend_auth_idx", authIdx);
			jobject.Add("friend_add_type", type);
			base.PostWithAddress("FriendAdd", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendAdd));
		}

		private void OnFriendAdd(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			// The friend list is parsed before the wait list is filtered, so RemoveFrindUser
			// compares against the friends from this same reply.
			this._friendList = QueryForm.Parser.ConvertToList<PacketModel.FriendList>(FriendSystem.FRIENDLIST);
			this._friendWaitList = QueryForm.Parser.ConvertToList<PacketModel.FriendWaitList>(FriendSystem.FRIENDWAITLIST);
			this._friendWaitList = this.RemoveFrindUser();
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FirendAdd, this._memberInfoList, this._friendList, this._friendWaitList, null);
		}

	    public void RequestFriendWaitAdd(string authIdx, Action<string> onResult)
		{
			// onResult is registered under the name OnFriendWait through the base class. The
			// handler below only refreshes the member list and fires no CallbackName callback.
			base.RegisterBrocastData("OnFriendWait", onResult);
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("split_friend_auth_idx", authIdx);
			base.PostWithAddress("FriendWaitAdd", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendWait));
		}

		private void OnFriendWait(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
		}

	    public void RequestFriendWaitDel(string authIdx, int type)
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("split_friend_auth_idx", authIdx);
			jobject.Add("friend_del_type", type);
			base.PostWithAddress("FriendWaitDel", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendWaitDel));
		}

		private void OnFriendWaitDel(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._friendWaitList = QueryForm.Parser.ConvertToList<PacketModel.FriendWaitList>(FriendSystem.FRIENDWAITLIST);
			// Filtered against the cached friend list, as in OnFriendWaitListInfo.
			this._friendWaitList = this.RemoveFrindUser();
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FriendWaitDel, this._memberInfoList, null, this._friendWaitList, null);
		}

	    public void RequestFriendRecommandList()
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			base.PostWithAddress("FriendRecommendList", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendRecommendList));
		}

		private void OnFriendRecommendList(string result)
		{
			List<PacketModel.FriendRecommList> list = new List<PacketModel.FriendRecommList>();
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			List<PacketModel.FriendRecommList> list2 = QueryForm.Parser.ConvertToList<PacketModel.FriendRecommList>(FriendSystem.FRIENDRECOMMLIST);
			// Entries whose auth_idx renders as an empty string are skipped; what remains becomes
			// the cached recommendation list.
			foreach (PacketModel.FriendRecommList friendRecommList in list2)
			{
				if (string.IsNullOrEmpty(friendRecommList.auth_idx.ToString()))
				{
					continue;
				}
				list.Add(friendRecommList);
			}
			this._friendRecommandList = list;
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FriendRecommendList, this._memberInfoList, null, null, this._friendRecommandList);
		}

	    public void RequsetFriendPointSend(long authidx, int type)
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("point_send_auth_idx", authidx);
			jobject.Add("point_send_type", type);
			base.PostWithAddress("FriendPointSend", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendPointSend));
		}

		private void OnFriendPointSend(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._friendList = QueryForm.Parser.ConvertToList<PacketModel.FriendList>(FriendSystem.FRIENDLIST);
			this._friendPointSendCount = QueryForm.Parser.ConvertToObject<PacketModel.FriendPointSendCount>(FriendSystem.FRIENDPOINTSENDCOUNT);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FriendPointSend, this._memberInfoList, this._friendList, null, null);
			// Quest progress is checked only after the callbacks have run, using send_count from
			// this reply.
			QuestProcessMgr.Check_FriendPoint_Complete(this._friendPointSendCount.send_count);
		}

	    public void RequestFriendPointReceive(long authIdx, int type)
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("point_receive_auth_idx", authIdx);
			jobject.Add("point_receive_type", type);
			base.PostWithAddress("FriendPointReceive", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendPointReceive));
		}

		private void OnFriendPointReceive(string result)
		{
			// Shares OnResult with friend deletion, since both replies carry member and friend
			// lists.
			this.OnResult(result, FriendSystem.CallbackName.FriendPointReceive);
		}

	    public void RequestFriendDel(long authIdx, Action<string> onResult)
		{
			// onResult is registered under the name OnFrieldDel before the post is sent.
			base.RegisterBrocastData("OnFrieldDel", onResult);
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("friend_auth_idx", authIdx);
			base.PostWithAddress("FriendDel", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFrieldDel));
		}

		private void OnFrieldDel(string result)
		{
			this.OnResult(result, FriendSystem.CallbackName.FriendDel);
		}

	    public void RequestFriendFind(string nickname)
		{
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("nickname", nickname);
			base.PostWithAddress("FriendFind", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnFriendFind));
		}

		private void OnFriendFind(string result)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			// Search results overwrite the cached recommendations and go in the fourth callback
			// slot. Unlike OnFriendRecommendList, no entries are skipped.
			this._friendRecommandList = QueryForm.Parser.ConvertToList<PacketModel.FriendRecommList>(FriendSystem.FRIENDRECOMMLIST);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(FriendSystem.CallbackName.FriendFind, this._memberInfoList, null, null, this._friendRecommandList);
		}

	    public void RequestAnotherInfo(long authIdx, Action<PacketModel.MemberInfo, PacketModel.RankingInfos, PacketModel.AnotherMemberHeroInfo> callBack)
		{
			this._onAnotherUserInfoCallBack = callBack;
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("another_auth_idx", authIdx);
			// Uses the server the client is currently playing on; the overload below takes an
			// explicit server index.
			jobject.Add("server_idx", Singleton<GameServerChannelManager>._Instance.GetPlayServerIdx());
			base.PostWithAddress("AnotherInfo", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnAnotherInfo));
		}

	    public void RequestAnotherInfo(long authIdx, int serverIdx, Action<PacketModel.MemberInfo, PacketModel.RankingInfos, PacketModel.AnotherMemberHeroInfo> callBack)
		{
			this._onAnotherUserInfoCallBack = callBack;
			JObject jobject = new JObject();
			this.AddAuthIdx(ref jobject);
			jobject.Add("another_auth_idx", authIdx);
			jobject.Add("server_idx", serverIdx);
			base.PostWithAddress("AnotherInfo", new HTTPControl.Data(ServerBase.PARAMS, jobject), new Action<string>(this.OnAnotherInfo));
		}

		private void OnAnotherInfo(string result)
		{
			QueryForm.Parser.SetupData(result);
			// Another user's data goes into separate fields, so the cached member list is left as
			// it was. Ranking infos come from a dedicated parser call.
			this._anotherUserMemberInfo = QueryForm.Parser.ConvertToObject<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._anotherUserRankInfos = QueryForm.Parser.GetRankingInfos();
			this._anotherHeroInfo = QueryForm.Parser.ConvertToObject<PacketModel.AnotherMemberHeroInfo>("AnotherMemberHeroInfo");
			this.OnAnotherUserInfoCallBack(this._anotherUserMemberInfo, this._anotherUserRankInfos, this._anotherHeroInfo);
		}

		/// <summary>
		/// Common handler for replies that carry member and friend lists. It passes null for the
		/// wait and recommendation arguments.
		/// </summary>
		private void OnResult(string result, FriendSystem.CallbackName name)
		{
			QueryForm.Parser.SetupData(result);
			this._memberInfoList = QueryForm.Parser.ConvertToList<PacketModel.MemberInfo>(FriendSystem.MEMBERINFO);
			this._friendList = QueryForm.Parser.ConvertToList<PacketModel.FriendList>(FriendSystem.FRIENDLIST);
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
			this.OnCallback(name, this._memberInfoList, this._friendList, null, null);
		}

		private void OnCallback(FriendSystem.CallbackName name, List<PacketModel.MemberInfo> memberInfo, List<PacketModel.FriendList> friendList, List<PacketModel.FriendWaitList> friendWaitList, List<PacketModel.FriendRecommList> friendRecommendList)
		{
			Action<List<PacketModel.MemberInfo>, List<PacketModel.FriendList>, List<PacketModel.FriendWaitList>, List<PacketModel.FriendRecommList>> action;
			// If no handler is registered, the reply is still cached but no handler is called.
			if (this._callbackControl.TryGetValue(name, out action))
			{
				action(memberInfo, friendList, friendWaitList, friendRecommendList);
			}
		}

		private void OnAnotherUserInfoCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
		{
			if (this._onAnotherUserInfoCallBack != null)
			{
				this._onAnotherUserInfoCallBack(anotherMemberInfo, rankingInfos, heroInfo);
			}
		}

		private bool isHaveFreind(long authIdx)
		{
			// Linear scan of the cached friend list by friend_auth_idx.
			foreach (PacketModel.FriendList friendList in this._friendList)
			{
				if (friendList.friend_auth_idx == authIdx)
				{
					return true;
				}
			}
			return false;
		}

	    public void SetFriendNotice(PacketModel.FriendNotice noticeInfo)
		{
			this._friendNotice = noticeInfo;
		}

	    public bool IsNoti()
		{
			// True when friend energy is flagged or a friend request is waiting. Both flags are
			// compared with 1, so any other value counts as off.
			return this._friendNotice != null && (this._friendNotice.is_friend_energy == 1 || this.IsHaveFriendRequest());
		}

	    public bool IsHaveFriendRequest()
		{
			return this._friendNotice != null && this._friendNotice.is_friend_wait == 1;
		}

	    /// <summary>
	    /// Keys for _callbackControl, one per reply handler that fires callbacks;
	    /// FriendPointReceive and FriendDel both go through OnResult.
	    /// </summary>
	    public enum CallbackName
		{
			FriendInfo,
			FriendWaitInfo,
			FirendAdd,
			FriendWaitDel,
			FriendRecommendList,
			FriendPointSend,
			FriendPointReceive,
			FriendDel,
			FriendFind
		}
	}
}
