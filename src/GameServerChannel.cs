/// <summary>
/// Holds one game server entry together with the player's account and character data for it.
/// SetupGameServerChannel copies the listed server's connection fields into the inherited
/// ServerList members. The other Setup methods fill the local underscore fields from separate
/// account, guest, character and consolidation packets. Several of them write the same fields, such
/// as _publisher_id, _guest_id or _server_idx, so the call that ran last decides the value.
/// </summary>
public class GameServerChannel : PacketModel.ServerList
{
	public bool _isLastPlay;

	public long _auth_idx;

	public string _publisher_id;

	public int _server_idx;

	public int _level;

	public string _nickname;

	public string _guest_id;

	public string _user_id;

	public bool _isAdmin;

	public bool _pushOnOff;

	/// <summary>
	/// Created up front so SetMaintainanceMsg can copy into it; a null msg argument there throws
	/// before anything is written.
	/// </summary>
	public PacketModel.ServerDownMessage _maintainanceMsg = new PacketModel.ServerDownMessage();

	// server_status 값
	public static class online_type
	{
		public const int maintainance = 2;
	}

	// busy_rate 값
	public static class traffic_state
	{
		public const int over = 2;
	}

	public void SetupGameServerChannel(PacketModel.ServerList serverData)
	{
		base.server_no = serverData.server_no;
		base.server_name = serverData.server_name;
		base.server_ip = serverData.server_ip;
		base.server_port = serverData.server_port;
		base.pvp_socket_ip = serverData.pvp_socket_ip;
		base.pvp_socket_port = serverData.pvp_socket_port;
		base.server_status = serverData.server_status;
		// base.server_idx is the inherited listing field; the character and consolidation setups
		// write the separate _server_idx instead.
		base.server_idx = serverData.server_idx;
		base.chat_ip = serverData.chat_ip;
		base.chat_port = serverData.chat_port;
		base.ranking_ip = serverData.ranking_ip;
		base.ranking_port = serverData.ranking_port;
		base.busy_rate = serverData.busy_rate;
	}

	public void SetMaintainanceMsg(PacketModel.ServerDownMessage msg)
	{
		_maintainanceMsg.msg = msg.msg;
		_maintainanceMsg.link = msg.link;
	}

	public void SetupCharacterInfo(PacketModel.CharacterInfo info)
	{
		// A null info is ignored and earlier values stay, which holds for each packet Setup method
		// from here down.
		if (info != null)
		{
			_publisher_id = info.publisher_id;
			_server_idx = info.server_idx;
			_level = info.level;
			_nickname = info.nickname;
		}
	}

	public void SetupAccountInfo(PacketModel.AccountInfo info)
	{
		if (info != null)
		{
			_auth_idx = info.idx;
			_publisher_id = info.publisher_id;
			// Only a flag of exactly 1 counts as set; 0, 2 or any other value gives false, and
			// push_onoff follows the same rule.
			_isAdmin = info.admin_flag == 1;
			_pushOnOff = info.push_onoff == 1;
		}
	}

	public void SetupAccountGuestInfo(PacketModel.AccountGuestInfo info)
	{
		if (info != null)
		{
			_auth_idx = info.idx;
			_publisher_id = info.publisher_id;
			_guest_id = info.uuid;
		}
	}

	public void SetupCkeckConsolidationInfo(PacketModel.AccountCsdInfo info)
	{
		if (info != null)
		{
			_server_idx = info.server_idx;
			_level = info.level;
			_nickname = info.nickname;
		}
	}

	public void SetupAccountConsolidationInfo(PacketModel.AuthConsolidationPublisherId info)
	{
		if (info != null)
		{
			_user_id = info.user_id;
			_publisher_id = info.v_user_publisher_id;
			_guest_id = info.v_guest_publisher_id;
		}
	}
}
