using PacketModel;

public class ChatInfoWithNew
{
	public bool _bIsNew;
	public ChatList _chatList;

	public ChatInfoWithNew(ChatList chat)
	{
		_chatList = chat;
		// Every new message starts unread until ReadMessage is called.
		_bIsNew = true;
	}

	public void ReadMessage()
	{
		_bIsNew = false;
	}

	public bool IsMine()
	{
		// Compares the sender id with the local hero's auth index as a string.
		return _chatList.id == QueryData._HeroInfo.GetAuthIdxToString();
	}
}
