/*
 * Drives one day tab of the guild boss lobby. SetWeekInfo converts the tab's day order to a day
 * index and stores it as _week. It then sets the day sprites, boss icon, difficulty, result badge,
 * selection state and lock from the boss table and guild state for that day. A tap goes back to
 * the owning lobby, which reselects tabs by day order and refreshes its clear mark. On Furture
 * days a tap only shows a message.
 */
using PacketModel;
using DataTable;
using Model;
using UnityEngine;

public class UI_Element_GuildBoss_Tab : MonoBehaviour
{
    /// <summary>
    /// Day order as given by the lobby; _week holds the matching day index that every lookup uses.
    /// </summary>
    private int _day_Order;

    public GameObject _select;
    public GameObject _noSelect;
    public GameObject _fail;
    public GameObject _clear;
    public GameObject _lock;
    public GameObject _awake;

    public UILabel _grade;

    public UISprite _selweekSprite;
    public UISprite _noSelweekSprite;

    public UISprite _selMonsterSprite;
    public UISprite _noSelmonsterSprite;

    [HideInInspector]
    public bool _isSelected;

    [HideInInspector]
    public eWeek _week;

    UI_Pop_GuildBoss_Lobby _baseComp;

    public void SetWeekInfo(int Day_Order, UI_Pop_GuildBoss_Lobby baseComp, bool isSelected)
    {
        _isSelected = isSelected;
        // _baseComp must be set before SetWeekState, which writes to its _clearImg.
        _baseComp = baseComp;
        _day_Order = Day_Order;

        eWeek dayIdx = (eWeek)GameData.GetTable<DataTable.Guild_Boss_Table>().DayOrderToDayIdx(_day_Order);
        _week = dayIdx;
        SetWeekSprite();
        SetWeekMonsterSprite();
        SetWeekGrade();
        SetWeekState();
        SetWeekSelect(isSelected);
        SetLock();
    }

    public eGuildBossAwakeState GetAwakeState()
    {
        Model.Guild_Boss_Table table = QueryData._Guild.GetGuildBossTable((int)_week);
        return (eGuildBossAwakeState)table.Boss_Type;
    }

    void SetWeekSelect(bool isSelected) {
        BLUtils.SetGameObjectActive(_select, isSelected);
        BLUtils.SetGameObjectActive(_noSelect, !isSelected);
    }

    void SetWeekSprite() {
        // The sprite name embeds the numeric day index, so day 3 gives ImgFont_Week_3 for both the
        // selected and unselected sprites.
        string spriteImage = string.Format("ImgFont_Week_{0}", (int)_week);
        BLUtils.NGUISpriteChange(_selweekSprite, spriteImage, false);
        BLUtils.NGUISpriteChange(_noSelweekSprite, spriteImage, false);
    }

    void SetWeekMonsterSprite() {
        Model.Guild_Boss_Table table = QueryData._Guild.GetGuildBossTable((int)_week);
        BLUtils.NGUISpriteChange(_selMonsterSprite, table.Boss_icon_resource, false);
        BLUtils.NGUISpriteChange(_noSelmonsterSprite, table.Boss_icon_resource, false);
    }

    void SetWeekGrade() {
        Model.Guild_Boss_Table table = QueryData._Guild.GetGuildBossTable((int)_week);
        string str = string.Empty;
        str = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, table.Guild_Boss_Difficulty);
        _grade.text = str;
    }

    void SetWeekState() {
        // Non and Playing also hide the lobby's shared clear image; Fail and Success leave it as
        // it is.
        switch (GetResultState()) {
            case eGuildBossResultState.Non:
            case eGuildBossResultState.Playing:
                BLUtils.SetGameObjectActive(_fail, false);
                BLUtils.SetGameObjectActive(_clear, false);
                BLUtils.SetGameObjectActive(_baseComp._clearImg, false);
                break;
            case eGuildBossResultState.Fail:
                BLUtils.SetGameObjectActive(_fail, true);
                BLUtils.SetGameObjectActive(_clear, false);
                break;
            case eGuildBossResultState.Success:
                BLUtils.SetGameObjectActive(_fail, false);
                BLUtils.SetGameObjectActive(_clear, true);
                break;
        }

        // The awake badge depends only on the table's Boss_Type, not on the result.
        BLUtils.SetGameObjectActive(_awake, GetAwakeState() == eGuildBossAwakeState.Awake);
    }

    void SetLock()
    {
        BLUtils.SetGameObjectActive(_lock, QueryData._Guild.GetGuildBossMoment((int)_week) == eGuildMoment.Furture);
    }

    #region onEvent
    public eGuildBossResultState GetResultState()
    {
        GuildBossList clear = QueryData._Guild.GetGuildBossByDayIdx((int)_week);
        eGuildMoment moment = QueryData._Guild.GetGuildBossMoment((int)_week);

        // With no boss record for the day, Past, Today and Furture all give Non.
        if (clear == null)
        {
            if (moment == eGuildMoment.Past)
            {
                return eGuildBossResultState.Non;
            }

            if (moment == eGuildMoment.Furture || moment == eGuildMoment.Today)
            {
                return eGuildBossResultState.Non;
            }
        }

        switch (moment)
        {
            case eGuildMoment.Past:
            case eGuildMoment.Today:

                // Status 0 or 1 means Playing; any other status on a past or current day counts as
                // Success.
                if (clear.status == 0 || clear.status == 1)
                {
                    return eGuildBossResultState.Playing;
                }

                return eGuildBossResultState.Success;

            case eGuildMoment.Furture:

                return eGuildBossResultState.Non;
        }

        // Fail is reached only when the moment is none of Past, Today or Furture.
        return eGuildBossResultState.Fail;
    }

    public void OnTab(bool inChecked)
    {
        // inChecked is not read; the day's moment alone decides whether the tab can be selected.
        eGuildMoment moment =  QueryData._Guild.GetGuildBossMoment((int)_week);

        if (moment == eGuildMoment.Furture)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Guild_Boss_Lobby_UI_Furture"));
            return;
        }

        _baseComp.UpdateElementTabs(_day_Order);
        _baseComp.UpdateClearMark();
    }
    #endregion
}
