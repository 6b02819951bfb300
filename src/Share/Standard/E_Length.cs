namespace Share.Standard
{
	public class E_Length
	{
		/// <summary>
		/// Each length is the maximum character count plus one, leaving room for a terminating
		/// character in fixed-size buffers; a 64-character ID needs 65.
		/// </summary>
		public enum Enum
		{
			ID = 64 + 1,//참조 NLobby, lobbyDB, gameess, NLoginDB, NPlayer
			PassWord = 24 + 1,
			IP = 15 + 1,//참조 GServer, GameApp, LogicApp, PlayerDB, master, NGameObject, NPlayer, ChatServer
			CharacterNo = 15 + 1,
			NickNameServer = 60 + 1,//참조 NLobby, friendDB
			PublisherID = 10 + 1,
			AccountNo = 20 + 1,
			ConnectionNo = 20 + 1,
			ServerID = 16 + 1,//참조 logicApp, masterDB, NPlayer
			Guild = 28 + 1,
			TEL = 15 + 1,//참조 tableitem

			/// <summary>
			/// DATE and TIME are fixed-width text fields, so values longer than 8 or 12 characters
			/// do not fit.
			/// </summary>
			DATE = 8 + 1,
			TIME = 12 + 1,

			ClanNo = 12 + 1,//참조 UnitMineGauge, camera
			ServerNo = 4 + 1,//db 서버번호
			GameNo = 4 + 1,//db 게임 타입
			ServerName = 50 + 1,
			ServerType = 64 + 1,//db 서버타입

			SubServerName = 8 + 1,
			USERNO = 20 + 1,
			CHARNO = 18 + 1,
			NickName = 24 + 1,
			NAME = 24 + 1,
			CLASSNAME = 29 + 1,
			Chatting = 255 + 1,
			ClanName = 30 + 1,
			ClannerNo = 12 + 1,
			ClanNotice = 256 + 1,
			ItemSerial = 23 + 1,
			MailContents = 200 + 1,

			DBKeyNo = 10 + 1,
			Notify = 512 + 1,
			CoreKey = 64 + 1,
			MethodName = 255 + 1,
			ParameterName = 255 + 1,
			SerialClassName = 32 + 1,//클래스를 시리얼할때 클래스의 풀네임이 저장됨
			
			BitReceipt = 800+1,
			TotalReceipt = 5000+1,
			Picto_Coupon = 256+1,

			ComErrorSource = 256+1,
            ComErrorDescription = 512+1,

			/// <summary>
			/// The largest buffer here; parameter data longer than 8000 characters will not fit.
			/// </summary>
			ParameterBuffer_8000 = 8000 + 1,

			Debug_Command = 900 + 1,
		};

	}
}
