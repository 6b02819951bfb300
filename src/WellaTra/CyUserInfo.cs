/*
 * Holds one signed-in user's account identity, chosen server and role profile as plain strings
 * behind get/set properties. Both the constructor and Clear set every field to string.Empty, so a
 * new or reset instance reports empty text rather than null. A setter stores whatever it is given,
 * null included. Level, balance, VIP level and creation time are kept as text, although
 * gameStarted and roleCreate take them as int or long, so callers convert before passing them on.
 */
using UnityEngine;

namespace WellaTra
{
	internal class CyUserInfo
	{
		/// <summary>
		/// Account fields, matching the gameUid, channelOid and accessToken arguments of
		/// tokenVerify.
		/// </summary>
		private string gameUid;
		private string channelOid;
		private string accessToken;

		/// <summary>
		/// Server chosen through enterServer; the id is text here but an int there.
		/// </summary>
		private string serverId;
		private string serverName;

		/// <summary>
		/// Role profile, mirroring the arguments of gameStarted.
		/// </summary>
		private string roleId;
		private string roleName;
		private string roleLevel;
		private string partyName;
		private string balance;
		private string vipLevel;
		private string roleCreateTime;

		public CyUserInfo()
		{
			gameUid = string.Empty;
			channelOid = string.Empty;
			accessToken = string.Empty;

			serverId = string.Empty;
			serverName = string.Empty;

			roleId = string.Empty;
			roleName = string.Empty;
			roleLevel = string.Empty;
			partyName = string.Empty;
			balance = string.Empty;
			vipLevel = string.Empty;
			roleCreateTime = string.Empty;
		}

		/// <summary>
		/// Resets the same fields as the constructor, so any new field needs clearing in both
		/// places.
		/// </summary>
		public void Clear()
		{
			gameUid = string.Empty;
			channelOid = string.Empty;
			accessToken = string.Empty;
				
			serverId = string.Empty;
			serverName = string.Empty;
				
			roleId = string.Empty;
			roleName = string.Empty;
			roleLevel = string.Empty;
			partyName = string.Empty;
			balance = string.Empty;
			vipLevel = string.Empty;
			roleCreateTime = string.Empty;
		}

		public string GameUid
		{
			get
			{
				return gameUid;
			}
			set
			{
				this.gameUid = value;
			}
		}

		public string ChannelOid
		{
			get
			{
				return channelOid;
			}

			set
			{
				this.channelOid = value;
			}
		}

		public string AccessToken
		{
			get
			{
				return accessToken;
			}

			set
			{
				this.accessToken = value;
			}
		}

		public string ServerId
		{
			get
			{
				return serverId;
			}

			set
			{
				this.serverId = value;
			}
		}

		public string ServerName
		{
			get
			{
				return serverName;
			}

			set
			{
				this.serverName = value;
			}
		}

		public string RoleId
		{
			get
			{
				return roleId;
			}

			set
			{
				this.roleId = value;
			}
		}

		public string RoleName
		{
			get
			{
				return roleName;
			}

			set
			{
				this.roleName = value;
			}
		}

		public string RoleLevel
		{
			get
			{
				return roleLevel;
			}

			set
			{
				this.roleLevel = value;
			}
		}

		public string PartyName
		{
			get
			{
				return partyName;
			}

			set
			{
				this.partyName = value;
			}
		}

		public string Balance
		{
			get
			{
				return balance;
			}

			set
			{
				this.balance = value;
			}
		}

		public string VipLevel
		{
			get
			{
				return vipLevel;
			}

			set
			{
				this.vipLevel = value;
			}
		}

		public string RoleCreateTime{
			get {
				return roleCreateTime;
			}
			set {
				this.roleCreateTime = value;
			}
		}
	}
}
