/*
 * Drives one PvP mode entry in a grid list: background illustration, mode title and icon, open
 * days and hours, remaining play count, level lock, bonus-event marker, red-dot notice and
 * league-season state. Set stores the PvpInfoList, derives the battle mode and the Pvp_Base row
 * from its type index, fetches league season info, then runs each UI step; the later steps read
 * these cached fields, so Set must come before UpdateBonusEvent or UpdateEnableUI. Null season
 * info marks a mode without a league season. Such modes keep the enter button and play-count row,
 * while season modes switch between an in-season panel and an off-season panel. Level gating is
 * asked of QueryData._Pvp.IsContentLevelOpen again in each step rather than stored.
 */
using System;
using System.Collections.Generic;
using DataTable;
using Model;
using UnityEngine;
using PacketModel;

namespace UIDataModel
{
    public class UIPvpObject : UIGridBaseItem
    {
        
        public UISprite sprBackGround;
        public UILabel labelPlayInfo;
        public UILabel labelOpenTime;
        public UILabel labelOpenDay;
        public UILabel labelCoolTime;
        public GameObject _playTimeInfo;
        public List<UILabel> labelButtonNameList;
        public GameObject _labelNowPlay;
        public TweenPosition _tweenPosition;
        public TimeChecker _timeChecker;
        public List<UILabel> _labelContentOpenLevel;
        public GameObject _objBonusEvent;
        public UISprite _sprModeIcon;
        public UILabel _labelExplain;

        public GameObject _seasonOff;
        public UILabel _seasonOffInfo;
        public GameObject _enterButton;
        public GameObject _seasonOnOffset;

        public UILabel _seasonOnTimeInfo;
        public UILabel _seasonOnInfo;

        public GameObject _notiRedDot;

        /// <summary>
        /// Team level needed to open this mode, from the TeamLevel_Open_Contents table. It is 0
        /// when the mode has no row.
        /// </summary>
        public int _ContentOpenLv { get; set; }

        public UIButtonToogle _contentOpenToogle;

        [HideInInspector]
        public PvpInfoList _Info;
        [HideInInspector]
        public eBattleModeType _mode;
        public Pvp_Base _pvpBase;
        /// <summary>
        /// Null when QueryData has no league season for the mode. IsSeasonContent reads that as a
        /// non-season mode.
        /// </summary>
        private LeagueSeasonTimeInfo _seasonInfo;

        public void Set(PvpInfoList info)
        {
			_Info = info;
			// The info's type index serves both as the battle mode enum value and as the key for
			// the PvpBase table lookup.
			_mode = (eBattleModeType)_Info.Pvp_Type_Idx;
			_pvpBase = GameData.GetTable<PvpBase>().GetDataToType(_Info.Pvp_Type_Idx);
			_seasonInfo = QueryData._Pvp.GetLeagueSeasonTimeInfo(_mode);
			// Must be set before SetContentLevelLock, which prints it into the lock labels.
			_ContentOpenLv = GetContentOpenLv();
			// Play-time info only shows once the player's team level opens the content.
			_playTimeInfo.SetActive(QueryData._Pvp.IsContentLevelOpen(_Info));
            SetModeIllust();
            SetContentLevelLock(info);
            UpdateUI();
            SetBonusEvent(_mode);
            SetSeasonOff();
            SetNotiRedDot();
        }

        private void SetSeasonOff()
        {
            // Non-season modes, and season modes still locked by level, show the enter button and
            // hide both season panels.
            if (IsSeasonContent() == false || QueryData._Pvp.IsContentLevelOpen(_Info) == false)
            {
                _enterButton.SetActive(true);
                _seasonOff.SetActive(false);
                _seasonOnOffset.SetActive(false);
                return;
            }
            // season_on_off equal to 1 means the current season is running. Any other value is
            // treated as off.
            bool isOn = IsSeasonActive();

            // 시즌컨텐츠 On/Off UI

            _seasonOnOffset.SetActive(isOn);
            _seasonOff.SetActive(!isOn);
            _enterButton.SetActive(isOn);

            if (isOn)
            {
                // The season end is a Unix timestamp converted to local time, then split into
                // year, month, day and HH:mm for the localized string.
                DateTime seasonEndTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(_seasonInfo.now_season_end_time);

                _seasonOnInfo.text = DataString.GetUIString("Pvp_League_Panel_Season_Info", 
                    "<>Value<>", _seasonInfo.now_season_idx.ToString());

                _seasonOnTimeInfo.text = DataString.GetUIString("Pvp_League_Panel_Season_Period",
                    "<>Value1<>", seasonEndTime.Year.ToString(),
                    "<>Value2<>", seasonEndTime.Month.ToString(),
                    "<>Value3<>", seasonEndTime.Day.ToString(),
                    "<>TIME1<>",  seasonEndTime.ToString("HH:mm"));

            }
            else
            {
                // A zero in the next season's start time, index or end time means no next season
                // is set, so the generic no-next-season text is shown instead.
                if(_seasonInfo.next_season_start_time == 0 || _seasonInfo.next_season_idx == 0 || _seasonInfo.next_season_end_time == 0)
                {
                    _seasonOffInfo.text = DataString.GetUIString("league_message_next_season_null");
                    return;
                }

                // Only the hour of the next season's start is shown; its minutes are not used.
                DateTime seasonStartTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(_seasonInfo.next_season_start_time);
                _seasonOffInfo.text = DataString.GetUIString("League_Rest_Noti",
                    "<>Value1<>", _seasonInfo.next_season_idx.ToString(),
                    "<>Value2<>", seasonStartTime.Year.ToString(),
                    "<>Value3<>", seasonStartTime.Month.ToString(),
                    "<>Value4<>", seasonStartTime.Day.ToString(),
                    "<>Time<>", seasonStartTime.Hour.ToString());
            }
        }

        private bool IsSeasonActive()
        {
            return _seasonInfo.season_on_off == 1;
        }

        private bool IsSeasonContent()
        {
            // True whenever season info exists, whether or not the season is currently on.
            return _seasonInfo == null ? false : true;
        }

        private void SetModeIllust()
        {
            if (sprBackGround != null)
            {
                BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, sprBackGround, _pvpBase.Pvp_Type, false);
            }
        }

        private void SetPlayInfo(PvpInfoList info)
        {
            // "Now playing" needs all three: the level is open, the mode is inside its open time,
            // and it is not a season mode.
            bool isActive = QueryData._Pvp.IsContentLevelOpen(_Info)
                         && QueryData._Pvp.IsOpenTime(_Info)
                         && IsSeasonContent() == false;

            BLUtils.SetGameObjectActive(_labelNowPlay, isActive);
            // A max_play_count of 0 hides the count label, but _labelNowPlay can still show.
            BLUtils.SetGameObjectActive(labelPlayInfo.gameObject, (_Info.max_play_count == 0 ? false : isActive));
            // Shows remaining over max. For example, max_play_count 5 with contents_count 2 gives
            // "3/5".
            labelPlayInfo.text = string.Format("{0}/{1}", _Info.max_play_count - _Info.contents_count, _Info.max_play_count);
        }

        private void SetContentLevelLock(PvpInfoList info)
        {
            // The toggle shows the open state. Each level label is visible only while the content
            // is locked, and shows the required team level.
            _contentOpenToogle.Setup(QueryData._Pvp.IsContentLevelOpen(_Info), null);
            _labelContentOpenLevel.ForEach(o =>
            {
                BLUtils.SetGameObjectActive(o.gameObject, !QueryData._Pvp.IsContentLevelOpen(_Info));
                BLUtils.SetLabelText(o, DataString.GetUIString("Daily_Dungeon_openlevel", "<>value<>", _ContentOpenLv.ToString()));
            });
        }

        private int GetContentOpenLv()
        {
            Model.TeamLevel_Open_Contents contentInfo = GameData.GetTable<TeamLevelOpenContents>().GetData(_mode);
            return contentInfo == null ? 0 : contentInfo.Open_Team_Level;
        }

        private void UpdateUI()
        {
            SetPlayInfo(_Info);
            SetButtonName();
            SetOhterUI();
            SetLabelOpenTime(_Info);
            QueryData._Pvp.IsOpenTime(_Info);
        }

        private void SetButtonName()
        {
            for (int i = 0; i < labelButtonNameList.Count; i++)
            {
                labelButtonNameList[i].text = string.Format("{0}", DataString.GetUIString(_pvpBase.Pvp_Type));
            }
        }

        /// <summary>
        /// Picks the explanation string key and round icon for the mode. The first test is on
        /// Pvp_Type_Idx 510; the rest test Pvp_Mod_Idx 530, 540, 641 or 642, and 651 or 652. Any
        /// other mode keeps empty strings for both.
        /// </summary>
        private void SetOhterUI()
        {
            string title = string.Empty;
            string iconName = string.Empty;
            if (_pvpBase.Pvp_Type_Idx == 510)
            {
                title = "BHM_UI_Mode_Info";
                iconName = "Icon_Rond_Strongest";
            }
            else if (_pvpBase.Pvp_Mod_Idx == 530)
            {
                title = "Pvp_contents_Mode_Info_Deathmatch";
                iconName = "Icon_Rond_Death";
            }
            else if (_pvpBase.Pvp_Mod_Idx == 540)
            {
                title = "Pvp_contents_Mode_Info_Tagmatch";
                iconName = "Icon_Rond_Tag";
            }
            else if (_pvpBase.Pvp_Mod_Idx == 641 || _pvpBase.Pvp_Mod_Idx == 642)
            {
                title = "Pvp_contents_Mode_Info_Teammatch";
                iconName = "Icon_Rond_Team";
            }
            else if (_pvpBase.Pvp_Mod_Idx == 651 || _pvpBase.Pvp_Mod_Idx == 652)
            {
                title = "PVP_contents_mode_title_free";
                iconName = "Icon_Rond_Team_Free";
            }
            _labelExplain.text = string.Format("{0}", DataString.GetUIString(title));
            BLUtils.NGUISpriteChange(_sprModeIcon, iconName, false);
        }

        private void SetLabelOpenTime(PvpInfoList info)
        {
            // When the season content can't be entered, both the day and the time labels are
            // blanked and nothing more is filled.
            if (QueryData._Pvp.CanEnterSeasonContent(_Info) == false)
            {
                BLUtils.SetLabelText(labelOpenDay, string.Empty);
                BLUtils.SetLabelText(labelOpenTime, string.Empty);
                return;
            }

            string week = string.Empty;
            // A zero start or end day index means every day. Equal non-zero indices give the
            // one-day string, for example start 2 and end 2. Any other pair gives the start-to-end
            // range string.
            if (info.pvp_open_start_day_idx == 0 || info.pvp_open_end_day_idx == 0)
            {
                week = BLUtils.GetWeekString(eWeek.Everyday, false);
            }
            else if(info.pvp_open_start_day_idx != 0 && info.pvp_open_start_day_idx == info.pvp_open_end_day_idx)
            {
                week = DataString.GetUIString("PVP_Match_Day_Info1"
                                              , "<>Match_Day<>", BLUtils.GetWeekString((eWeek)info.pvp_open_start_day_idx, false));

            }
            else
            {
                week = DataString.GetUIString("PVP_Match_Day_Info2"
                                              , "<>Match_Day1<>", BLUtils.GetWeekString((eWeek)info.pvp_open_start_day_idx, false)
                                              , "<>Match_Day2<>", BLUtils.GetWeekString((eWeek)info.pvp_open_end_day_idx, false));
            }

            BLUtils.SetLabelText(labelOpenDay, week);

            DateTime convertStartTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(info.Pvp_Start_Unix_Time);
            DateTime convertEndTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(info.Pvp_End_Unix_Time);

            // An end hour of 0 is shown as 24 with minutes forced to 0. An end of 00:00 or 00:30
            // both read "24:00", while 23:59 stays "23:59".
            int endHour = convertEndTime.Hour != 0 ? convertEndTime.Hour : 24;
            int endMinute = convertEndTime.Hour != 0 ? convertEndTime.Minute : 0;

            // D2 pads each part to two digits, so 9:05 prints as "09:05".
            labelOpenTime.text = DataString.GetUIString("PVP_Match_Time_Info"
                                            , "<>Match_Time1<>", string.Format("{0:D2}:{1:D2}", convertStartTime.Hour, convertStartTime.Minute)
                                            , "<>Match_Time2<>", string.Format("{0:D2}:{1:D2}", endHour, endMinute));
        }

        private void SetBonusEvent(eBattleModeType battleType)
        {
            // The marker shows while QueryData._EventInfo reports a bonus event for this battle
            // mode.
            _objBonusEvent.SetActive(QueryData._EventInfo.IsExistBonusEvent(battleType));
        }

        private void SetNotiRedDot()
        {
            BLUtils.SetGameObjectActive(_notiRedDot, QueryData._Pvp.IsPvpNoti(_Info));
        }

        /// <summary>
        /// Refreshes only the bonus marker, using the mode cached by Set.
        /// </summary>
        public void UpdateBonusEvent()
        {
            _objBonusEvent.SetActive(QueryData._EventInfo.IsExistBonusEvent(_mode));
        }

        /// <summary>
        /// Re-evaluates only the now-playing label and remaining count, without repeating the other
        /// steps of Set.
        /// </summary>
        public void UpdateEnableUI()
        {
            SetPlayInfo(_Info);
        }
    }
}
