namespace Share.Standard
{
	public class E_TimeSec
	{
		/// <summary>
		/// Durations in seconds.
		/// </summary>
		public enum Enum
		{
			LocationWaitLogoutSec = 1,
            GameServerWaitLogoutSec = 180,

			ForceMoveToMyICSec = 5,//내 정신수정barrier로 이동 시간, 시간 넘으면 강제로 이동 시킬 시간
		}
	}
}
