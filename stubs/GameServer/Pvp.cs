// A stand-in of the game's PVP login and game server on TCP: packets with a 16-byte header (crc, frame, size, key, code), little-endian.
using System;
using System.Collections.Concurrent;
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
		const uint CQ_QuickMatching = 0x00320311, SA_QuickMatching = 0x00320312;

		readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
		readonly ConcurrentQueue<string> _log;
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
							await stream.WriteAsync(Login());
						// The game writes the join's code into the header cut to 16 bits.
						else if (code == (CQ_Join & 0xFFFF))
							await stream.WriteAsync(Answer(SA_Join, 22, w => { }));
						else if (code == CQ_QuickMatching)
							await stream.WriteAsync(Answer(SA_QuickMatching, 31, w => { w.Write((byte)0); w.Write(0u); w.Write(1); }));	// byBattlePoint, dwBattlePointPassSec, bMyServer (4 bytes)
					}
				}
				catch (Exception) { }
			}
		}

		/// <summary>SA_Login: no error, new keys, and this server as the game server.</summary>
		byte[] Login()
		{
			return Answer(SA_Login, 115, w =>
			{
				w.Write(++_serial);								// dwSerialKey
				w.Write((uint)Environment.TickCount);			// dwRandomKey
				w.Write((ushort)Port);							// wGamePort
				w.Write(Fixed("127.0.0.1", 16));				// strGameIP
				w.Write((byte)1);								// byFirstJoin
				w.Write((byte)0);								// bGoFinalPosition
				w.Write(Fixed("127.0.0.1", 65));				// strGameServerDomain
			});
		}

		/// <summary>An answer: the header, wOrigin, nError (Success), then the rest of the body.</summary>
		static byte[] Answer(uint code, ushort size, Action<BinaryWriter> body)
		{
			var packet = new MemoryStream();
			var w = new BinaryWriter(packet);
			w.Write(0u); w.Write((ushort)0); w.Write(size); w.Write(0u); w.Write(code);
			w.Write((ushort)0);								// wOrigin
			w.Write(0);										// nError: Success
			body(w);
			return packet.ToArray();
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
