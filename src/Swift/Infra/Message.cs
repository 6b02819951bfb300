namespace Swift.Infra
{
	/// <summary>
	/// One received packet: its code and the struct TypeTree names for that code (null when no type is registered).
	/// </summary>
	public class Message
	{
		public uint Code;

		public object Data;

		public Message(uint code, object data)
		{
			Code = code;
			Data = data;
		}
	}
}
