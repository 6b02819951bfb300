namespace Swift.Infra.Network
{
	// The channel's own notices (code area SUPPORT, 0x00020000), read from the channel like any packet.

	/// <summary>
	/// The connection is made and the channel may send.
	/// </summary>
	public struct CQ_AuthResponse
	{
		public const uint dwCode = 0x00020090;
	}

	/// <summary>
	/// The connection could not be made.
	/// </summary>
	public struct QC_AuthNotifyFail
	{
		public const uint dwCode = 0x000200A0;
	}

	/// <summary>
	/// The connection is closed, by either side.
	/// </summary>
	public struct QC_Disconnect
	{
		public const uint dwCode = 0x000200C0;
	}
}
