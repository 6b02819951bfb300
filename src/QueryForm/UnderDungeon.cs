/*
 * Caches the under-dungeon info and search info read from Parser, and tracks when a search
 * finishes as a local deadline. SetFindEndTime turns a count of remaining seconds into that
 * deadline. The other timing methods measure against DateTime.Now, and the remaining-time text,
 * the remaining seconds and the gem cost are all derived from that comparison.
 */
using UnityEngine;
using System;

namespace QueryForm
{
    public class UnderDungeon
    {
        private PacketModel.UnderDungeonInfo _underDungeonInfo;
        public PacketModel.UnderDungeonInfo _UnderDungeonInfo { get { return _underDungeonInfo; } }

        private PacketModel.UnderDungeonSearchInfo _underDungeonSearchInfo;
        public PacketModel.UnderDungeonSearchInfo _UnderDungeonSearchInfo { get { return _underDungeonSearchInfo; } }

        public int selectedFloor;                   
        
        // 조사 완료시간.
        private DateTime _findCompleteTime;        

        public UnderDungeon()
        {

        }

        public void UnderDungeonInfo()
        {
            // Reads whatever response Parser.SetupData last received, so it must be called after
            // that.
            _underDungeonInfo = Parser.GetUnderDungeonInfo();
        }

        public void UnderDungeonSearchInfo()
        {
            _underDungeonSearchInfo = Parser.GetUnderDungeonSearchInfo();
        }

        public void SetFindEndTime(int remainSecond)
        {
            // The deadline is in local clock time: remainSecond 90 at 12:00:00 gives 12:01:30.
            _findCompleteTime = DateTime.Now;
            _findCompleteTime = _findCompleteTime.AddSeconds(remainSecond);
        }

        public DateTime GetFindEndTime(int remainSecond)
        {
            // Before any SetFindEndTime call this is default(DateTime), which is earlier than now,
            // so IsSearchComplete reports true.
            return _findCompleteTime;
        }

        // 조사 완료 여부 체크.
        public bool IsSearchComplete()
        {
            return _findCompleteTime <= DateTime.Now;
        }

        // 남은시간 Time 형식으로 반환.
        public string GetRemainTime()
        {
            DateTime startFindTime = DateTime.Now;
            if (!IsSearchComplete())
            {
                var remainTime = _findCompleteTime - startFindTime;
                // TimeSpan.Hours drops whole days. With 3725 seconds left the placeholders get 01,
                // 02 and 05, but 25 hours left shows 01.
                return DataString.GetUIString("Under_CleanupComplete_Time"
                                                    , new string[] { "<>Value1<>", remainTime.Hours.ToString("00") ,
                                                                                   "<>Value2<>", remainTime.Minutes.ToString("00"),
                                                                                   "<>Value3<>", remainTime.Seconds.ToString("00") } );
            }

            return string.Empty;
        }

        //	남은 시간 초단위 반환.
        public float GetRemainSecond()
        {
            DateTime startFindTime = DateTime.Now;
            if (!IsSearchComplete())
            {
                var remainTime = _findCompleteTime - startFindTime;

                // Never negative, because once the deadline passes the method returns 0 instead.
                return (float)remainTime.TotalSeconds;
            }
            return 0;
        }

        //	남은시간 조회한 시간만큼 차감 잭 구매 카운트 반환.
        public int GetNeedJamCount()
        {
            float minForSecond = 60f;
            int gemForMin = GameData.GetBalanceTableValueByInt("Underdungeon_Cleanup_Complete_Gem");
            float remainTime = GetRemainSecond();

            // Remaining time is charged per started minute: 61 seconds gives Ceil(1.02) = 2
            // minutes times the balance value, and 0 seconds costs nothing.
            int decCount = (int)Mathf.Ceil(remainTime / minForSecond);
            return decCount * gemForMin;
        }

        public bool IsNoti()
        {
            // Below the opening level of Undermaze_Main no notice is shown, whatever notice count
            // the server sent.
            if (BLUtils.GetContentOpenLevel(eBattleModeType.Undermaze_Main) > QueryData._HeroInfo._MemberInfo.level)
            {
                return false;
            }
            return QueryData._HeroInfo._mainLobbyNotice.under_dungeon_notice > 0;
        }
    }
}
