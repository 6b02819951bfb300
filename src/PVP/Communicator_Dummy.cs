/*
 * Null-object channel and clock used while no real connection exists. Post discards packets, and
 * Read returns null so a polling loop stops immediately. Server tick and ping both report 0, and
 * IsOpen reports false.
 */
using System.ComponentModel;
using Swift.Infra;
using Swift.Infra.Network;

namespace PVP
{
	public class DummyChannel : IChannel
	{
		DummyServerTime _dummyServerTime = new DummyServerTime();

		public ServerTime GetServerTime()
		{
			return _dummyServerTime;
		}

		public void OnBegin()
		{
		}

		public void OnClose()
		{
		}

		public void OnError(int error)
		{
		}

		public void Post(object packet)
		{
		}

		public Message Read()
		{
			return null;
		}

		public void SetReceiver(OnMessage callback, ISynchronizeInvoke component)
		{
		}

		public void TryClose()
		{
		}

		public void OnBackGround(bool bBack)
		{
		}
	}
	public class DummyServerTime : ServerTime
	{
		public void ChangeServerTick(uint dwTick)
		{
		}

		public void Close()
		{
		}

		public uint GetPing()
		{
			return 0;
		}

		public uint GetServerTick()
		{
			return 0;
		}

		public bool IsOpen()
		{
			return false;
		}

		public void Open(uint dwTick)
		{
		}

		public void SetPing(uint dwTick)
		{
		}
	}
}
