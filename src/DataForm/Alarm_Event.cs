using System;

namespace DataForm
{
	/// <summary>
	/// Serializable, so the public field names form part of the saved layout.
	/// </summary>
	[Serializable]
	public class Alarm_Event
	{
		public int Idx;							// Type(Index)
		public int Battle_Mode_Type_Idx;
		public bool Use_Check;						// 알림사용 여부 체크
		public bool hasAlarm;						// 알림 유무 체크
	}
}
