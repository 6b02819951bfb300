/*
 * Manages the PVP connection: it connects to the login server and then to a game server whose
 * address and keys come from SetGameServerInfo or ChangeGameServer. Each Update drains incoming
 * messages. Protocol messages drive the state held in _ServerType and the _connect step chosen by
 * SetConnectType, then go to _connectEvent, while all other messages go to _packetEvent.
 * CreateFacade must run before any connect or disconnect call.
 */
using DataForm;
using Share.Packet.NGame.NLocation.NIdentity;
using Swift.Infra;
using Swift.Infra.Network;
using System;
using System.Net;
using System.Runtime.InteropServices;
using UnityEngine;
using DataTable;

namespace PVP
{
	public class Communicator : ICommunicator
	{
		public event ConnectEventHandler _connectEvent;
		public event PacketEventHandler _packetEvent;

		public delegate void ConnectEventHandler(uint code, SERVER_TYPE type);
		public delegate void PacketEventHandler(IChannel channel, Message msg);

		private IChannel _channel;
		
		private DummyChannel _dummyChannel = new DummyChannel();

		private string _loginServerIP => Singleton<GameServerChannelManager>._Instance.GetPVPServerIP();
		private string _loginServerPort => Singleton<GameServerChannelManager>._Instance.GetPVPServerPORT();
		private string _gameServerIP;
		private int _gameServerPort;
		private uint _randomKey, _serialKey;
		public ulong _AuthIndex { get; set; }

		/// <summary>
		/// While no real channel is set, this returns the DummyChannel. Post, Read and
		/// GetServerTime therefore stay callable before connecting and after ClearChannel, with
		/// tick and ping reading 0.
		/// </summary>
		private IChannel _Channel 
		{
			get 
			{
				if (_channel == null)
					return _dummyChannel;

				return _channel; 
			}
			set 
			{
				_channel = value; 
			}
		}
		
		private IFacade _facade;
		private IFacade _Facade 
		{ 
			get
			{
				return _facade;
			}
			set
			{
				_facade = value;
			}
		}

		/// <summary>
		/// The step run when CQ_AuthResponse arrives. It starts as a no-op and is replaced by
		/// SetConnectType.
		/// </summary>
		private System.Action _connect = () => { };
		
		private SERVER_TYPE _serverType;
		public SERVER_TYPE _ServerType
		{
			set
			{				
				_serverType = value;
			}
			get
			{
				return _serverType;
			}
		}

		public bool _NoCheckDisconnectError;

		public enum SERVER_TYPE
		{
			NONE,
			LOGIN,
			GAME,
			CHANGE_GAME_SERVER,
		}
		
		public void CreateFacade()
		{
			_Facade = new AutoFacade();
		}

		public void Post(object data)
		{			
			_Channel.Post(data);
		}

		public uint CurrentTick()
		{
			return _Channel.GetServerTime().GetServerTick();
		}

		public uint Ping()
		{
			return _Channel.GetServerTime().GetPing();
		}

		public void ConnectToGameServer()
		{
			_Channel = _Facade.TryConnect(_gameServerIP, _gameServerPort, OnEmptyMessage, null);
		}

		public void ConnectToLoginServer()
		{
			string ip = _loginServerIP;
			// Anything that is not an IPv4 literal is resolved through DNS, and the first returned
			// address is used. If no addresses come back, the name itself is passed on.
			if (Uri.CheckHostName(ip) != UriHostNameType.IPv4)
			{
				IPHostEntry ipEntry = Dns.GetHostEntry(_loginServerIP);
				if (ipEntry != null)
				{
					for (int i = 0; i < ipEntry.AddressList.Length; ++i)
					{
						Log.Debug($"Account Server IP Info : {ipEntry.AddressList[i].ToString()}");
					}

					if (ipEntry.AddressList.Length > 0)
					{
						//http://svrportal.toast.com/technic/8257
						//-> 다중으로 반환되는 IP중 일반적으로 리스트 상단에 위치한 IPv4를 리턴해주어야한다. 그동안 이상없이 동작했다는 것은 리스트 상단에 지정한 ip를 사용하고 있다는 것이다.
						//반환된 ip가 iPv6인 경우 NPGameLibPortal 생성자부터 에러 까지 발생하며 동작하지 않는다.
						//https://ko.wikipedia.org/wiki/IPv6
						ip = ipEntry.AddressList[0].ToString();
					}
				}
			}

			_NoCheckDisconnectError = false;
            _Channel = _Facade.TryConnect(ip, Convert.ToInt32(_loginServerPort), OnEmptyMessage, null);
		}

		public void OnBackGround(bool isBackground)
		{
			if (_Channel == null)
				return;

			_Channel.OnBackGround(isBackground);
		}

		public void DisConnect()
		{
			_Facade.TryDisconnect(_Channel);
		}

		/// <summary>
		/// Chooses which packet _connect posts after authentication. A string matching no case
		/// leaves the previous choice in place.
		/// </summary>
		public void SetConnectType(string type = "None")
		{
			switch (type)
			{
				case "Join":
					_connect = Join;
					break;

				case "User":
					_connect = UserConnect;
					break;

				case "Direct":
					_connect = DirectUserConnect;
					break;

				case "AwayJoin":
					_connect = AwayJoin;
					break;

				case "None":
					_connect = () => { };
					break;
			}
		}

		/// <summary>
		/// With CHANGE_GAME_SERVER set, the QC_Disconnect that follows makes OnMessage reconnect to
		/// the new server. The auth response there then posts CQ_AwayJoin.
		/// </summary>
		public void ChangeGameServer(string ip, int port, uint randomKey, uint serialKey)
		{
			SetGameServerInfo(ip, port, randomKey, serialKey);
			SetConnectType("AwayJoin");
			_ServerType = SERVER_TYPE.CHANGE_GAME_SERVER;
			DisConnect();
		}

		public void SetGameServerInfo(string ip, int port, uint randomKey, uint serialKey)
		{
			_gameServerIP = ip;
			_gameServerPort = port;
			_randomKey = randomKey;
			_serialKey = serialKey;
		}

		public void SetRandomKey(uint randomKey)
		{
			_randomKey = randomKey;
		}

		public void ClearChannel()
		{
			_Channel = null;
		}

		public void ClearFacade()
		{
			// Setting NONE first means a QC_Disconnect read later takes no reconnect branch.
			// CreateFacade is needed again before the next connect.
			_serverType = SERVER_TYPE.NONE;
			DisConnect();
			_Facade.Dispose();
			_facade = null;
		}

		/// <summary>
		/// Receive callback given to TryConnect. It does nothing, since messages are taken by
		/// polling Read in OnMessage.
		/// </summary>
		void OnEmptyMessage(IChannel channel)
		{
		}

		public void Update()
		{
			OnMessage(_Channel);
		}

		private void OnMessage(IChannel channel)
		{
			// Loops until Read returns null, so one Update handles every queued message. With the
			// dummy channel the loop ends at once.
			for (var w = channel.Read(); w != null; w = channel.Read())
			{
				if (Function.IsProtocol(w.Code))
				{
					switch (w.Code)
					{
						case CQ_AuthResponse.dwCode:
							{
								_connect();
							}
							break;
						case QC_AuthNotifyFail.dwCode:
							{
								ClearChannel();
								BLUtils.CreatePVPConnectFailPopup();
							}
							break;
						case QC_Disconnect.dwCode:
							{
								// From GAME the state drops to NONE and a failure popup is shown.
								// From CHANGE_GAME_SERVER or another non-NONE type such as LOGIN,
								// the channel is dropped and a connection to the stored game
								// server starts, with the type left unchanged.
								if (_ServerType == SERVER_TYPE.GAME)
								{
									_ServerType = SERVER_TYPE.NONE;

									//강제 종료 시 접속 실패로 처리
									BLUtils.CreatePVPConnectFailPopup();
								}
								else if (_ServerType == SERVER_TYPE.CHANGE_GAME_SERVER)
								{
									ClearChannel();
									ConnectToGameServer();
								}
								else if (_ServerType != SERVER_TYPE.NONE)
								{
									ClearChannel();
									ConnectToGameServer();
								}
							}
							break;
						default:
							{
								break;
							}
					}
									
					// Listeners get the type as changed above, so a drop from GAME reports NONE.
					_connectEvent(w.Code, _ServerType);
					continue;
				}

				_packetEvent(channel, w);
			}
		}

		void Join()
		{
			// The size comes from the marshaled struct layout. The keys are the ones last stored
			// by SetGameServerInfo or SetRandomKey.
			_Channel.Post(new CQ_Join()
			{
				dwRandomKey = _randomKey,
				dwSerialKey = _serialKey,
				code = (ushort)CQ_Join.dwCode,
				size = (ushort)Marshal.SizeOf(typeof(CQ_Join)),
			});
		}

		void AwayJoin()
		{
			// Hides the waiting popup's cancel button, if one is open, before rejoining.
			var popup = GameObject.FindObjectOfType<UIPopPvpMatchWaiting>();
			if (popup != null)
			{
				popup.SetCancelButtonActive(false);
			}

			_Channel.Post(new CQ_AwayJoin()
			{
				dwRandomKey = _randomKey,
				dwSerialKey = _serialKey,
				code = (ushort)CQ_AwayJoin.dwCode,
				size = (ushort)Marshal.SizeOf(typeof(CQ_AwayJoin)),
			});
		}

		void UserConnect()
		{
			_Channel.Post(new CQ_UserConnect()
			{
				dwRandomKey = _randomKey,
				dwSerialKey = _serialKey,
				code = (ushort)CQ_UserConnect.dwCode,
				size = (ushort)Marshal.SizeOf(typeof(CQ_UserConnect)),
			});
		}

		void DirectUserConnect()
		{
			// Sends _AuthIndex where the other join packets send the serial key.
			_Channel.Post(new CQ_DirectUserConnect()
			{
				dwRandomKey = _randomKey,
				nAuthIndex = _AuthIndex,
				code = (ushort)CQ_DirectUserConnect.dwCode,
				size = (ushort)Marshal.SizeOf(typeof(CQ_DirectUserConnect))
			});
		}
	}
}
