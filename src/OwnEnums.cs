// Small enums and code lists the game's code names; values follow the callers and tables where
// they show them, otherwise the order of first use.

public enum eNEW_Event_Type
{
    /// <summary>
    /// Values are explicit and have gaps, so casting an int outside this list gives an unnamed
    /// value, not an error.
    /// </summary>
    Grind_Town = 2,
    Grind_Pvp = 8,
    Survival_Premium = 11,
    Survival_Mode = 21,
    Advent_Challenge_Double = 22,
    Standardization_Dungeon = 23,
    Daily = 24,
    Daily_Premium = 25,
    Hero_Card_Box = 27,
    Hero_Expada = 28,
}

/// <summary>
/// Matches EventBaseInfo.event_type_idx (EventSystem.eventTypeIdx).
/// </summary>
public enum eBannerType
{
    /// <summary>
    /// 0, the default of a field of this type, has no name here.
    /// </summary>
    Tab = 1,
    Button = 2,
}

public static class EventTapType
{
    /// <summary>
    /// Equals 1, the number Month_Connect_Event shares with Daily_Attendance and Event_Double_Exp;
    /// as a const, its value is fixed at compile time.
    /// </summary>
    public const int DailyReward = (int)EventSystem.eventPopType.Month_Connect_Event;
}

public enum ePlayerInfo
{
    /// <summary>
    /// Numbered in order from 0 (heroLevelByName) to 10 (userVipLevel), so inserting a member
    /// renumbers every one after it.
    /// </summary>
    heroLevelByName,
    teamLevel,
    guildLevel,
    guildName,
    nickName,
    UserNumber,
    staminaLabel,
    recoveryTimeLabel,
    exp,
    serverInfo,
    userVipLevel,
}

/// <summary>
/// Same order as eLangType.
/// </summary>
public enum eLang
{
    /// <summary>
    /// Each member takes its number from the eLangType member beside it, so casting between the two
    /// enums keeps the language.
    /// </summary>
    KOR = eLangType.Kor,
    ENG = eLangType.Eng,
    CHN_GAN = eLangType.Chn_gan,
    CHN_BUN = eLangType.Chn_bun,
    JPN = eLangType.Jpn,
    IND = eLangType.Ind,
}

public enum eRankCndType
{
    /// <summary>
    /// Rank is 1; 0, the default, has no name.
    /// </summary>
    Rank = 1,
}

public enum ePVPLeagueSeasonRewardType
{
    best = 1,
    tier = 2,
}

public enum eGuildBossType
{
    MAIN,
    AWAKENING,
}

public enum eGuildBossRewardType
{
    ALLCLEAR,
    BOSS,
}

public enum eGuildBossStatus
{
    /// <summary>
    /// DONE is 0, so an unset field of this type reads as DONE.
    /// </summary>
    DONE,
}

public enum eGuildBossAwakeningAppearType
{
    NONE,
    RESULT_APPEAR,
}

public enum eStageClearType
{
    Sweep,
    Normal,
    Auto,
}

public enum eWRRwdPvPIdx
{
    TagMatch = 1,
    DeathMatch = 2,
}

/// <summary>
/// Crest_Type_Idx of the crest table; same numbers as CrestInven.eCrestTabType.
/// </summary>
public enum eCrestType
{
    /// <summary>
    /// ALL is 0, then fate is 1, training 2 and ordeal 3.
    /// </summary>
    ALL,
    fate,
    training,
    ordeal,
}

public enum eCrestStatusType
{
    ALL,
}

public enum eNotiState
{
    /// <summary>
    /// OFF is 0 and ON is 1.
    /// </summary>
    OFF,
    ON,
}

/// <summary>
/// Codes for SDKManager.SetGameEvent (eSDKGameEvent numbers).
/// </summary>
public static class GAMELOG_NODE
{
    /// <summary>
    /// Each code is the number of the eSDKGameEvent member it names, fixed when the code compiles.
    /// </summary>
    public const int BP_PATCH_MAIN = (int)eSDKGameEvent.DownLoadAsset_UpdateCheck;
    public const int BP_PATCH_FILE_CHECK = (int)eSDKGameEvent.DownLoadAsset_UpdateCheckReturn;
    public const int BP_PATCH_FILE_DOWN = (int)eSDKGameEvent.DownLoadAsset_UpdateStart;
    public const int BP_PATCH_END = (int)eSDKGameEvent.DownLoadAsset_UpdateDone;
}

public static class GameLog
{
    /// <summary>
    /// Codes for SDKManager.SetGameEvent (eSDKGameEvent numbers).
    /// </summary>
    public static class GameEvent
    {
        public const int GE_Load_Patch_Assets_Start = (int)eSDKGameEvent.Stream_UpdateCheck;
        public const int GE_Load_Patch_Unzip_Assets_Start = (int)eSDKGameEvent.Stream_UpdateStart;
        /// <summary>
        /// Same code as GE_Load_Patch_Unzip_Assets_Start, so the two events cannot be told apart
        /// once sent.
        /// </summary>
        public const int GE_Load_Patch_Unzip_Assets_1000_Start = (int)eSDKGameEvent.Stream_UpdateStart;
        public const int GE_Load_Patch_Assets_Success = (int)eSDKGameEvent.Stream_UpdateDone;
    }
}

public static class GA_Tracking
{
    /// <summary>
    /// Codes for SDKManager.SetGameEvent (eSDKGameEvent numbers).
    /// </summary>
    public static class GameEvent
    {
        public const int TUTORIAL_INTRO_END = (int)eSDKGameEvent.Tutorial_OneStep_Done;
        public const int TUTORIAL_ADVANTURE_END = (int)eSDKGameEvent.TwoLevelupDone;
    }
}

public static class g_Define
{
    public enum GAME_EVENT_TYPE
    {
        PATCH_HOST_INFO_REQUEST = eSDKGameEvent.GetHostStart,
        PATCH_HOST_INFO_SUCCESS = eSDKGameEvent.GetHostResult,
    }
}

public enum Shop_Category
{
    None,
    ChargeBM,
    EventShopExtra,
    CostumeBM,
}

public static class UIAnotherUserRank
{
    public enum UIFlowIndex
    {
        MainBattle,
        Pvp,
        Raid,
    }
}

public enum SimpleMissionType
{
    Level = 1,
}

public enum eAnimationControlUnitLoop
{
    BattleStart,
    StageStartEffect,
}

public enum eLayer
{
    wall = eLayerType.BGWall,
}

public enum eQUEST_CATEGORY
{
    CAT_EQUIP_LEVEL_UP,
}

public enum ShopCode
{
    GUILD,
}

public enum ePlayMode
{
    /// <summary>
    /// Local is 0 and the only mode named, so a default ePlayMode is Local.
    /// </summary>
    Local,
}

public enum eSDKPayStatusCode
{
    USER_CANCEL,
}

public enum eElementType
{
    Element_Volt,
}

public enum eQuestDetailType
{
    Hero_Upgrade_All,
}

public enum eCG_CHANGECREST_RESULT
{
    OK,
}

/// <summary>
/// created is 0, the value of an unset field of this type.
/// </summary>
public enum eBattleReadyState
{
    created,
}

/// <summary>
/// Values for RealServer.UnderDungeonSearchComplete's "immediately" argument.
/// </summary>
public static class eUnderDungeonSearchType
{
    /// <summary>
    /// A plain int const rather than an enum member, so it needs no cast where an int is expected.
    /// </summary>
    public const int eUnderDungeon_Gem = 1;
}

public enum eGameRuleType
{
    ALL,
}
