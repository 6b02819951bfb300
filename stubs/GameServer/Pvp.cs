// A stand-in of the game's PVP login and game server on TCP: packets with a 16-byte header (crc, frame, size, key, code), little-endian.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	class Pvp : IDisposable
	{
		const uint CQ_Login = 0x00210101, SA_Login = 0x00210102, CQ_Join = 0x00310111, SA_Join = 0x00310112;
		const uint SN_MyInfo = 0x00310202;	// NLocation.NData.SN_Info: the player's uID in the game server
		const uint SN_MapInfo = 0x00310203;	// NLocation.NData.SN_MapInfo: the room's mode and map
		const uint CQ_QuickMatching = 0x00320311, SA_QuickMatching = 0x00320312, CQ_RegistTeam = 0x00320326, SA_RegistTeam = 0x00320327;
		// The room's packets (NRoom 0x00320400 | n): team info, room info, ready, game start, matching start/cancel/ready.
		const uint SN_TeamInfo = 0x00320400, SN_Info = 0x00320401, CQ_Ready = 0x00320411, SA_Ready = 0x00320412, SN_GameStart = 0x00320421;
		const uint SN_SelectHeroTime = 0x00320470, CQ_MatchingStart = 0x00320472, SA_MatchingStart = 0x00320473, SN_MatchingStart = 0x00320474;
		const uint CQ_MatchingCancel = 0x00320484, SA_MatchingCancel = 0x00320485, SN_MatchingReadyStart = 0x00320487, CN_MatchingReady = 0x00320488, SN_MatchingReady = 0x00320489;
		const uint SN_ExperienceHeroList = 0x00320491;	// the room's trial heroes (NRoom | 145)
		const uint CQ_LoadingComplete = 0x00320461, SA_LoadingComplete = 0x00320462, SN_LoadingComplete = 0x00320463;
		// The start banner's end (NRoom | 102), the death match's and the team match's results (NWar 0x00320800 | 33, | 35).
		const uint CN_StartAniEnd = 0x00320466, SN_ResultDeathMatch = 0x00320821, SN_ResultTeamMatch = 0x00320823;
		/// <summary>The one player of a room this stand-in makes: uID 1 on the blue team (E_Team.Blue).</summary>
		const ushort Uid = 1;
		const int Blue = 2;
		/// <summary>A room's play time in milliseconds, as the game reads wPlayTime (BLUtils.GetLongTime): one minute unless set.</summary>
		public ushort PlayTime = 60000;

		readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
		readonly ConcurrentQueue<string> _log;
		// The auth index of each login, by the serial key that SA_Login gives and CQ_Join brings to the game server.
		readonly ConcurrentDictionary<uint, ulong> _auths = new ConcurrentDictionary<uint, ulong>();
		/// <summary>The account's heroes by hero_no: hero_seq, hero_star, hero_level, hero_grade (from the replies' MemberHeroInfo).</summary>
		public readonly ConcurrentDictionary<ulong, int[]> Heroes = new ConcurrentDictionary<ulong, int[]>();
		uint _serial;

		public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

		public Pvp(ConcurrentQueue<string> log)
		{
			_log = log;
			_listener.Start();
			Task.Run(Accept);
		}

		async Task Accept()
		{
			while (true)
			{
				TcpClient client;
				try { client = await _listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(client));
			}
		}

		async Task Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				var head = new byte[16];
				ulong auth = 0;
				ushort matchType = 0;
				uint warPoint = 0;
				uint mapIndex = 0;
				bool team = false;
				try
				{
					while (true)
					{
						await stream.ReadExactlyAsync(head);
						var body = new byte[Math.Max(BitConverter.ToUInt16(head, 6), (ushort)16) - 16];
						await stream.ReadExactlyAsync(body);
						uint code = BitConverter.ToUInt32(head, 12);
						_log.Enqueue(string.Format("pvp 0x{0:X8} {1}", code, code == CQ_Login ? "auth " + BitConverter.ToUInt64(body, 0)
							: code == CQ_QuickMatching ? "type " + BitConverter.ToUInt16(body, 0) + " map " + BitConverter.ToUInt32(body, 6) : ""));
						if (code == CQ_Login)
							await stream.WriteAsync(Login(BitConverter.ToUInt64(body, 0)));
						// The game writes the join's code into the header cut to 16 bits.
						else if (code == (CQ_Join & 0xFFFF))
						{
							_auths.TryGetValue(BitConverter.ToUInt32(body, 0), out auth);
							await stream.WriteAsync(Answer(SA_Join, w => { }));
							await stream.WriteAsync(Notice(SN_MyInfo, w => { w.Write(Uid); w.Write(0u); }));	// wUID, dwDirectRandomKey
						}
						else if (code == CQ_QuickMatching)
						{
							matchType = BitConverter.ToUInt16(body, 0);
							warPoint = BitConverter.ToUInt32(body, 2);
							mapIndex = BitConverter.ToUInt32(body, 6);
							await stream.WriteAsync(Answer(SA_QuickMatching, w => { w.Write((byte)0); w.Write(0u); w.Write(1); }));	// byBattlePoint, dwBattlePointPassSec, bMyServer (4 bytes)
							await stream.WriteAsync(Found(auth));
						}
						else if (code == CQ_RegistTeam)
						{
							matchType = BitConverter.ToUInt16(body, 0);
							mapIndex = BitConverter.ToUInt32(body, 2);
							team = true;
							await stream.WriteAsync(Answer(SA_RegistTeam, w => w.Write(_serial)));	// dwRandomKey
							await stream.WriteAsync(TeamInfo(auth));								// the room's one member
							await stream.WriteAsync(Notice(SN_MapInfo, w => { w.Write(matchType); w.Write(mapIndex); }));	// the room's mode and map, as registered
						}
						else if (code == CQ_MatchingStart)
						{
							await stream.WriteAsync(Answer(SA_MatchingStart, w => { }));
							await stream.WriteAsync(Found(auth));
						}
						else if (code == CQ_MatchingCancel)
							await stream.WriteAsync(Answer(SA_MatchingCancel, w => { }));
						// The player's ready in the ready check: the room's trial heroes (none, no free hero use) and the hero
						// selection's time follow.
						else if (code == CN_MatchingReady)
						{
							await stream.WriteAsync(Notice(SN_MatchingReady, w => w.Write(Uid)));
							await stream.WriteAsync(Notice(SN_ExperienceHeroList, w => w.Write(new byte[4 + 6 * (4 + 4 + 2 + 8) + 10])));
							await stream.WriteAsync(Notice(SN_SelectHeroTime, w => w.Write(30u)));
						}
						// CQ_Ready: three war points, three hero numbers, byReady (36). Ready: the room's information and the game's start.
						else if (code == CQ_Ready)
						{
							await stream.WriteAsync(Answer(SA_Ready, w => w.Write(0)));	// dwJewel
							if (body[36] == 1)
							{
								await stream.WriteAsync(Info(auth, Heroes.GetValueOrDefault(BitConverter.ToUInt64(body, 12), new int[4]), matchType, mapIndex, PlayTime));
								await stream.WriteAsync(Notice(SN_GameStart, w => { w.Write((uint)Environment.TickCount); w.Write((int)matchType); }));
							}
						}
						// The room's one player has loaded: the battle starts.
						else if (code == CQ_LoadingComplete)
						{
							await stream.WriteAsync(Answer(SA_LoadingComplete, w => { }));
							await stream.WriteAsync(Notice(SN_LoadingComplete, w => { }));
						}
						// The start banner has ended and the game's play timer runs: when the play time given has passed, the result
						// (a registered team's room: the team match's).
						else if (code == CN_StartAniEnd)
						{
							byte[] result = team ? TeamResult(warPoint) : Result(warPoint);
							_ = Task.Delay(PlayTime).ContinueWith(t => stream.WriteAsync(result));
						}
					}
				}
				catch (Exception) { }
			}
		}

		/// <summary>SA_Login: no error, new keys (the serial kept with the login's auth), and this server as the game server.</summary>
		byte[] Login(ulong auth)
		{
			uint serial = ++_serial;
			_auths[serial] = auth;
			return Answer(SA_Login, w =>
			{
				w.Write(serial);								// dwSerialKey
				w.Write((uint)Environment.TickCount);			// dwRandomKey
				w.Write((ushort)Port);							// wGamePort
				w.Write(Fixed("127.0.0.1", 16));				// strGameIP
				w.Write((byte)1);								// byFirstJoin
				w.Write((byte)0);								// bGoFinalPosition
				w.Write(Fixed("127.0.0.1", 65));				// strGameServerDomain
			});
		}

		/// <summary>What a found match brings: the matching's start, the player's team info and the ready check's start.</summary>
		static byte[] Found(ulong auth)
		{
			return Concat(Notice(SN_MatchingStart, w => { w.Write((ushort)0); w.Write(0); w.Write(30u); }), TeamInfo(auth), Notice(SN_MatchingReadyStart, w => w.Write(10u)));
		}

		/// <summary>SN_TeamInfo of the player: team, uID, win streak, VIP level, auth, AI flag, AI nickname, delegate hero, six RP
		/// values, tier (the nickname and guild name left empty).</summary>
		static byte[] TeamInfo(ulong auth)
		{
			return Notice(SN_TeamInfo, w => { w.Write(Blue); w.Write(Uid); w.Write(0u); w.Write(0u); w.Write(auth); w.Write((byte)0); w.Write(0u); w.Write(0u); for (int i = 0; i < 6; i++) w.Write(0u); w.Write((byte)0); });
		}

		/// <summary>SN_Info: the player's data (NUser.Data, 775 bytes: team, uID, hero type, level, star grade, promotion, spawn index, .., auth
		/// at 23) with the ready's first hero, and the room's (mode, map, play time, master uID).</summary>
		static byte[] Info(ulong auth, int[] hero, ushort matchType, uint mapIndex, ushort playTime)
		{
			return Notice(SN_Info, w =>
			{
				var data = new byte[775];
				BitConverter.GetBytes(Blue).CopyTo(data, 0);
				BitConverter.GetBytes(Uid).CopyTo(data, 4);
				BitConverter.GetBytes(hero[0]).CopyTo(data, 6);
				BitConverter.GetBytes(hero[2]).CopyTo(data, 10);
				BitConverter.GetBytes((ushort)hero[1]).CopyTo(data, 14);
				data[16] = (byte)hero[3];
				data[19] = 1;										// bySpawnIndex: the first spawn point
				BitConverter.GetBytes(auth).CopyTo(data, 23);
				w.Write(data);
				w.Write((int)matchType); w.Write(mapIndex); w.Write(playTime); w.Write(Uid); w.Write(1u);	// eGameMode, dwMapSetIndex, wPlayTime, wMasterUID, dwRoomIndex
			});
		}

		/// <summary>SN_ResultDeathMatch: one user, the player (uID 1, the MVP), no kill or death, its war point before and after
		/// as the quick match gave it; every other count 0, guild names empty.</summary>
		static byte[] Result(uint warPoint)
		{
			return Notice(SN_ResultDeathMatch, w =>
			{
				w.Write((byte)1); w.Write(Uid);								// byUserCount, wMVPUser
				for (int a = 0; a < 6; a++)									// arrUserIndex, arrKill, arrDeath, arrContinuousKill, ..Block, arrRevenge
					for (int i = 0; i < 6; i++) w.Write(a == 0 && i == 0 ? Uid : (ushort)0);
				for (int a = 0; a < 3; a++)									// arrBeforeBP, arrAfterBP, arrPoint
					for (int i = 0; i < 6; i++) w.Write(a < 2 && i == 0 ? warPoint : 0u);
				w.Write(new byte[6]);										// arrLeaveUser
				w.Write(new byte[6 * 2]);									// arrLevel
				w.Write(new byte[6 * 4 * 6]);								// arrMatchPoint, arrServerIdx, arrHit, arrDemage, arrHeal, arrWarPoint
				w.Write(new byte[6 * 29]);									// arrGuildName
			});
		}

		/// <summary>SN_ResultTeamMatch: one user, the player (uID 1, the MVP), its team (blue) the winner, no kill or death, its points
		/// before and after as the death match's result takes them; every other count, level and tier 0, guild names empty.</summary>
		static byte[] TeamResult(uint warPoint)
		{
			return Notice(SN_ResultTeamMatch, w =>
			{
				w.Write((byte)1); w.Write(Uid); w.Write(Blue);				// byUserCount, wMVPUser, eWinTeam
				w.Write(Uid); w.Write(new byte[5 * 2 + 3 * 6 * 2]);			// arrUserIndex, arrLevel, arrKill, arrDeath
				for (int a = 0; a < 2; a++)									// arrBeforeRP, arrAfterRP
					for (int i = 0; i < 6; i++) w.Write(i == 0 ? warPoint : 0u);
				w.Write(new byte[6 * 2 + 6 * 4 + 6]);						// arrBeforeTier, arrAfterTier, arrPoint, arrLeaveUser
				w.Write(new byte[6 * 4 * 6]);								// arrMatchPoint, arrServerIdx, arrHit, arrDemage, arrHeal, arrWarPoint
				w.Write(new byte[6 * 29]);									// arrGuildName
			});
		}

		/// <summary>An answer: the header, wOrigin, nError (Success), then the rest of the body.</summary>
		static byte[] Answer(uint code, Action<BinaryWriter> body)
		{
			return Notice(code, w =>
			{
				w.Write((ushort)0);							// wOrigin
				w.Write(0);									// nError: Success
				body(w);
			});
		}

		/// <summary>A packet: the header (crc, frame, size, key, code), then the body.</summary>
		static byte[] Notice(uint code, Action<BinaryWriter> body)
		{
			var packet = new MemoryStream();
			var w = new BinaryWriter(packet);
			w.Write(0u); w.Write((ushort)0); w.Write((ushort)0); w.Write(0u); w.Write(code);
			body(w);
			byte[] bytes = packet.ToArray();
			BitConverter.GetBytes((ushort)bytes.Length).CopyTo(bytes, 6);
			return bytes;
		}

		static byte[] Concat(params byte[][] packets)
		{
			var all = new MemoryStream();
			foreach (byte[] p in packets)
				all.Write(p);
			return all.ToArray();
		}

		static byte[] Fixed(string text, int size)
		{
			var bytes = new byte[size];
			Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
			return bytes;
		}

		public void Dispose()
		{
			_listener.Stop();
		}
	}
}
