/// <summary>
/// Declares the game's enumerations, which hold no logic: each gives names to integer codes for
/// states, kinds, screens or settings. Most count up from zero in declaration order and often end
/// with a max member one past the last real entry. Others set explicit values in numeric ranges,
/// use negative values, or combine bits. Many members are aliases that share another member's
/// value; they compare equal to it, and Enum.ToString on such a value may print either name.
/// </summary>
public enum eAINonBattle
{
    non,
    goAhead,
    playerFollow,
    autoplay,
    wait,
    battleMode,
    /// <summary>
    /// waitMode takes wait's value (4), so both names are the same state, and a switch cannot list
    /// them as separate cases.
    /// </summary>
    waitMode = wait,
}

public enum eActionType
{
    non,
    p_atk,
    m_atk,
    all_atk,
    p_crit_rate,
    m_crit_rate,
    all_crit_rate,
    p_crit_run_rate,
    m_crit_run_rate,
    all_crit_run_rate,
    p_penetration,
    m_penetration,
    all_penetration,
    p_def,
    m_def,
    all_def,
    p_resist,
    m_resist,
    all_resist,
    max_hp,
    max_mp,
    hp_recover_value,
    mp_recover_value,
    all_recover_value,
    hp_auto_recovery,
    mp_auto_recovery,
    all_auto_recovery,
    move_speed,
    atk_speed,
    atk_delay,
    bonus_gold,
    bonus_exp,
    skill_idx,
    buff_idx,
    projectile_idx,
    p_absorption,
    m_absorption,
    a_absorption,
    p_immunity,
    m_immunity,
    all_immunity,
    p_reflection,
    m_reflection,
    all_reflection,
    all_cooltime,
    hp_recovery,
    mp_recovery,
    damage,
    life_steal,
    hide,
    hide_bush,
    ghost,
    polymorph,
    blind,
    fear,
    freeze,
    stun,
    mindcontrol,
    silence,
    blockade,
    aftermath,
    revival,
    growbig,
    target_lowhp,
    target_hprecovery,
    skill_successper,
    bossbattle_atk_up,
    red_buff,
    green_buff,
    instant_p_atk,
    instant_m_atk,
    instant_all_atk,
    sight_share,
    p_atk_def_move,
    true_damage,
    m_atk_move,
    shake,
    add_p_atk,
    add_m_atk,
    add_all_atk,
    close_immunity,
    range_immunity,
    m_atk_all_def,
    skill_active,
    burn,
    dispel,
    play_buff_idx,
    trans_stat_idx,
    atk_transform,
    def_transform,
    spawn_fieldobj,
    skill1_remain_cool,
    skill2_remain_cool,
    skill3_remain_cool,
    skill1_cooltime,
    skill2_cooltime,
    skill3_cooltime,
    move_atk_speed,
    /// <summary>
    /// max is 98: non starts at 0 and each member after it adds one, so max equals the number of
    /// members before it.
    /// </summary>
    max,
    /// <summary>
    /// None aliases non (0). Because it has an explicit initializer, it takes no new slot and
    /// leaves max at 98.
    /// </summary>
    None = non,
}

public enum eActiveType
{
    non,
    cooltime,
    my_buff,
    enemy_buff,
    max,
}

public enum eAnimatorState
{
    Idle,
    Play,
    Explode,
    Activate,
    Deactive,
}

public enum eAppVersionAction
{
    none,
    forceUpdate,
    update,
    max,
}

public enum eArenaGridType
{
    ranking,
    challenge,
}

public enum eArenaHeroTypes
{
    attType,
    defType,
    classType,
    upTypeAtt,
    upTypedef,
    upTypeClass,
}

public enum eArmorBreakAnimation
{
    armor_break,
}

public enum eAtkType
{
    non,
    skill,
    normal,
    jump,
    jump_skill,
    passive_skill,
    max,
}

public enum eBLChatTargetAnchor
{
    None,
    MainLobby,
    InGame,
    PvpLobby,
    FreeBattle,
    FreeBattle_HeroSelect,
    Max,
}

public enum eBLSceneName
{
    /// <summary>
    /// Ci is 0, so max (29) is one past GuildSurvivalLobby and equals the count of scene members.
    /// </summary>
    Ci,
    Title,
    Patch,
    main_lobby,
    BattleResult,
    guild_lobby,
    PVPResult,
    Loading,
    PVEBattle,
    DeathMatchScene,
    MobaScene,
    TagMatchScene,
    StreamingAssetsCopy,
    Scenario,
    DailyDungeonResult,
    HeroDungeon,
    DominationScene,
    SurvivalResult,
    PVPArenaView,
    PVPArenaPlay,
    UIPopLoading,
    PVPInviteLobby,
    UnderDungeonResult,
    GuildBossResult,
    GuildSurvivalResult,
    GuildBossScene,
    SurvivalLobby,
    UnderDungeonLobby,
    GuildSurvivalLobby,
    max,
}

public enum eBattleEvent
{
    none,
    stage_start,
    stage_clear,
    wave_start,
    wave_clear,
}

public enum eBattleModeType
{
    /// <summary>
    /// Error is -1, below Non (0), so it never collides with a real mode value.
    /// </summary>
    Error = -1,
    Non = 0,
    Hero_Choice = 1,
    /// <summary>
    /// From here values are set by hand and grouped in ranges: tens for story stages, 200s daily
    /// dungeons, 500s arena, 600s Warrior_Hall, 3000s challenges, 4000s heroes, 6000s guild, 7000s
    /// shops and 20000s the *_Enter entries. Casting any number between the groups gives an unnamed
    /// value.
    /// </summary>
    Adventure = 10,
    Story_Normal = 11,
    Stage_Info = 13,
    Stage_Results = 14,
    Story_Elite = 15,
    Hero_Dungeon_Book = 16,
    Hero_Dungeon_Book_Buff = 17,
    Main_Lobby = 99,
    Intro = 100,
    Daily_Dungeon_Main = 200,
    Daily_Dungeon_Tower_Main = 210,
    Daily_Dungeon_Tower_Normal = 211,
    Daily_Dungeon_Tower_Hard = 212,
    Daily_Dungeon_Tower_VeryHard = 213,
    Daily_Dungeon_Tower_Hell = 214,
    Daily_Dungeon_Tower_AllClear = 219,
    Daily_Dungeon_DeathRoom = 220,
    Daily_Dungeon_Destroyer = 230,
    Daily_Dungeon_Event = 240,
    Daily_Dungeon_Event_xxx = 241,
    Survival_Main = 300,
    Undermaze_Main = 400,
    Arena_Main = 500,
    Arena_Expert = 510,
    Arena_WorldInvasion = 520,
    Arena_DeathMatch = 530,
    Arena_TagMatch = 540,
    Warrior_Hall_Main = 600,
    Warrior_Hall_League_Main = 640,
    Warrior_Hall_League_AttDef = 641,
    Warrior_Hall_League_Domin = 642,
    Warrior_Hall_League_AttDef_Ranking = 643,
    Warrior_Hall_FreeMatch_Main = 650,
    Warrior_Hall_FreeMatch_AttDef = 651,
    Warrior_Hall_FreeMatch_Domin = 652,
    Warrior_Hall_Friendship_Random = 653,
    Gacha_Box = 901,
    Stamina_Token_Max = 902,
    Attendance = 903,
    Mail = 1000,
    Library_Main = 2010,
    Library_Sub = 2020,
    Challenge_Main = 3000,
    Mission_Daily = 3010,
    Mission_Daily_Guild = 3015,
    Achievement_Adventure = 3020,
    Achievement_Hero = 3030,
    Achievement_PVP = 3040,
    Achievement_Special = 3050,
    Hero_List = 4000,
    Hero_List_Info = 4010,
    Hero_Evolution = 4020,
    Hero_Dungeon = 4100,
    Hero_Get_Info = 4110,
    Hero_Jewel_Info = 4200,
    Hero_Skin_Info = 4300,
    Friend = 5000,
    Friend_Invite = 5010,
    Guild_Enter = 6000,
    Guild_Raid = 6001,
    Guild_Buff = 6002,
    Guild_Arena = 6003,
    Guild_DeathMatch = 6004,
    Guild_TagMatch = 6005,
    Guild_BossBattle = 6006,
    Guild_MiniGame = 6007,
    Guild_Survival = 6008,
    Guild_Create = 6009,
    Guild_Station = 6010,
    Guild_Develop = 6011,
    Guild_Temple = 6012,
    Guild_Bonus = 6013,
    Shop = 7000,
    Normal_Shop_Normal = 7001,
    Arena_Shop = 7002,
    Veterans_Shop = 7003,
    Survival_Shop = 7004,
    Vip_Shop = 7005,
    Cash_Shop_Gem = 7006,
    Normal_Shop_Package = 7007,
    Normal_Shop_Wandering = 7008,
    Cash_Shop_Gold = 7009,
    Cash_Shop_Energy = 7010,
    Guild_Shop = 7012,
    Charge_Shop_Event = 7013,
    Normal_Shop_Limit = 7014,
    Guild_Shop_Limit = 7015,
    Rune_Shop = 7016,
    Hero_Skin_Shop = 7017,
    Rune_Shop_Sell = 7018,
    Vip_Info = 7500,
    Option = 9000,
    Inventory_Main = 10000,
    Rune_Main = 11000,
    Rune_Compose = 11001,
    Gacha_Main = 12000,
    Gacha_Summon = 12001,
    Gacha_Event = 12002,
    Inverntory_Enter = 20000,
    Event_Enter = 20001,
    Quest_Enter = 20002,
    Hero_Enter = 20003,
    Rune_Enter = 20004,
    Gacha_Box_Enter = 20005,
    Friend_Enter = 20006,
    Adventure_Enter = 20007,
    Daily_Dungeon_Enter = 20008,
    Arena_Enter = 20009,
    Warrior_Hall_Enter = 20010,
    Survival_Enter = 20011,
    HeroDungeon_Enter = 20012,
    Achievement_Enter = 20013,
    HeroDungeonBook_Enter = 20016,
    Goods_Type = 80001,
    Event_Page = 90001,
    Hero_WeaponPiece = 90100,
    All = 100000,
    /// <summary>
    /// max is 100001, one above All; here it is a ceiling, not a member count.
    /// </summary>
    max = 100001,
    /// <summary>
    /// Every member from here is an alias of an earlier value. None, none and NONE all equal Non
    /// (0), Normal is Story_Normal (11), and Survial is Survival_Main (300), so any spelling
    /// compares equal to the same number.
    /// </summary>
    None = Non,
    none = Non,
    NONE = Non,
    Normal = Story_Normal,
    Survial = Survival_Main,
    UndergroundRaid = Undermaze_Main,
    Warrior_Hall_League = Warrior_Hall_League_Main,
    WarriorHallOutGame_Main = Warrior_Hall_Friendship_Random,
    Daily_Dungeon_Tower_First = Daily_Dungeon_Tower_Normal,
    Daily_Dungeon_Contents = Daily_Dungeon_DeathRoom,
    Daily_Dungeon_TeamTower = Daily_Dungeon_Destroyer,
    Time_Dungeon_DarkElf_1 = Daily_Dungeon_Event,
    Time_Dungeon_DarkElf_Thema_5 = Daily_Dungeon_Event_xxx,
}

public enum eBattleResult
{
    Win,
    Lose,
    /// <summary>
    /// victory, win and WIN all equal Win (0), so an equality test against any of them matches the
    /// same result.
    /// </summary>
    victory = Win,
    win = Win,
    WIN = Win,
}

public enum eBuffApplyType
{
    Add,
    Multiply,
}

public enum eBuffPositionType
{
    non,
    head,
    body,
    bottom,
    head_follow,
    body_follow,
    max,
}

public enum eBuffType
{
    buff,
    debuff,
    max,
    /// <summary>
    /// Buff and Debuff alias buff (0) and debuff (1); max stays 2 because aliases with initializers
    /// take no new slot.
    /// </summary>
    Buff = buff,
    Debuff = debuff,
}

public enum eCamZoomEffectType
{
    /// <summary>
    /// The values are not contiguous: 5, 6 and 7, then 11. Casting 8 to 10 gives a value with no
    /// name.
    /// </summary>
    Critical = 5,
    BeginStageCamEffect = 6,
    EndStageCamEffect = 7,
    KillTarget = 11,
}

public enum eCameraEffType
{
    other,
    zoomIn,
    zoomOut,
    zoomAuto,
    shaking,
    screen_fade,
    layer_fade,
}

public enum eChatActiveMode
{
    NONE,
    Only_Normal,
    Only_PVP,
    max,
}

public enum eChatMessageType
{
    /// <summary>
    /// non is -1 and Normal is 0. The other values are set by hand and are not in ascending order:
    /// Hero_Notice (99) is declared before Current_Time (95). max is 8001, one past MainNotiWindow.
    /// </summary>
    non = -1,
    Normal = 0,
    Guild = 1,
    Wisper = 2,
    System = 3,
    SystemCmd = 5,
    PVP_Team_Chat = 10,
    PVP_ALL_Chat = 11,
    PVP_Notice = 12,
    PVP_Invitation = 61,
    PVP_Invitation_Cancel = 62,
    GMTool_Notice = 71,
    Hero_Notice = 99,
    Current_Time = 95,
    Notice = 4000,
    EventNotice = 5000,
    MiniWindow = 6000,
    ChatNotiEmergencyWindow = 7001,
    MainNotiWindow = 8000,
    max = 8001,
}

public enum eChatNoticeShowType
{
    ShowAll,
    ShowChatNotice,
    SHowScreenNotice,
    max,
}

public enum eChatNoticeType
{
    /// <summary>
    /// Counting starts at 1, so EventNotice is 2 and max is 3. A default-initialized field holds 0,
    /// which no member names.
    /// </summary>
    NormalNotice = 1,
    EventNotice,
    max,
}

public enum eChatStartType
{
    GMTool = 1,
    Get_Star_Grade,
    Get_Hero_Grade,
    Ev_Star_Grade,
    Ev_Hero_Grade,
    VIP_Level,
    Get_Tier_Grade,
}

public enum eChatTabType
{
    /// <summary>
    /// The implicit members continue from non (-1), so System is 0, Normal 1, Wisper 2, Guild 3 and
    /// PVP 4. That makes max (5) the number of real tabs.
    /// </summary>
    non = -1,
    System,
    Normal,
    Wisper,
    Guild,
    PVP,
    max,
}

public enum eChatWindowStyle
{
    Mini,
    Full,
    max,
}

public enum eCheckStatus
{
    enable,
    /// <summary>
    /// StageClear aliases enable (0). Implicit numbering resumes from that alias, so maxLv is 1 and
    /// max ends at 27.
    /// </summary>
    StageClear = enable,
    maxLv,
    maxEquipPromotion,
    maxEquipPromotionByHero,
    maxSkillLv,
    maxHeroLevelLimitTeamLv,
    HeroDungeonNormalClear,
    HeroDungeonHardClear,
    lessHeroPromotionUp,
    lessMaterial,
    lessGold,
    lessGem,
    lessGearAwakenStone,
    lessGearAwakenKeyStoneItem,
    lessWeaponSkinPiece,
    lessExpPostion,
    lessHeroSoul,
    lessStageClearStar,
    StageHardClear,
    lessVipLevel,
    lessDungeonTryCount,
    lessSkillPoint,
    buildUpFinshed,
    NotBuildUpFinsh,
    ImpossibleOpenWeaponSkinBuff,
    WeaponSkinMaxGrade,
    DefaultWeaponSkin,
    max,
}

public enum eClearType
{
    none,
    Time,
    Kill,
    Wave,
    HeroCount,
    Level,
    Clear,
}

public enum eCollectStatus
{
    Unusable,
    NeedPiece,
    Summoned,
    SummonAble,
    max,
}

public enum eCondtionComplex
{
    none = 0,
    /// <summary>
    /// These values combine single bits. ImmuneDamagedAction is 2048+4096, SkillImmuneDebuff is
    /// 2048+8192 and SkillImmuneAttack is 16384+32768. ImmuneAll (63488) is the union of those
    /// three, bits 11 to 15. The type has no Flags attribute, so ToString on a combination that
    /// matches no member prints the number.
    /// </summary>
    ImmuneDamagedAction = 6144,
    SkillImmuneGhost = 4,
    SkillImmuneAttack = 49152,
    /// <summary>
    /// The three fixed-one-damage members are bits 16, 17 and 18, which all lie above ImmuneAll and
    /// above max.
    /// </summary>
    SkillFixedOneDamage_P = 65536,
    SkillFixedOneDamage_M = 131072,
    SkillFixedOneDamage = 262144,
    SkillImmuneDebuff = 10240,
    /// <summary>
    /// 272384 is SkillFixedOneDamage (262144) plus SkillImmuneDebuff (10240).
    /// </summary>
    SkillImmuneFixedOneDamageAndDebuff = 272384,
    ImmuneAll = 63488,
    /// <summary>
    /// max is ImmuneAll plus one.
    /// </summary>
    max = 63489,
}

public enum eCouponStatus
{
    All_Off,
    AOS_Only,
    iOS_Only,
    All_On,
}

public enum eDamageType
{
    normal,
    critical,
    dot,
    reflection,
    miss,
    resist,
    max,
}

public enum eDestructionType
{
    non,
    destructible,
    indestructible,
}

public enum eDiaryType
{
    guild_New_Member = 1,
    guild_Banquet_Open,
    guild_Boss_Clear,
    guild_Bonus_Buy,
    guild_Level_Up,
    guild_Member_Out,
    guild_Member_Ban,
    Guild_Create,
    max,
}

public enum eDoorAnimation
{
    up,
    down,
}

public enum eEmblemElement
{
    color,
    bg,
    mark,
    max,
}

public enum eEscortNPCType
{
    None,
    Hero,
    Monster,
    NPC,
}

public enum eEventConnectSort
{
    non,
    completeY_rewardY,
    completeN,
    completeY_rewardN,
}

public enum eEventLoginSort
{
    non,
    completeY_rewardY,
    completeN,
    completeY_rewardN,
}

internal enum eEventRewardItemType
{
    /// <summary>
    /// eItem_Max is 4, the count of the item slots before it.
    /// </summary>
    eItem1,
    eItem2,
    eItem3,
    eItem4,
    eItem_Max,
}

public enum eExitPopUseType
{
    /// <summary>
    /// Only three values exist, 0, 500 and 501, so other casts give unnamed values.
    /// </summary>
    NONSDK = 0,
    SDK_Use = 500,
    SDK_NonUse = 501,
}

public enum eExpreienceHeroStatus
{
    None,
    Have,
    CanUse,
    ExperiencePlayOver,
    Own,
    Common,
    Free,
    Max,
}

public enum eFieldObjectAnimation
{
    setup,
    standing,
    hit,
    down_ing,
    activate,
    collide_unit,
}

public enum eFieldObjectAttributeType
{
    non,
    item_drop_per,
    bomb_drop_per,
    regen_fairy,
    fairy_stock,
    regen_holy_grail,
    web_escape,
    durability,
    revive_time,
    kill_count_grail,
    buff_delay,
}

public enum eFieldObjectCollisionTarget
{
    non,
    enemy_body,
    ally_body,
    enemy_attack,
    ally_attack,
    enemy_all,
    ally_all,
    all,
}

public enum eFieldObjectID
{
    none = 0,
    woodbox = 500,
    maron_potion_hp = 1800,
    maron_potion_mp = 1801,
    maron_potion_speedup = 1802,
    maron_potion_ghost = 1803,
    maron_potion_skill = 1804,
    maron_potion_rage = 1805,
    maron_potion_invincible = 1806,
    maron_potion_poison = 1807,
    /// <summary>
    /// potion_min and potion_max alias 1800 and 1807, the first and last maron potion IDs. An
    /// inclusive range test against them covers exactly those eight members.
    /// </summary>
    potion_min = 1800,
    potion_max = 1807,
    volak_item_weapon = 4800,
    volak_item_weapon_rare = 4900,
    volak_item_armor = 5000,
    volak_item_armor_rare = 5100,
    /// <summary>
    /// volak_item_min and volak_item_max alias 4800 and 5100. The four volak items lie between them
    /// in steps of 100, so a range test also admits the unnamed numbers in between.
    /// </summary>
    volak_item_min = 4800,
    volak_item_max = 5100,
    domination_tower = 3000,
}

public enum eFieldObjectSync
{
    none,
    both,
    home,
}

public enum eFieldObjectType
{
    non,
    physics,
}

public enum eFriendInfoType
{
    None,
    GameFriend,
    FriendRequestWait,
    RecommendFriend,
}

public enum eFriendSendType
{
    None,
    One,
    All,
}

public enum eGachaPriceType
{
    Gold,
    Gem,
    Ticket,
    Free,
    max,
}

public enum eGachaStyle
{
    Single,
    Multi,
    max,
}

public enum eGachaType
{
    Normal,
    Rare,
    Event,
    HeroBox,
    SimpleMission,
    max,
}

public enum eGainCoinFullType
{
    none = 0,
    /// <summary>
    /// The non-zero members are negative: daily is -1 and weekend is -2.
    /// </summary>
    daily = -1,
    weekend = -2,
}

public enum eGridSortType
{
    /// <summary>
    /// The values count downward from -5 (all) to -9 (Recommend).
    /// </summary>
    all = -5,
    Tanker = -6,
    DameageDealer = -7,
    Support = -8,
    Recommend = -9,
}

public enum eGuildBnousGiveType
{
    None,
    Gold,
    Jam,
    HeroPiece,
    All,
    Max,
}

public enum eGuildBnousRankingTab
{
    None,
    Gold,
    Jam,
    Jackpot,
    max,
}

public enum eGuildBnousScrambleRankingTab
{
    None = 0,
    /// <summary>
    /// The values are set by hand and out of order: Jam (9011) is below Gold (9020), and max (9012)
    /// is one past Jam only.
    /// </summary>
    Gold = 9020,
    Jam = 9011,
    max = 9012,
}

public enum eGuildBnousTab
{
    none,
    GuildBonusOpen,
    GuildBonusPayment,
    GuildBonusScramble,
    max,
}

public enum eGuildBnousType
{
    None,
    Gold,
    Jam,
    Jackpot,
    Max,
}

public enum eGuildBossAwakeState
{
    Normal = 1,
    Awake,
    SuperAwake,
}

public enum eGuildBossClearReward
{
    CLEAR_REWARD = 1,
    ALL_CLEAR_REWARD,
}

public enum eGuildBossRankingType
{
    Normal,
    SuperAwakening,
}

public enum eGuildBossResultState
{
    Non,
    Fail,
    Success,
    Playing,
}

public enum eGuildBuffType
{
    /// <summary>
    /// PhysicsAttack is 30001 and each member after it adds one, so CriticalPoint is 30006.
    /// </summary>
    PhysicsAttack = 30001,
    PhysicsDefense,
    MagicAttack,
    MagicDefense,
    HealthPoint,
    CriticalPoint,
}

public enum eGuildEventNoti
{
    hide,
    show,
    max,
}

public enum eGuildGiveID
{
    LowReward,
    NormalReward,
    HighReward,
    RareReward,
    UniqueReward,
}

public enum eGuildJoinType
{
    comfirm_join,
    direct_join,
    max,
}

public enum eGuildLobbyEventType
{
    EventBase,
    PositionBnous,
    Banquet,
    BnousContest,
    max,
}

public enum eGuildMemberGrade
{
    /// <summary>
    /// Grades start at 1 with master and count up to Novice (6); max is 7. A default-initialized
    /// value (0) has no name.
    /// </summary>
    master = 1,
    subMaster,
    honor,
    elite,
    normal,
    Novice,
    max,
}

public enum eGuildMgtOpenTypeJoinTypePopup
{
    OpenType,
    JoinType,
    Max,
}

public enum eGuildMgtOrderBy
{
    Descending,
    Ascending,
    Max,
    /// <summary>
    /// Up and Low alias Descending (0) and Ascending (1); Max stays 2.
    /// </summary>
    Up = Descending,
    Low = Ascending,
}

public enum eGuildMgtOrderKind
{
    Grade,
    TeamLevel,
    LastestPlay,
    Contribution,
    Max,
}

public enum eGuildMgtSubTab
{
    none,
    Member,
    Invite,
    JoinComfirm,
    max,
}

public enum eGuildMgtTab
{
    Info,
    Member,
    Admin,
    Diary,
    /// <summary>
    /// none comes after Diary, so it is 4 and max is 5; the zero default is Info, not none.
    /// </summary>
    none,
    max,
}

public enum eGuildMoment
{
    Past,
    Today,
    Furture,
}

public enum eGuildNoticeStatus
{
    needShow,
    ignore,
}

public enum eGuildOpenType
{
    locked,
    opened,
    max,
}

public enum eGuildPermissionType
{
    Emblem,
    Public,
    Intro,
    Notice,
    Invite,
    Exile,
    approval,
    Appointment,
    Handover,
    Dissolution,
    Limit,
    Contribution_Stamina_Max,
    AllAllow,
    Max,
}

public enum eGuildRulesType
{
    Boss_Awakening_Decrease,
    Boss_Awakening_Increase,
    Boss_Awakening_Probability,
    Boss_Awakening_Retain_Time,
    Buy_Iap_Max,
    Buy_Iap_Min,
    Elite_Guild_Member_Point,
    Guild_arena,
    Guild_Awakening_Boss_Enter_Count,
    Guild_Banquet_Contribution_Count,
    Guild_Boss_Guild_Lv_Add_Count,
    Guild_Create_Cost,
    Guild_Create_Cost_Type,
    Guild_Create_Name_Num,
    Guild_develop,
    Guild_dungeon,
    Guild_Emblem_Change_jem,
    Guild_Emblem_Change_jem_Type,
    Guild_Introduce_Name_Num,
    Guild_Invite_Count,
    Guild_Normal_Boss_Enter_Add_Count,
    Guild_Normal_Boss_Enter_Add_Jem,
    Guild_Normal_Boss_Enter_Count,
    Guild_Normal_Boss_Enter_Count_Recovery,
    Guild_Normal_Boss_Play_Time,
    Guild_Notice_Text_Num,
    Guild_shop,
    Guild_station,
    Guild_Survival_Enter_Count_charge,
    Guild_Survival_Enter_Count_Free,
    Guild_Survival_Matching_GSP_Value,
    Guild_Survival_Matching_Refresh_Charge_jem,
    Guild_Survival_Matching_Refresh_Count_Charge,
    Guild_Survival_Matching_Refresh_Count_Free,
    Guild_Survival_REnter_Count_jem,
    Guild_Survival_Reward_Lose_Coin,
    Guild_Survival_Reward_Lose_Contribution,
    Guild_Survival_Reward_Win_Coin,
    Guild_Survival_Reward_Win_Contribution_Base,
    Guild_Survival_Reward_Win_Contribution_Value,
    Guild_temple,
    RandomBonusAmont_gold,
    RandomBonusAmont_jackpot,
    RandomBonusAmont_jem,
    RandomBonusAmont_Num,
    RandomBonusAmont_Total_Num,
    Weekly_Guild_Boss_Awakening_Count,
    /// <summary>
    /// This member is 47 and sits last, just before max (48). Its value does not follow the order
    /// of its name among the others.
    /// </summary>
    Guild_Boss_Enemy_Regen_Time,
    max,
}

public enum eHealSkill
{
    Type_All,
    Type_HaveHeal,
    Type_None,
    Type_UnKnown,
    max,
}

public enum eHeroBookBuffState
{
    locks,
    act,
    complete,
    max,
    /// <summary>
    /// on and Need both equal locks (0), Ready equals act (1), and Complete equals complete (2). C#
    /// names are case-sensitive, so complete and Complete are separate names for the same value.
    /// </summary>
    on = locks,
    Need = locks,
    Ready = act,
    Complete = complete,
}

public enum eHeroInfoContentPage
{
    None,
    HeroDetail,
    LevelUp,
    HeroSkill,
    StarUpgrade,
    EquipUpgrade,
    Jewel,
    SmeltRefinement,
    HeroSkin,
}

public enum eHeroSelectType
{
    None,
    SimpleLeader,
    SimpleSurvival,
}

public enum eHostStatus
{
    /// <summary>
    /// Maintenance is -1 and Ok is 0, so a default-initialized value reads as Ok.
    /// </summary>
    Maintenance = -1,
    Ok = 0,
}

public enum eHudDamageTargetRelation
{
    player,
    friendly,
    enemy,
    max,
}

public enum eHudDameageColor
{
    /// <summary>
    /// The order here is red, white, yellow (0 to 2), which is the reverse of the color blocks in
    /// eHudType.
    /// </summary>
    red,
    white,
    yellow,
    max,
}

public enum eHudType
{
    /// <summary>
    /// The members come in three color blocks of five, each in the order normal, crit, dot, miss,
    /// resist: yellow 0–4, white 5–9, red 10–14. For example, white_dot_damage is 5 + 2 = 7.
    /// eDamageType includes reflection, so its values do not line up with these offsets.
    /// </summary>
    yellow_normal_damage,
    yellow_crit_damage,
    yellow_dot_damage,
    yellow_miss,
    yellow_resist,
    white_normal_damage,
    white_crit_damage,
    white_dot_damage,
    white_miss,
    white_resist,
    red_normal_damage,
    red_crit_damage,
    red_dot_damage,
    red_miss,
    red_resist,
    hp_recovery,
    mp_recovery,
    skill_bubble,
    clearwave_bubble,
    escort_bubble,
    dash_cannot_bubble,
    skill_interception,
    max,
}

public enum eImmediateType
{
    bestPvp,
    guildQuest,
}
