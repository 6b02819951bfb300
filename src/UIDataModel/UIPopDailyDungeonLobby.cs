/*
 * Builds the daily dungeon lobby. UIPopDailyDungeonLobby.Setup keeps the table rows that open
 * today or every day, clones one card per row, and hands each card its row and the server packet
 * found for it. Each card draws its names, lock state, try count, weekday strip, thumbnail and
 * bonus badge, and counts its cooldown down once a second. A click checks team level, then
 * cooldown, then remaining attempts before opening the popup for the card's mode. RefreshUI asks
 * the server again and re-runs SetInfo on every existing card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using Network;
using UIDataModel;


namespace UIDataModel
{
    /// <summary>
    /// One dungeon card. Most queries read m_tableInfo, so SetInfo has to run before a click can be
    /// handled.
    /// </summary>
    public class UIDailyDungeonSelectObject : UIGridBaseItem
    {
        public Animator _animator;

        /// <summary>
        /// Daily Dungeon Upper Part 시작
        /// </summary>
        public UILabel label_dungeonOpenName;
        public UILabel label_dungeonCloseName;
        public UILabel label_contentOpenLevel;
        public UILabel label_tryCount;
        public UILabel label_enabelTime;
        
        public UILabel label_coolTime;

        public UILabel label_rewardTitle;
        public UILabel label_element;

        //이펙트 오브젝트
        public GameObject obj_coolTime;
        public GameObject obj_NocoolTime;

        //두 버튼은 보여주기식,  좌우 버튼 눌러주면 됨
        public GameObject obj_BtnOn;
        public GameObject obj_BtnOff;

        public GameObject obj_modeThumbnailPos;

        /// <summary>
        /// 던전 정보 테이블 정보
        /// </summary>
        public Model.Daily_Base m_tableInfo;
        /// <summary>
        /// 보너스 이벤드 오브젝트
        /// </summary>
        public GameObject _objBonusEvent;
        /// <summary>
        /// 레드 마크
        /// </summary>
        public GameObject _objNoti;

        /// <summary>
        /// Parent of the weekday strip. It is hidden for dungeons that open every day.
        /// </summary>
        public GameObject _weekMark;

        /// <summary>
        /// 활성화 된 요일
        /// </summary>
        public UISprite[] _weekMarksOn;
        /// <summary>
        /// 비활성화 된 요일판
        /// </summary>
        public UISprite[] _weekMarksOff;
        /// <summary>
        /// 던전 정보 패킷 정보
        /// </summary>
        private PacketModel.DailyDungeonInfo m_packetInfo;
        /// <summary>
        /// 현재 상태
        /// </summary>
        private eCheckContent m_currentContent;
        /// <summary>
        /// 쿨타임 (초단위)
        /// </summary>
        private int coolTime;
        /// <summary>
        /// Label color captured at each SetInfo before SetTryCout can tint it. It is restored while
        /// attempts remain.
        /// </summary>
        private Color _oiginColor;
        /// <summary>
        /// 섬네일
        /// </summary>
        private GameObject _thumbNailObj;

        public Model.Daily_Base GetTableInfo()
        {
            return m_tableInfo;
        }

        /// <summary>
        /// 월~일까지 활성화 표시
        /// </summary>
        private void SetWeekMark()
        {
            // Every-day dungeons skip the strip entirely, including the sprite setup below.
            if (BLUtils.IsEveryDay(m_tableInfo.Day_Idx))
            {
                _weekMark.SetActive(false);
                return;
            }

            // Rows sharing this battle mode type, one for each weekday the mode opens on.
            var dayofweekList = GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdxs(m_tableInfo.Battle_Mode_Type_Idx);

            for (var i = 0; i < _weekMarksOn.Length; i++)
            {
                // Slot position i is turned into a weekday, and the row with that Day_Idx supplies
                // the element sprite for both the on and off versions of the slot.
                var model = dayofweekList.Find(obj => obj.Day_Idx == (int)BLUtils.OrderToDayofWeek(i));
                var spriteName = BLUtils.GetElementSpriteName((eUnitElement)model.Element_Idx);
                BLUtils.NGUISpriteChange(_weekMarksOn[i], spriteName);
                BLUtils.NGUISpriteChange(_weekMarksOff[i], spriteName);
            }

            // Converts this row's own day back to a slot position and switches on that marker.
            _weekMarksOn[BLUtils.DayofWeekToOrder((eWeek)m_tableInfo.Day_Idx)].gameObject.SetActive(true);
        }

        /// <summary>
        /// Runs once from Setup when the card is created, then again from RefreshUI after each
        /// server reply. Every field is rebuilt, except the thumbnail, which is created once.
        /// </summary>
        public void SetInfo(Model.Daily_Base tableInfo, PacketModel.DailyDungeonInfo packetInfo)
        {
            m_packetInfo = packetInfo;
            m_tableInfo = tableInfo;
            _oiginColor = label_tryCount.color;
            SetActive();
            SetNoti();
            
            // Seconds left, taken from the shared daily dungeon query data. SetCoolTime draws it
            // only when it is not zero.
            coolTime = QueryData._DailyDungeon.GetCoolTimeToSec(tableInfo.Battle_Mode_Type_Idx);
            SetCoolTime();
            
            SetModeName(DataString.GetUIString(tableInfo.Daily_Title_String_KeyValue));
            SetContentOpenLabel(tableInfo.Daily_Open_TeamLv);
            m_currentContent = eCheckContent.None;

            SetWeekMark();

            // A null packet takes the else branch, which shows every attempt as used.
            if (packetInfo != null)
            {
                var maxchallenge = QueryData._DailyDungeon.MaxCount(m_tableInfo);
                SetTryCout(m_packetInfo.token_count, maxchallenge);
                // With no recorded play time the label shows 00 : 00 instead of the remaining
                // seconds.
                if (packetInfo.last_play_time == 0)
                {
                    CoolTimeReset();
                }
                else
                    SetCoolTime();
            }
            else
            {
                SetTryCout(GameData.GetTable<DataTable.Daily_Base>().GetMaxClearCount(tableInfo), tableInfo.Daily_Max_Clear);    
            }

            SetRewardTItle(DataString.GetUIString(tableInfo.Reward_Title_String));
            SetElement((eBattleModeType) m_tableInfo.Battle_Mode_Type_Idx);
            SetThumbnail(tableInfo.Title_Image);

            // Ticks once per second from now; a repeated SetInfo on the same card replaces the
            // earlier repeat, so only one runs.
            CancelInvoke("UpdateCoolTime");
            // The zero delay makes the first tick come right away, so the shown time drops by one
            // second soon after SetInfo.
            InvokeRepeating("UpdateCoolTime", 0f, 1f);

            SetBonusEvent((eBattleModeType)m_tableInfo.Battle_Mode_Type_Idx);
        }
        
        private void OnEnable()
        {
            AnimatorWrapper.Play(_animator, "daily_mode",0);
        }

        private void SetActive()
        {
            var maxchallenge = QueryData._DailyDungeon.MaxCount(m_tableInfo);
            // The card is locked when the team level is below the open level, when there is no
            // packet, or when no attempts remain. For example, a max of 3 with token_count 3
            // leaves 0, which locks it.
            var isContentLock = QueryData._HeroInfo._MemberInfo.level < m_tableInfo.Daily_Open_TeamLv || (m_packetInfo == null || maxchallenge - m_packetInfo.token_count <= 0);
            obj_BtnOn.SetActive(!isContentLock);
            obj_BtnOff.SetActive(isContentLock);
            // The open-level label is shown only for the level lock, not for the count lock.
            label_contentOpenLevel.gameObject.SetActive(QueryData._HeroInfo._MemberInfo.level < m_tableInfo.Daily_Open_TeamLv);

            // Below the open level, cooldown and count are hidden. Otherwise the tower main mode
            // shows the no-cooldown effect and every other mode shows the cooldown effect.
            if (QueryData._HeroInfo._MemberInfo.level < m_tableInfo.Daily_Open_TeamLv)
            {
                label_coolTime.gameObject.SetActive(false);
                obj_coolTime.SetActive(false);
                obj_NocoolTime.SetActive(false);
                label_tryCount.gameObject.SetActive(false);
            }
            else if (m_tableInfo.Battle_Mode_Type_Idx != (int)eBattleModeType.Daily_Dungeon_Tower_Main)
            {
                obj_coolTime.SetActive(true);
                obj_NocoolTime.SetActive(false);
            }
            else
            {
                obj_coolTime.SetActive(false);
                obj_NocoolTime.SetActive(true);
            }
        }

        private void SetModeName(string name)
        {
            label_dungeonOpenName.text = name;
            label_dungeonCloseName.text = name;
        }

        private void SetRewardTItle(string title)
        {
            label_rewardTitle.text = title;
        }

        private void SetElement(eBattleModeType battleMode)
        {
            // The element name is put into the mode's own text. Modes other than the two below
            // leave label_element unchanged.
            var element = DataString.GetUIString(BLUtils.GetElementText((eUnitElement)m_tableInfo.Element_Idx));
            if (battleMode == eBattleModeType.Daily_Dungeon_DeathRoom)
            {
                label_element.text = DataString.GetUIString("ui_daily_death_get_item", "<>value<>", $"{element}");
            }
            else if (battleMode == eBattleModeType.Daily_Dungeon_Destroyer)
            {
                label_element.text = DataString.GetUIString("ui_daily_break_dragon", "<>value<>", $"{element}");
            }
        }

        private void SetTryCout(int currentCnt, int maxCnt )
        {
            // Shows attempts left over the maximum. For example, max 3 with 1 used gives "2/3".
            label_tryCount.text = $"{maxCnt - currentCnt}/{maxCnt}";
            // The color turns red when every attempt is used.
            label_tryCount.color = maxCnt - currentCnt != 0 ? _oiginColor : Color.red;
        }

        private void SetContentOpenLabel(int needContentLevel)
        {
            label_contentOpenLevel.text = DataString.GetUIString("Daily_Dungeon_openlevel","<>value<>", $"{needContentLevel}");
        }

        private void SetThumbnail(string titleImg)
        {
            // The thumbnail is built only on the first call. Later calls keep it even if
            // Title_Image changed.
            if (_thumbNailObj == null)
            {
                // The prefab resource path is the fixed prefix followed by the row's title image
                // name.
                _thumbNailObj = BLUtils.CreateGameObjectWithParent(obj_modeThumbnailPos, ConstValues.ResName._resDailyModeThumbnailPos + titleImg);
                
                var animController = _thumbNailObj.GetComponent<UIDailyModeAnimator>();
                animController.Setup();
            }
        }
        
        private void SetCoolTime()
        {
            // At zero the label keeps its previous text, such as the 00 : 00 set by CoolTimeReset.
            if (coolTime == 0)
                return;
            
            // Minutes and seconds, each padded to two digits. For example, 125 seconds gives "02 :
            // 05".
            var timerString = $"{coolTime / 60:00} : {coolTime % 60:00}";
            label_coolTime.text = DataString.GetUIString("Daily_Dungeon_remainingtiem", "<>value<>", $"{timerString}");

        }

        private void CoolTimeReset()
        {
            var timerString = $"{00:00} : {00:00}";
            label_coolTime.text = DataString.GetUIString("Daily_Dungeon_remainingtiem", "<>value<>", $"{timerString}");
        }

        public void UpdateCoolTime()
        {
            // Called by InvokeRepeating once a second.
            coolTime--;
            // On reaching zero the count is clamped so it cannot go negative, the label shows 00 :
            // 00, and the repeat is cancelled.
            if (coolTime <= 0)
            {
                coolTime = 0;
                CoolTimeReset();
                
                CancelInvoke("UpdateCoolTime");
            }
            // After the reset this returns early because coolTime is zero, so 00 : 00 stays on
            // screen.
            SetCoolTime();
        }

        public int GetCoolTime()
        {
            return coolTime;
        }

        /// <summary>
        /// 팀레벨 체크
        /// </summary>
        public bool isOpenContent()
        {
            return m_tableInfo.Daily_Open_TeamLv <= QueryData._HeroInfo._MemberInfo.level;
        }

        /// <summary>
        /// 횟수
        /// </summary>
        public bool isEnoughPlayCount()
        {
            var maxchallenge = QueryData._DailyDungeon.MaxCount(m_tableInfo);
            // The tower main mode always counts as playable. Other modes need a packet and at
            // least one attempt left.
            var result = m_tableInfo.Battle_Mode_Type_Idx != (int)eBattleModeType.Daily_Dungeon_Tower_Main ? (m_packetInfo != null && maxchallenge - m_packetInfo.token_count > 0) : true;
            return result;
        }

        /// <summary>
        /// 시간이 지났는가?
        /// </summary>
        public bool isCoolTimeEnd()
        {
            // Uses the cooldown check in the shared query data, not this card's local countdown.
            // The tower main mode is always treated as ended.
            var result = m_tableInfo.Battle_Mode_Type_Idx != (int)eBattleModeType.Daily_Dungeon_Tower_Main ? QueryData._DailyDungeon.isCoolTimeEnd(m_tableInfo.Battle_Mode_Type_Idx) : true;
            return result;
        }

        /// <summary>
        /// 입장 제한된 이유 구하기
        /// </summary>
        public string GetDisableContentNotifyMsg()
        {
            switch (m_currentContent)
            {
                case eCheckContent.None:
                    return string.Empty;
                case eCheckContent.Enable:
                    return string.Empty;
                case eCheckContent.isCoolTime:
                    return string.Empty;
                case eCheckContent.Not_Enough_Count:
                    return string.Empty;
                case eCheckContent.Not_Enough_TeamLevel:
                    return string.Empty;
                case eCheckContent.Not_Possible_Time:
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Daily Dungeon Table 정보 Mode Type 구하기
        /// </summary>
        public int GetBattleModeTypeIdx()
        {
            // Returns 0 for a card without a row. onClick's switch ignores 0.
            return m_tableInfo == null ? 0 : m_tableInfo.Battle_Mode_Type_Idx;
        }

        public int GetDailyIdx()
        {
            return m_tableInfo == null ? 0 : m_tableInfo.Daily_Idx;
        }

        public void SetBonusEvent(eBattleModeType battleType)
        {
            // The badge follows whether the event data holds a bonus event for this mode.
            if (QueryData._EventInfo.IsExistBonusEvent(battleType))
            {
                _objBonusEvent.SetActive(true);
            }
            else
            {
                _objBonusEvent.SetActive(false);
            }
        }

        private void SetNoti()
        {
            // The red mark needs both the open level reached and the query data's notice flag for
            // this mode.
            BLUtils.SetGameObjectActive(_objNoti, QueryData._HeroInfo._MemberInfo.level >= m_tableInfo.Daily_Open_TeamLv
                                                  && QueryData._DailyDungeon.IsNoti((eBattleModeType)GetBattleModeTypeIdx()));
        }
    }
}

/// <summary>
/// Sets every sprite in four lists on the thumbnail prefab to _resourceName followed by the list's
/// number, 1 to 4, from one atlas.
/// </summary>
public class UIDailyModeAnimator : MonoBehaviour
{
    public Animator _animator;
    public List<UISprite> _spriteList1;
    public List<UISprite> _spriteList2;
    public List<UISprite> _spriteList3;
    public List<UISprite> _spriteList4;
    public string _resourceName;

    public void Setup()
    {
        SetSpriteName(_spriteList1, 1);
        SetSpriteName(_spriteList2, 2);
        SetSpriteName(_spriteList3, 3);
        SetSpriteName(_spriteList4, 4);
    }

    private void SetSpriteName(List<UISprite> _spriteList, int ressourcesNumber)
    {
        _spriteList.ForEach(obj =>
        {
            // Every sprite in a list gets the same name. Only the number differs between lists.
            var spriteName = $"{_resourceName}{ressourcesNumber}";
            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, obj, spriteName, false);
        });
    }
}

/// <summary>
/// Hero list filter that can hide heroes the player does not own.
/// </summary>
public class UIHeroDungenToggleOnlyShowHero : MonoBehaviour
{
    public UIButtonToogle _toggleShowHaveHeroOnly;

    /// <summary>
    /// The no-op default keeps a click before Set from calling a null delegate.
    /// </summary>
    private Action _onClickGridUpdate = () => { };

    public bool _IsShowHaveHeroOnly { get; set; }

    public void Set(bool defaultToogle, Action onClickGridUpdate)
    {
        _IsShowHaveHeroOnly = defaultToogle;
        _onClickGridUpdate = onClickGridUpdate;
        _toggleShowHaveHeroOnly.Setup(_IsShowHaveHeroOnly, null);
    }

    public void OnClickShowOnlyHaveHero()
    {
        // The flag flips before the callback, so a grid update that calls IsShow sees the new
        // state.
        _IsShowHaveHeroOnly = !_IsShowHaveHeroOnly;
        _onClickGridUpdate();
        _toggleShowHaveHeroOnly.Setup(_IsShowHaveHeroOnly, null);
    }

    /// <summary>
    /// With the filter off every hero passes. With it on, only heroes the player has pass.
    /// </summary>
    public bool IsShow(int heroIdx)
    {
        if (!_IsShowHaveHeroOnly)
            return true;

        return BLUtils.IsExistHero(heroIdx);
    }
}

public class UIPopDailyDungeonLobby : UIBaseModel
{
    /// <summary>
    /// Cards made by Setup. RefreshUI walks this list to update them in place.
    /// </summary>
    List<UIDataModel.UIDailyDungeonSelectObject> _objList = new List<UIDataModel.UIDailyDungeonSelectObject>();
    public GameObject prefabSelectObject;
    public GameObject anchorGrid;
    public UIGrid grid;
    
    public void Setup()
    {
        var nTodayDayInfo = QueryData._DailyDungeon._DayofWeek;

        // Clears the list of card references only. Objects already under anchorGrid are not
        // destroyed here.
        _objList.Clear();
        List<Model.Daily_Base> dungeonList = GameData.GetTable<DataTable.Daily_Base>().GetDailyDungeonModeList();
        foreach (var item in dungeonList)
        {
            // Keeps a row when its Day_Idx equals today's day or when it is marked every day.
            if (nTodayDayInfo.dayofweek != item.Day_Idx && !BLUtils.IsEveryDay(item.Day_Idx))
            {
                continue;
            }
            // May be null when the server sent nothing for this dungeon. SetInfo handles that
            // case.
            var packetInfo = QueryData._DailyDungeon.FindDungeonInfo(item.Daily_Idx, item.Battle_Mode_Type_Idx);

            var inst = BLUtils.CopyGameObjectWithParent(prefabSelectObject, anchorGrid);
            var objScript = inst.GetComponent<UIDailyDungeonSelectObject>();
            objScript.SetInfo(item, packetInfo);
            // Every card routes clicks to onClick, which finds the card script on the clicked
            // object.
            UIEventListener.Get(inst).onClick += onClick;
            _objList.Add(objScript);
        }
        // Repositions the grid once, after every card is in place.
        grid.Reposition();
    }

    public override void RefreshUI()
    {
        // The packet is looked up again inside the callback, so each card reads the data the
        // server just returned.
        ServerControl._RealServer.DailyDungeonInfo(result =>
        {
            foreach (var item in _objList)
            {
                var tableInfo = item.GetTableInfo();
                var packetInfo = QueryData._DailyDungeon.FindDungeonInfo(tableInfo.Daily_Idx, tableInfo.Battle_Mode_Type_Idx);
                item.SetInfo(tableInfo, packetInfo);
            }
        });
    }

    public void onClick(GameObject go)
    {
        Model.Daily_Base tableInfo = null;
        var sc = go.GetComponent<UIDailyDungeonSelectObject>();
        
        var battleType = sc.GetBattleModeTypeIdx();
        var dailyIdx = sc.GetDailyIdx();
        // The first failed check shows its own dialogue and stops the click.
        if (!CheckCanPlayDailyDungeon(sc))
        {
            return;
        }

        // The switch is on raw mode values. 210 fetches the march list from the server before
        // opening its stage select, while 220 and 230 look the row up again by daily index and
        // open their stage info.
        switch (battleType)
        {
            case 0:
                break;
            case 210:
                ServerControl._RealServer.DailyDungeon_TowerOfMarchList(result =>
                {
                    UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonTowerOfMarchStageSelect);
                });
                break;
            case 220:
                tableInfo = GameData.GetTable<DataTable.Daily_Base>().FindToDailyIdx(dailyIdx);
                UIManager._Instance.CreateRoomOfDeathStageInfo(tableInfo);
                break;
            case 230:
                tableInfo = GameData.GetTable<DataTable.Daily_Base>().FindToDailyIdx(dailyIdx);
                UIManager._Instance.CreateDestroyerStageInfo(tableInfo);
                break;
        }
    }

    /// <summary>
    /// Checks run in a fixed order: team level, then cooldown, then attempts. Only the first
    /// failure is reported.
    /// </summary>
    private bool CheckCanPlayDailyDungeon(UIDataModel.UIDailyDungeonSelectObject sc)
    {
        if (!sc.isOpenContent())
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_level_error",
                "<>value1<>", DataString.GetUIString(sc.m_tableInfo.Daily_Title_String_KeyValue),
                "<>value2<>", $"{sc.m_tableInfo.Daily_Open_TeamLv}"));
            return false;
        }
        else if (!sc.isCoolTimeEnd())
        {
            // The dialogue shows the card's local countdown, while the check above uses the query
            // data. The format matches the card label, for example 90 seconds gives "01 : 30".
            var timerString = $"{sc.GetCoolTime() / 60:00} : {sc.GetCoolTime() % 60:00}";
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString($"Daily_Dungeon_Cooltime",
                "<>value<>", $"{timerString}"));
            return false;
        }
        else if (!sc.isEnoughPlayCount())
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Enter_Error"));
            return false;
        }
        return true;
    }
}
