using Swift.Infra.Network.Packet;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Swift.Infra.Network
{
	/// <summary>
	/// Opens TCP channels. Each channel sends the Share.Packet structs as their bytes and reads
	/// whole packets (16-byte header: crc, frame, size, key, code) into a queue the game drains with Read.
	/// </summary>
	public class AutoFacade : IFacade
	{
		List<TcpChannel> _channels = new List<TcpChannel>();

		public void Load(string dllFileName, string rootClassName, string codeFieldName)
		{
		}

		public IChannel TryConnect(string ip, int port)
		{
			return TryConnect(ip, port, null, null);
		}

		public IChannel TryConnect(string ip, int port, OnMessage callback, ISynchronizeInvoke component)
		{
			var channel = new TcpChannel();
			channel.SetReceiver(callback, component);
			lock (_channels)
				_channels.Add(channel);
			channel.Connect(ip, port);
			return channel;
		}

		public IChannel TryConnectEx(string ip, int port, bool handshake, bool encrypt)
		{
			return TryConnect(ip, port);
		}

		public void TryDisconnect(IChannel channel)
		{
			channel.TryClose();
		}

		public void Terminate()
		{
			lock (_channels)
			{
				foreach (var channel in _channels)
					channel.TryClose();
				_channels.Clear();
			}
		}

		/// <summary>
		/// Raises the receivers of channels with messages waiting, on the caller's thread.
		/// </summary>
		public void Update()
		{
			lock (_channels)
				foreach (var channel in _channels)
					channel.Notify();
		}

		public void Dispose()
		{
			Terminate();
		}
	}

	public class TcpChannel : IChannel
	{
		const int _headSize = 16;

		Socket _socket;
		ConcurrentQueue<Message> _received = new ConcurrentQueue<Message>();
		List<byte[]> _waiting = new List<byte[]>();
		object _sendLock = new object();
		OnMessage _callback;
		ISynchronizeInvoke _component;
		ChannelTime _time = new ChannelTime();
		bool _closed;
		int _closeNotice;

		public void Connect(string ip, int port)
		{
			_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			_socket.NoDelay = true;
			Task.Run(async () =>
			{
				try
				{
					await _socket.ConnectAsync(ip, port);
				}
				catch (Exception)
				{
					Push(new Message(QC_AuthNotifyFail.dwCode, null));
					return;
				}
				OnBegin();
				await Receive();
			});
		}

		async Task Receive()
		{
			var head = new byte[_headSize];
			try
			{
				while (true)
				{
					await ReadExactly(head, _headSize);
					int size = BitConverter.ToUInt16(head, 6);
					uint code = BitConverter.ToUInt32(head, 12);
					var body = new byte[Math.Max(size, _headSize)];
					Array.Copy(head, body, _headSize);
					await ReadExactly(new Memory<byte>(body, _headSize, body.Length - _headSize), body.Length - _headSize);
					Push(new Message(code, ToStruct(code, body)));
				}
			}
			catch (Exception)
			{
				OnClose();
			}
		}

		async Task ReadExactly(Memory<byte> buffer, int count)
		{
			for (int read = 0; read < count;)
			{
				int n = await _socket.ReceiveAsync(buffer.Slice(read, count - read), SocketFlags.None);
				if (n == 0)
					throw new SocketException((int)SocketError.ConnectionReset);
				read += n;
			}
		}

		static object ToStruct(uint code, byte[] body)
		{
			Type type = TypeTree.Find(code);
			if (type == null)
				return null;
			// A packet shorter than its struct leaves the rest zero.
			var bytes = new byte[Math.Max(body.Length, Marshal.SizeOf(type))];
			Array.Copy(body, bytes, body.Length);
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			try
			{
				return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
			}
			finally
			{
				handle.Free();
			}
		}

		static byte[] ToBytes(object packet)
		{
			var bytes = new byte[Marshal.SizeOf(packet.GetType())];
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(packet, handle.AddrOfPinnedObject(), false);
			}
			finally
			{
				handle.Free();
			}
			return bytes;
		}

		void Push(Message message)
		{
			_received.Enqueue(message);
			if (_component != null && _callback != null)
				_component.BeginInvoke(_callback, new object[] { this });
		}

		public void Notify()
		{
			if (_callback != null && _received.IsEmpty == false)
				_callback(this);
		}

		public void OnBegin()
		{
			_time.Open(0);
			lock (_sendLock)
			{
				foreach (var bytes in _waiting)
					_socket.Send(bytes);
				_waiting = null;
			}
			Push(new Message(CQ_AuthResponse.dwCode, null));
		}

		public void OnError(int error)
		{
			OnClose();
		}

		public void OnClose()
		{
			if (Close())
				Push(new Message(QC_Disconnect.dwCode, null));
		}

		bool Close()
		{
			lock (this)
			{
				if (_closed)
					return false;
				_closed = true;
			}
			_time.Close();
			_socket.Close();
			return true;
		}

		/// <summary>
		/// A close the game asks for is told (QC_Disconnect) at its next read after the messages already
		/// received have been read, as a socket's end arrives from the network, not inside the call that closed it.
		/// </summary>
		public void TryClose()
		{
			if (Close())
				_closeNotice = 1;
		}

		/// <summary>
		/// Packets posted before the connection is made go out once it is.
		/// </summary>
		public void Post(object packet)
		{
			byte[] bytes = ToBytes(packet);
			lock (_sendLock)
			{
				if (_closed)
					return;
				if (_waiting != null)
					_waiting.Add(bytes);
				else
					_socket.Send(bytes);
			}
		}

		public Message Read()
		{
			Message message;
			if (_received.TryDequeue(out message))
				return message;
			// The drain that closed the channel ends (null); the next one reads the close's notice.
			if (_closeNotice == 0 || _closeNotice++ == 1)
				return null;
			_closeNotice = 0;
			return new Message(QC_Disconnect.dwCode, null);
		}

		public void SetReceiver(OnMessage callback, ISynchronizeInvoke component)
		{
			_callback = callback;
			_component = component;
		}

		public void OnBackGround(bool bBack)
		{
		}

		public ServerTime GetServerTime()
		{
			return _time;
		}
	}

	/// <summary>
	/// Tick counted in milliseconds from the tick the server last gave.
	/// </summary>
	public class ChannelTime : ServerTime
	{
		Stopwatch _clock = new Stopwatch();
		uint _tick;
		uint _ping;

		public void Open(uint dwTick)
		{
			ChangeServerTick(dwTick);
		}

		public void Close()
		{
			_clock.Stop();
		}

		public bool IsOpen()
		{
			return _clock.IsRunning;
		}

		public void ChangeServerTick(uint dwTick)
		{
			_tick = dwTick;
			_clock.Restart();
		}

		public uint GetServerTick()
		{
			return _tick + (uint)_clock.ElapsedMilliseconds;
		}

		public void SetPing(uint dwTick)
		{
			_ping = dwTick;
		}

		public uint GetPing()
		{
			return _ping;
		}
	}
}
