/*
 * Keeps the chat notifications and messages from the latest chat response, plus the current and
 * previous channel numbers. Both loaders replace the lists wholesale from the shared Parser after
 * SetupData.
 */
using System.Collections.Generic;
using PacketModel;

namespace QueryForm
{
	public class ChatInfo
	{
		public List<ChatNotification> _chahNoti = new List<ChatNotification>();
		public List<ChatList> _chatList = new List<ChatList>();
		
		private int _curChannel = 1;
		private int _beforeChannel = 1;
		
		public ChatInfo()
		{
		}
		
		public int Channel
		{
			get
			{
				return _curChannel;
			}
			// The old value is recorded first, so moving from channel 1 to 3 leaves BeforeChannel
			// at 1 and Channel at 3.
			set
			{
				_beforeChannel = _curChannel;
				_curChannel = value;
			}
		}
		
		public int BeforeChannel { get { return _beforeChannel; } }
		
		public void SetChatList(string data)
		{
			Parser.SetupData(data);
			_chahNoti = Parser.GetChatNotification();
			_chatList = Parser.GetChatList();
		}
		
		public void SetSend(string data)
		{
			Parser.SetupData(data);
			_chahNoti = Parser.GetChatNotification();
			_chatList = Parser.GetChatList();
		}
	}
}
