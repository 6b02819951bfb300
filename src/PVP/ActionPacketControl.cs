/*
 * Routes each incoming message to the single handler registered for its code. Its OnPacket
 * signature matches Communicator.PacketEventHandler. Null messages are logged and dropped, and
 * codes with no handler are ignored.
 */
using Swift.Infra;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class ActionPacketControl
	{
		//메세지에 대한 핸들러 모음
		Dictionary<uint, Action<Message>> _message = new Dictionary<uint, Action<Message>>();


		public ActionPacketControl()
		{
		}

		public void RegisterPacket(uint code, Action<Message> onPacket)
		{
			// Dictionary.Add throws if a handler for this code is already registered.
			_message.Add(code, onPacket);
		}

		public void OnPacket(IChannel channel, Message msg)
		{
			if (msg == null)
			{
				Debug.LogFormat("msg is null! [channel {0}]", channel);
				return;
			}

			Action<Message> routine;
			if (_message.TryGetValue(msg.Code, out routine))
			{
				routine(msg);
			}
		}
	}
}
