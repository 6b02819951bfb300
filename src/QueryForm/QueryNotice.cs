/*
 * Holds the server's notice list and a per-notice "don't show today" list kept in local user data.
 * SetNoticeList parses the response through the shared Parser and turns each '$' in the texts into
 * a line break. GetStartNoticeList reloads the saved entries and drops notices hidden since
 * today's midnight, matching them by banner image URL and version. CheckTodayDontShow adds or
 * removes an entry and rewrites the whole saved list.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

namespace QueryForm
{
    public class NoticeInfo
    {
        public List<PacketModel.NoticeList> _NoticeList = new List<PacketModel.NoticeList>();
        public bool _IsLobbyShow = true;
        private List<DailyDontShowData> _dailyDontShowList = new List<DailyDontShowData> ();
        /// <summary>
        /// Storage key that BLUtils uses both to save and to load the hidden-notice list.
        /// </summary>
        private const string _noticeDailyDontShowFileKey = "dontShowPop";
        public bool HaveNotice()
        {
            return _NoticeList != null && _NoticeList.Count > 0;
        }

        public void SetNoticeList(string data)
        {
			Parser.SetupData(data);
			_NoticeList = Parser.GetNoticeListInfo();
            ReplaceEnter();
        }

        //다시 보지 않기 처리할 이벤트, false 일경우 완전 제거
        public void CheckTodayDontShow(string url, int version, bool dontshow = true)
        {
            // An existing entry with dontshow false is removed. A missing entry is added with the
            // current local time, whatever dontshow is. An existing entry with dontshow true keeps
            // its first time.
            var dailyData = FindDailyDontShowObect(url, version);
            if (dailyData != null && dontshow == false)
            {
                _dailyDontShowList.Remove(dailyData);
            }
            else if (dailyData == null)
            {
                _dailyDontShowList.Add(new DailyDontShowData()
                {
                    _dateTime = System.DateTime.Now,
                    _url = url,
                    _version = version
                });
            }

            // Only the in-memory list is written, and it replaces what was saved, so entries not
            // loaded earlier by GetStartNoticeList are lost.
            JSONClass json = new JSONClass();
            for (int i = 0; i < _dailyDontShowList.Count; i++)
            {
                json["data"][i]["url"] = _dailyDontShowList[i]._url;
                // The version is stored as text and read back with AsInt.
                json["data"][i]["version"] = _dailyDontShowList[i]._version + "";
                // Every entry is stamped with its own _dateTime, so saving keeps the time each
                // entry was hidden.
                json["data"][i]["dateTime"] = _dailyDontShowList[i]._dateTime + "";
            }
            BLUtils.SaveUserDataIndependence(json.ToString(), _noticeDailyDontShowFileKey);
        }

        public List<PacketModel.NoticeList> GetStartNoticeList(List<PacketModel.NoticeList> dataList)
        {
            List<PacketModel.NoticeList> resultList = new List<PacketModel.NoticeList>();
            SetupDontShowDataList();
            //데이터 없음
            if (_dailyDontShowList == null || _dailyDontShowList.Count == 0)
            {
                // With no saved entries, the caller's own list is returned, not a copy.
                return dataList;
            }

            dataList.ForEach(o =>
            {
                DailyDontShowData dontShowData =
                    _dailyDontShowList.Find(daily => daily._url.Equals(o.banner_img_url) && daily._version == o.version_code);
                if(dontShowData == null || IsTodayOver(dontShowData))
                {
                    resultList.Add(o);
                }
            });

            return resultList;
        }

        private DailyDontShowData FindDailyDontShowObect(string url, int version)
        {
            return _dailyDontShowList.Find(o => o._url.Equals(url) && o._version == version);
        }

        private void SetupDontShowDataList()
        {
            string strJson = BLUtils.LoadUserDataIndependence(_noticeDailyDontShowFileKey);
            // When nothing is stored, the in-memory list is kept unchanged.
            if (strJson == null)
            {
                return;
            }

            _dailyDontShowList = new List<DailyDontShowData>();
            JSONNode node = JSONNode.Parse(strJson);
            for (int i = 0; i < node["data"].Count; i++)
            {
                DailyDontShowData data = new DailyDontShowData();
                data._url = node["data"][i]["url"];
                data._version = node["data"][i]["version"].AsInt;
                // DateTime's default text and DateTime.Parse both follow the current culture, so
                // the saved time reads back correctly only under the same culture settings.
                data._dateTime = System.DateTime.Parse(node["data"][i]["dateTime"]);
                _dailyDontShowList.Add(data);
            }
        }

        private bool IsTodayOver(DailyDontShowData date)
        {
            if (date == null) return false;
            //일 넘게 지났는지
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            today = today.AddDays(1); //하루에 한번만 표시할 것이기때문에 몇번 접속하든 하루 넘겨야함
            // Measured from tomorrow's midnight, any time before today's midnight gives more than
            // one day. Hidden yesterday at 22:00 gives 1 day 2 hours, so the notice shows again.
            // Hidden today at 08:00 gives 16 hours, and exactly at midnight gives exactly 1, so it
            // stays hidden.
            TimeSpan interval = today - date._dateTime;
            return interval.TotalDays > 1;
        }

        private void ReplaceEnter()
        {
            if (_NoticeList != null && _NoticeList.Count > 0)
            {
                _NoticeList.ForEach(o =>
                {
                    o.banner_title_name = ReplaceEnter(o.banner_title_name);
                    o.desc_content = ReplaceEnter(o.desc_content);
                    o.desc_title_name = ReplaceEnter(o.desc_title_name);
                });
            }
        }

        private string ReplaceEnter(string target)
        {
            // Null and empty texts both become string.Empty, and "A$B" becomes A, a line break,
            // then B.
            if (string.IsNullOrEmpty(target)) return string.Empty;
            return target.Replace("$", "\n");
        }
    }



    /// <summary>
    /// 오늘만 보지 않기
    /// </summary>
    public class DailyDontShowData
    {
        public string _url;
        public int _version;
        public DateTime _dateTime;
    }
}
