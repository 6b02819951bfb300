namespace Swift.Infra.Network
{
	/// <summary>
	/// Server tick and ping of one channel.
	/// </summary>
	public interface ServerTime
	{
		void Open(uint dwTick);

		void Close();

		bool IsOpen();

		void ChangeServerTick(uint dwTick);

		uint GetServerTick();

		void SetPing(uint dwTick);

		uint GetPing();
	}
}
