/*
 * Tracks attendance rewards. SetAttendanceInfo parses the server data, refreshes member info and
 * reward items, and stores the parsed attendance state that every query reads. Daily queries read
 * its fields directly, while accumulated queries compare that state with rows of the cumulative
 * connect table.
 */
using System;
using DataTable;
using Model;
using PacketModel;

namespace QueryForm
{
	public class Attendance
	{
		public PacketModel.AttendanceInfo _AttendanceInfo = new PacketModel.AttendanceInfo ();


		public void SetAttendanceInfo(string data)
		{
			// SetupData must run first, since the getters that follow read from the data it
			// loaded.
			Parser.SetupData(data);

            QueryData._HeroInfo.UpdateMemberInfo(null);
            _AttendanceInfo = Parser.GetAttendanceInfo();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
		}

		public void SetAttendanceNoticeInfo(PacketModel.AttendanceInfo noticeInfo)
		{
			_AttendanceInfo = Parser.GetAttendanceInfo();
		}

		#region Daily

		public int GetLastDailyRewardDay()
		{
			return _AttendanceInfo.daily_idx;
		}

		public int GetNowDailyRewardMonth()
		{
			return _AttendanceInfo.month_idx;
		}

		public bool IsGetDailyReward()
		{
			return _AttendanceInfo.isreward > 0;
		}

		public bool IsBuyDailyReward()
		{
            // Compares the last daily reward day with today's day of the month on the local clock.
            return (GetLastDailyRewardDay() < System.DateTime.Now.Day);
		}

		#endregion

		#region Accumulate

		public int GetAccumulateTotalDay()
		{
			return _AttendanceInfo.total_days;
		}

		public bool IsGetAccumulateReward()
		{
			// Compares the total days with the row after the last rewarded one.
			Model.CumulConnect_Table   cumTable = GetCumulConnectTable().GetData(GetAccumulateNowRewardIndex());
			return (_AttendanceInfo.total_days >= cumTable.Check_Day_Number);
		}

		/// <returns>
		/// 리턴값이 -1일때는 아직 마지막 데이터까지 출석상태를 체크 하지 않았을 때의 검사 인덱스.
		/// 1주일짜리로 생각했을때 첫날에 마지막 인덱스(7번째 날) 검사 : -1이 리턴
		/// 첫날에 첫날 검사 : 0이 리턴</returns>
		public int GetAccumulateTotalRewardIndex()
		{
			// Returns -1 when nothing has been rewarded yet or the final row was reached.
			// Otherwise it returns the index of the row whose day equals last_reward_day, or 0 if
			// none matches. With rows at days 1 to 7, a last_reward_day of 3 gives 2 and a
			// last_reward_day of 7 gives -1. An empty table skips the loop and gives 0.
			int index = 0;
			int dataCount = GetCumulConnectTable().GetDataCount();
            for (int i = 0; i < dataCount; ++i)
            {
                var accumData = GetCumulConnectTable().GetData(i);
                if (true == IsGetFirstRewardData())
                {
                    index = -1;
                    break;
                }

                if (true == IsLastRewardData(accumData.Check_Day_Number))
                {
                    index = i;
                }
            }

            return index;
		}

		public int GetAccumulateNowRewardIndex()
		{
			return GetAccumulateTotalRewardIndex() + 1;
		}

		#endregion

		public bool IsGetAttendanceReward()
		{
			return (IsGetDailyReward() || IsGetAccumulateReward());
		}

		private bool IsGetFirstRewardData()
		{
			int dataCount = GetCumulConnectTable().GetDataCount() - 1;
			return (_AttendanceInfo.last_reward_day == 0 || (_AttendanceInfo.last_reward_day == GetCumulConnectTable().GetData(dataCount).Check_Day_Number));
		}

		private bool IsLastRewardData(int checkDay)
		{
			return _AttendanceInfo.last_reward_day == checkDay;
		}

		private DataTable.CumulConnect_Table GetCumulConnectTable()
		{
			return GameData.GetTable<DataTable.CumulConnect_Table>();
		}
	}
}
