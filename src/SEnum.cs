using UnityEngine;
using System;
using ZeroFormatter;
using ZeroFormatter.Interfaces;
using System.Linq;

/// <summary>
/// Implicit member values count up from the previous explicit one, so inserting or reordering a
/// member shifts every later value. That matters wherever these values are stored or exchanged as
/// integers.
/// </summary>
public enum eInactive_Type
{
    non = 0,
    inactive = 1,
}

public enum eInviteLobbyTabType
{
    Friend = 0,
    Guild,
    Max,
}

/// <summary>
/// The members from head to weapon take values 1 to 7. max is 8, one past the last slot, because
/// non holds 0.
/// </summary>
public enum eItem_Parts_Idx
{
    non,
    head,
    jacket,
    cape,
    pants,
    shoes,
    golves,
    weapon,
    max,
    None = non,
    boots = weapon,
}

/// <summary>
/// The values are grouped by thousands (100s souls, 200s gear, 9000s currencies and counts, 500001
/// and up the free variants). They are explicit, so they can be matched against item data by
/// number. Non is -1 so that 0 is not taken to mean "no type".
/// </summary>
public enum eItem_Type_Idx
{
    Non = -1,
    Soul = 100,
    Complete_Hero_Soul = 101,
    Finish_Soul = 110,
    Soul_Box = 120,


    Gear = 200,
    Meterial_Gear = 210,
    Meterial_Smelt = 230,
    Weapon_Skin_Shard = 240,
    Meterial_Hero = 250,


    Hero_Exp_Potion = 1000,
    AutoPlay_Ticket = 1100, // 간편 모험 이용권
    Enchant_Item = 1200,    // 강화주문서
    Gold_Item = 1300,       // 골드 주머니
    Awakening_Stone = 1400, // 영웅 각성석


    Chest_Key = 2000,


    Event_Item = 3000,  // 이벤트 도전 카운트


    Cash_IAP = 9000,    // 채광 2배 통행권
    Cash_Real = 9010,   // 구매한 보석
    Cash_Free = 9011,   // 무료 보석

    Gold = 9020,    // 골드
    SkillUp_Point = 9030,   // 스킬 경험치
    Play_Token = 9040,      // 에너지
    Friend_Point = 9060,    // 우정포인트
    Team_Exp = 9070,        // 팀 경험치
    VIP_EXP = 9075,         // VIP 포인트
    Survival_Point = 9080,  // 서바이벌포인트
    Guild_Point = 9081,     // 길드포인트
    Pvp_Point = 9082,       // PVP포인트
    Arena_Point = 9083,     // 아레나 포인트

    Arena_Battle_Count = 9090,  // 아레나 입장권
    TeamMatch_Battle_Count = 9101,  // 팀매치 입장권
    DeathMatch_Battle_Count = 9102,  // 데스매치 입장권
    TagMatch_Battle_Count = 9103,  // 태그매치 입장권

    Hero_Dungeon_Count = 9104,    // 영웅던전 입장 횟수


    Crest = 70000,      // 심볼
    Crest_Box = 70010,  // 심볼상자

    Jewel = 80000,      // 보석

    Meterial = 90000,
    Etc = 91000,


    Package = 92000,

    Box_Random = 93000,
    Box_Choice_Hero = 94000,
    Box_Choice_Item = 95000,

    Gacha_Ticket_Normal = 100001,
    Gacha_Ticket_High = 100002,

    Complete_Hero_Ticket = 100100,

    Meterial_Stone = 400401,


    // 미지원?
    Free_Gold = 500001,
    Free_Gem = 500002,
    Free_Energy = 500003,
    Free_Team_Exp = 500005,
    Free_Survival_Point = 500006,
    Free_Guild_Point = 500008,
    Free_Hero_Point = 500009,
    Free_Arena_Point = 500010,
    Free_VIP_Exp = 500011,
    gold = Gold,
    Gold_Free = Free_Gold,
    Cash_Jam = Free_Gem,
    Carrige_Hero = Box_Choice_Hero,
}

/// <summary>
/// Cnt starts at 1, so max works out to 4 rather than the number of real members (3).
/// </summary>
public enum eItem_Value_Cnt_Type_Idx
{
    Cnt = 1,
    Hero_Exp = 2,
    Play_Cnt = 3,
    max,
}

public enum eJewelType
{
    None = 0,
    Red,
    Blue,
    Yellow,
    Green,
    White,
}
public enum eLabel
{
    HeroLevelName = 0,
    TeamLevel,
    NickName,
    AuthID,
    VIPLevel,
    ServerName,
    Exp,
    Stamina,
    StaminaRemainTime,
    GuildLv,
    GuildName,
    Max
}

public enum eLangType
{
    Kor = 0,
    Eng,
    Chn_gan,
    Chn_bun,
    Jpn,
    Ind,
    lang_1,
    lang_2,
    lang_3,
    lang_4,
    max,
}

public enum eLastLoginTime
{
    Online = 0,
    OneMinuteBefore,
    DayBeforMax15,
    DayBeforMax30,
    DayBeforMax30Over,

    Max,
}

/// <summary>
/// These values are Unity layer indices. Unity allows only 0 to 31, so pvpIcon at 31 is the last
/// usable layer. A layer mask for a member is 1 &lt;&lt; value, for example UnitEnmAttack gives 1
/// &lt;&lt; 17 = 131072. Water (4) and UI (5) match Unity's built-in layers.
/// </summary>
public enum eLayerType
{
    Default = 0,
    Water = 4,
    UI = 5,

    BGGroundCol = 8,
    BGPlatformCol = 9,

    UnitPlatformCol = 10,

    /// <summary>
    /// Allied and enemy units each use four consecutive layers in the same order (Col, JumpThr,
    /// Attack, Thr). Enemy = allied + 4, for example UnitAliAttack 13 becomes UnitEnmAttack 17.
    /// </summary>
    UnitAliCol = 11,
    UnitAliJumpThr = 12,
    UnitAliAttack = 13,
    UnitAliThr = 14,
    UnitEnmCol = 15,
    UnitEnmJumpThr = 16,
    UnitEnmAttack = 17,
    UnitEnmThr = 18,

    Dead = 19,

    BGDraw0 = 20,
    BGDraw1 = 21,
    BGDraw2 = 22,
    BGDraw3 = 23,

    GuardianWall = 24,
    BGWall = 25,
    Prop = 26,
    Empty1 = 27,

    NGUI = 28,
    UIPOP = 29,

    UiEffect = 30,
    pvpIcon = 31,
    Platform = BGPlatformCol,
    BGGroundMove = BGGroundCol,
    SummonedEnvirDeco = GuardianWall,
}

public enum eLeaderSkillCondtion
{
	Non = 0,
	Hero,
	Element,
	Role,
	Gender,
	All,
}

public enum eLibrarySort
{
    FIRST,
    SCEOND,
    THIRD,
    FOURTH,
}

public enum eLoadingState
{
    Non = 0,
    Battle,
    BG,
}

public enum eLoadingType
{
    Non = 0,    // 디폴트
    GradeChange, //  진화
    Battle,     // 일반전투
    BG,         // 백 그라운드 로딩
    Animation,  // 애니메이션 로딩
    max
}

/// <summary>
/// max is 4. It equals the number of stats only because Str starts at 0.
/// </summary>
public enum eMainStat
{
	Str = 0, // 힘
	Dex,  // 민첩
	Int,  // 지혜
	Con,  // 마법
	max,
	Size = max,
}


public enum eMarketIdx
{
    None = 0,
    DEV_Android,
    DEV_iOS,
    QA_Android,
    QA_iOS,
    OPEN_Android,
    OPEN_iOS,
    MAX,
    Google = DEV_Android,
    AppStore = DEV_iOS,
    GfportGoogle = QA_Android,
    Gfport = QA_iOS,
    GameFierO2 = OPEN_Android,
    O2 = OPEN_iOS,
}

/// <summary>
/// The values start at 1, so a default-initialized field (0) matches no member.
/// </summary>
public enum eMarketType
{
    MARKET_AOS = 1,
    MARKET_IOS,
    MARKET_MYCARD,
    MAX,
}

public enum eMathType
{
	non = 0,
	per,
	plus,
	minus,
	substitution,
	per_minus,
	per_set,
	multi,
	divide,
	ERROR,
}

public enum eNetworkPvpType
{
    RP = 0,
    BP,
    AP,
    max
}

public enum eNextCondition
{
    non = 0,       // 조건 없음.
    auto,       // 즉시 실행.
    damaged,    // 타격성공 시 진행 : 001000
    attack,     // 공격성공 시 진행
    input,      // 입력 시 진행
    input_move,     // 이동중 입력
    input_end_pause,    // 입력 종료 후 일시정지
    input_end_remove,   // 입력 종료 후 제거
    landing,            // 착지 후 진행
    attacked,           // 피격 성공 시 진행 : 110000
    skill_active,
    skill_use,
    timeinput_skill_active,
}
public enum eNoticePopType
{
    titleType = 1,
    startType,
}

/// <summary>
/// Members are numbered implicitly from 0, so max (16) equals the flag count. Each flag's index is
/// its position, and inserting a member renumbers every flag after it.
/// </summary>
public enum eOptimizationFlagType
{
	// General
	Comm_UnitShadow = 0,		// 유닛 & 투사체 그림자. (UnitBody 하위에 Shadow 프리팹을 붙임)
	Comm_JumpEffect,	// 유닛이 점프하고 사라질 때 나오는 이펙트
	Comm_FootDustEffect,	// 유닛이 뛸 때 발 아래에 깔리는 이펙트 (작은 이펙트)

	Skill_DamageEffect_Home, // 스킬 피격 파티클. 내편 걸 출력할지
	Skill_DamageEffect_Away, // 스킬 피격 파티클. 상대편 걸 출력할지
	Skill_TargetEffect,		// 스킬 타겟 찾을 때 나타나는 선택 이펙트 (지정형 스킬만)

    // Buff
    Buff_ActorEffect,          // 버프 이팩트.
    Buff_TargetEffect,         // 버프 이팩트.

	// Scene
	Map_Weather,		// 전투 씬에서 공통적으로 출력되는 날씨 효과
	Map_MainLayerObject,	// 배경에 깔리는 오브젝트 (전투 중, 배경에 큰 움직임이 없는 장식 덩어리들)

	// Sound
	Sound_Jump,		// 점프 사운드
	Sound_SkillVoice,	// 영웅 스킬 보이스

	// UI
	UI_NoMOBA_DamageText,		// 터치 인터페이스 모드에서 캐릭터 근처에 뛰어다니는 데미지 수치
	UI_Hero_Move_Speak,	// 이동 시 영웅 명대사 (연검노예: "뛰어라"), 영웅 대화창으로 이동한 서브 콘텐츠
	UI_Hero_Skill_Speak,	// 스킬 사용 시 영웅 명대사 (츤데레 영웅: "더 밟고 갑니다", 연검: "너 죽으면 숲의 양식이 될 거야!"), 영웅 대화창으로 이동한 서브 콘텐츠

	// Drop
	Drop_Coin,  // 코인 드롭.

	max
}
public enum eOptimizationType
{
    High = 0,
    Normal,
    Low,
    max,
}

public enum ePVPArenaAttType
{
	non = 0,
	Att_Physic,
	Att_Magic,
}

public enum ePVPArenaClassType
{
	non = 0,
	Tanker,
	P_Dealer,
	M_Dealer,
	Hybrid,
	Supporter,
}

public enum ePVPArenaDefType
{
	non = 0,
	Def_Physic,
	Def_Magic,
	Def_PnM,
}

/// <summary>
/// non is pinned to 255 so that the real effect types can run from 0. Trans_P_Atk through
/// Trans_AtkDelay are 0 to 18, projectile_penet is 26 and max is 27. max therefore counts only the
/// members after non.
/// </summary>
public enum ePassiveSkillEffType
{
    non = 255,

    /// <summary>
    /// The Trans_ members follow the same order as eProperty from P_Atk through MoveSpeed (0 to
    /// 17). Only Trans_AtkDelay (18) lines up with AtkDelay_Min.
    /// </summary>
    Trans_P_Atk = 0,    /// 물리 공격력 변화 (갑옷 방패 무기 등등 (녹색 무기옵션, 파란 부가옵션 적용대상), 현재 사용 안하지만 추가 할 수 있음)    HP값 쓰는 특별한 능력
    Trans_P_Crit_Run_Rate,  /// 물리 치명타 도주 변화    HP값 쓰는 특별한 능력
    Trans_M_Atk,    /// 마법 공격력 변화    HP값 쓰는 특별한 능력
    Trans_M_Crit_Run_Rate,  /// 마법 치명타 도주 변화    HP값 쓰는 특별한 능력
    Trans_P_Def,    /// 물리 방어력 변화    HP값 쓰는 특별한 능력
    Trans_M_Def,    /// 마법 방어력 변화    HP값 쓰는 특별한 능력
    Trans_MaxHp,    /// HP 변화    HP값 쓰는 특별한 능력
    Trans_MaxMp,    /// 마나 변화    HP값 쓰는 특별한 능력
    Trans_P_Penetration,    /// 물리 관통력 변화    HP값 쓰는 특별한 능력
    Trans_M_Penetration,    /// 마법 관통력 변화    HP값 쓰는 특별한 능력
    Trans_P_Crit_Rate,  /// 물리 치명타 확률 변화    HP값 쓰는 특별한 능력
    Trans_M_Crit_Rate,  /// 마법 치명타 확률 변화    HP값 쓰는 특별한 능력
    Trans_P_Resist,    /// 물리 저항력 변화    HP값 쓰는 특별한 능력
    Trans_M_Resist,    /// 마법 저항력 변화    HP값 쓰는 특별한 능력
    Trans_HpRecovery,   /// HP 회복력 변화    HP값 쓰는 특별한 능력
    Trans_MpRecovery,  /// 마나 회복력 변화    HP값 쓰는 특별한 능력
    Trans_AtkSpeed, /// 공격속도 변화    HP값 쓰는 특별한 능력
    Trans_MoveSpeed,    /// 이동속도 변화    HP값 쓰는 특별한 능력
    Trans_AtkDelay,  /// 공격 딜레이(경직) 변화    HP값 쓰는 특별한 능력


    skill_value,    /// 스킬 위력 (증폭)    일반 옵션 확률 / 특자, 스킬업 2, 지점 (파란 옵션 중 첫째 줄은 증폭 + 그 외 옵션 상시 발동)
    skill_manacost, /// 스킬 마나 소모량    일반 옵션 확률 / 스킬업 2 (타입 별 확률)
    skill_cooltime, /// 스킬 쿨타임    일반 옵션 확률 / 스킬업 2 (타입 별 확률)
    skill_interaction_rate, /// 스킬 상호작용 확률    일반 옵션 확률 / 스킬업 1 (모든 스킬 확률), 지점 (투사체 소환 확률)
    
    buff_value, /// 버프 위력     일반 옵션 확률 / 특자, 스킬업 2, 지점 (파란 옵션 중 첫째 줄은 증폭 + 그 외 옵션 상시 발동)
    buff_time,  /// 버프 지속 시간     일반 옵션 확률 / 스킬업 2 (타입 별 확률)
    
    projectile_range,   /// 투사체 사정거리 변화     일반 옵션 확률 / 스킬업 2, 증폭 (파란 옵션 중 첫째 줄은 증폭 + 그 외 옵션 상시 발동)
    projectile_penet,   /// 투사체 관통력     일반 옵션 확률 / 스킬업 2, 증폭 (파란 옵션 중 첫째 줄은 증폭 + 그 외 옵션 상시 발동)

	max,
    HP = Trans_P_Atk,
    MD = Trans_AtkDelay,
}

public enum ePassiveTypeRef
{
	non = 0,
	dot_health,
	immediately_health,
	dot_p_atk,
	dot_m_atk,
	dot_all_atk,
	immediately_p_atk,
	immediately_m_atk,
	immediately_all_atk,
	weapon,
	max,
}

public enum ePatchState
{
    None,           // 패치 정보를 설정받지 않은 상황
    GetPatchInfo,   // 접속 중. 서버와 패치 정보에 대한 통신 중.
    Need,           // 설정된 경로로부터 steam 파일을 읽었음. 패치가 필요한 상황이라고 판단함.
    Processing,     // 패치 중. 통신을 통해 스트림 파일이나 에셋 번들 파일을 다운로드 중.
    Error,          // 100회까지 패치 받기 시도했으나 실패
    Complete,       // 스트림을 내려받았으며 다운로드 받아야 할 에셋이 0개.
}

public enum ePenetrationType
{
	non,
	all,
	unit,
	ground,
	max,
}

/// <summary>
/// Android is 1 and iOS is 100, so these values are not contiguous and cannot serve as array
/// indices.
/// </summary>
public enum ePlatformType
{
    Android = 1,    // aos
    iOS = 100,  // ios
}

public enum ePlayType
{
    None,
    Playing,
    Complete,
}

public enum ePlay_Mode
{
    UserPlay = 1,   // 일반 플레이 모드 
    AutoTicket,     // 모험 스킵 이용권 사용하는 모드.
    max
}

/// <summary>
/// The members are implicit values from 0, so each key's number depends on its position. Inserting
/// a member changes the number of every later key.
/// </summary>
public enum ePrefsKey
{
    Game_BgmSound = 0,      // 게임 효과음   
    Game_EffSound,          // 게임 음향     
    Game_Vibrate,           // 게임 진동KJN
    Game_NeverSleep,        // 항상 화면 유지 설정
    Game_SaveBattery,       // 배터리 절약 설정
    Game_Controller_Button,   // 버튼형 컨트롤러     : Release 에서는 안씀.
    Game_Controller_JoyStick, // 조이스틱형 컨트롤러 : Release 에서는 안씀.
    Game_DamageInfo_MainPlayer, // 주인공에 대한 데미지 정보 출력 타입. : Release 에서는 안씀.
    Game_DamageInfo_All,        // 모든 캐릭터에 대한 데미지 정보 출력 타입. : Release 에서는 안씀.

    Alarm_GameSystem,     // 시스템 정보
    Alarm_Push,           // 푸시메시지
    Alarm_Notice,         // 공지사항
    Invite_Friend,        // 친구초대
    Invite_FreeWar,        // 자유전투 초대
    Invite_Guild,         // 길드초대

    // 화질 세팅 저장
    GameQuality_High,
    GameQuality_Normal,
    GameQuality_Low,
    FirstPatchComplete, // 맨 처음 패치 받았는지.
    UseTutorial,        // 튜토리얼 사용할건지? 0이면 진행한 튜토리얼 X, 1이면 진행한 튜토리얼 o
    UseTutorialAnchor,  // 튜토리얼이 완료되고 이기면 튜토리얼이 끝났다고 Anchor 해준다. 
    ShowSurvivalAllClear,  // 서바이벌 전체 클리어 화면을 봤는지. 1이면 봤다.
    /// <summary>
    /// The stored value is a single '|'-separated string, in the form the comment above shows.
    /// </summary>
    WhisperUserInfo,    // 귓속말 되었던 유저 정보 보관 : PlayerPref NickName|name1|name2|name3|... 형식.

    max,
    Option_Key_Low = GameQuality_High,
}

public enum eProjectilNextAniType
{
    none = 0,   // 아무일도 없다.
    NextAni,    // 다음 애니를 재생한다.
    NextAniByCrash, // 충돌중에만 연속 재생한다.
}

public enum eProjectileCollideType
{
	Enemy = 0,
	Allie,
	Both,
}

/// <summary>
/// Each tier takes three consecutive values: base, _1 and _2. For example, Lower is 1 and Lower_2
/// is 3, Myth is 22 and Myth_2 is 24, and max is 25.
/// </summary>
public enum ePromotion
{
    non = 0,

    Lower,  // 하급
    Lower_1,  // 하급1
    Lower_2,  // 하급2

    Normal,  // 중급
    Normal_1,  // 중급1
    Normal_2,  // 중급2

    High,  // 상급
    High_1,  // 상급1
    High_2,  // 상급2

    Rare,  // 고급
    Rare_1,  // 고급1
    Rare_2,  // 고급2

    Hero,  // 영웅
    Hero_1,  // 영웅1
    Hero_2,  // 영웅2

    Ancient,  // 고대
    Ancient_1,  // 고대1
    Ancient_2,  // 고대2

    Legend,  // 전설
    Legend_1,  // 전설1
    Legend_2,  // 전설2

    Myth,  // 신화
    Myth_1,  // 신화1
    Myth_2,  // 신화2

    max,
    Max = max,
    Grade_1 = Lower,
    PROMOTION_ATTAIN = Hero,
}

/// <summary>
/// none is pinned to 255 so that the real properties can start at 0. P_Atk through
/// SkillCoolTime_ALL run from 0 to 31, so max is 32.
/// </summary>
public enum eProperty
{
	// None
	none = 255,

	// HP 값
	P_Atk = 0,	/// 물리 공격력 - hp 전투 값
	P_Crit_Run_Rate,  /// 물리 치명타 도주 - hp 전투 값
	M_Atk,	/// 마법 공격력 - hp 전투 값
	M_Crit_Run_Rate,  /// 마법 치명타 도주 - hp 전투 값
	P_Def,	/// 물리 방어력 - hp 전투 값
	M_Def,	/// 마법 방어력 - hp 전투 값
	MaxHp,
	MaxMp,
	P_Penetration,	/// 물리 관통력 - hp 전투 값
	M_Penetration,	/// 마법 관통력 - hp 전투 값
	P_Crit_Rate,  /// 물리 치명타 확률 - hp 전투 값
	M_Crit_Rate,  /// 마법 치명타 확률 - hp 전투 값
	P_Resist,	/// 물리 저항력 - hp 전투 값
	M_Resist,	/// 마법 저항력 - hp 전투 값
	HpRecovery,   /// HP 회복력 - hp 전투 값
	MpRecovery,  /// 마나 회복력 - hp 전투 값
	AtkSpeed, /// 공격속도 - hp 전투 값
	MoveSpeed,	/// 이동속도 - hp 전투 값
    AtkDelay_Min,  /// 공격 딜레이(경직) - hp 전투 값 최소
    AtkDelay_Max,  // 공격 딜레이(경직) - hp 전투 값 최대
    JumpHeight,
    JumpMass,

    BonusGold,
    BonusExp,

    // double형 계산값
    Hp_Auto_Recovery,  // HP 재생력 - double형 계산값
    Mp_Auto_Recovery,  // 마나 재생력 - double형 계산값

    Normal_P_Atk,  /// *기본공격력* - double형 계산값
    Normal_M_Atk,  /// *기본공격력* - double형 계산값
    
    Add_Damage,  /// *추가 대미지* - double형 계산값
    
    // 스킬 쿨타임 감소 값. 0에 가까울 수록 높고 100에 가까울수록 감소값이 높음.
    // 스킬 타입에 따라서 Slot1, Slot2, Slot3 중 하나를 Max 를 뺀 값으로 Clamp 시키자.
    SkillCoolTime_Slot1,    // 스킬 쿨타임 
    SkillCoolTime_Slot2,    // 스킬 쿨타임 
    SkillCoolTime_Slot3,    // 스킬 쿨타임 
    SkillCoolTime_ALL,      // 스킬 전부 쿨타임 

	max,
	Size = max,
	Gear_Size = AtkDelay_Min,
}

public enum ePropertyCalcType
{
    ItemType = 18,
}

public enum ePublishSort
{
    DEV = 0,
    QA,
    OPEN,
    LIVE,
    MAX
}

public enum ePushServiceType
{
    JPush = 0,
    GoogleiOS,
    Editor,
}

public enum ePveDifficult
{
    None = 0,   // 없음,
    Easy,       // 쉬움,
    Normal,     // 보통,
    Hard,       // 어려움,
}

public enum ePveWeather
{
    Non = 0,
    weather_fire01,
    weather_leaf01,
    weather_sandstorm02,
    weather_redleaf02,
    weather_cloud04,
    weather_snow03,
    weather_fireball05,
    weather_dark06,
    weather_steam07,
    weather_poison08,
}

/// <summary>
/// The hundreds digit groups clear types: 1xx daily, 2xx adventure, 3xx hero, 4xx PVP, 5xx/6xx
/// other. The numbers are explicit, so they can be compared with quest data by value.
/// </summary>
public enum eQuestClearType
{
    non = 0,                    		// 없음

    Connect = 101,              		// 접속하기
    Daily_Story_Battle = 102,   		// 스토리전투  1회
    Daily_Hero_Dungeon_Battle = 103,  	// 영웅 던전 전투 1회
    Daily_Pvp_DeathMatch = 104, 		// PVP DeathMatch 전투 1회
    Daily_Pvp_Team_Attdef = 105,    	// PVP 팀 AttDef 전투 1회
    Daily_Pvp_Team_Domin = 106, 		// PVP 팀 Domin 전투 1회
    Daily_Pvp_TagMatch = 107,   		// PVP 태그매치 전투 1회
    Daily_Arena_Battle_1 = 108, 		// PVP 아레나 전투 1회  
    Daily_Arena_Battle_2 = 109, 		// PVP 아레나 전투 2회  
    Daily_Survival_Battle = 110,    	// 서바이벌 전투 1회
    Daily_Friend_Point = 111,   		// 우정포인트 보내기
    Daily_DailyDungeon_Tower = 112,   	// 타왈론의 도전실 1회
    Daily_DailyDungeon_DeathRoom = 113,    // 데스룸
    Daily_DailyDungeon_Destroyer = 114,    // 디스트로이
    Daily_Get_Stamina = 115,    		// 에너지 획득 50
    Daily_Get_Gold = 116,   			// 골드 획득 50000
    Daily_Buy_NormalMarket = 117,   	// 일반 상점에서 상품 구매 시도 - 없을 경우 클리어
    Daily_Hero_Levelup = 118,   		// 영웅 레벨업 1회
    Daily_Hero_Gearup = 119,    		// 영웅 장비 강화 1회
    Daily_Hero_Skillup = 120,   		// 영웅 스킬업 1회
    Daily_Hero_Buildup = 121,   		// 영웅 빌드업 1회
    Daily_Hero_Evolutionup = 122,   	// 영웅 진화 1회
    Daily_Normal_Gacha = 123,   		// 일반 소환 1회
    Daily_High_Gacha = 124,     		// 고급 소환 1회 
    Daily_Use_Accumulate_Gem = 125,		// 보석 사용 100
    Daily_UnderDungeon_Clearup = 126,   // 지하 던전 클리어 1회

    Clear_DailyQuest = 199,     	// 일일 퀘스트 1개  클리어

    Story_Battle = 201,         	// 스토리전투 완료
    Adv_HeroDungeon_Clear_Cnt = 202,    // 영웅 던전 전투 클리어 횟수
    Story_AreaEnter_Index = 203,    // 스토리던전 입장 지역 인덱스
    Kill_Monster = 204,         	// 몬스터 처치 100회
    Kill_Monster_Index = 205,   	// 몬스터 인덱스
    Story_StageClear_Index = 206,  		// 스토리스테이지 클리어 인덱스
    Adv_ModePlay_Survival_Cnt = 207,    // 모험 생존 모드 클리어 횟수
    Adv_ModePlay_Gurad_Cnt = 208,   	// 모험 수호 모드 클리어 회수
    Adv_ModePlay_AllKill_Cnt = 209, 	// 모험 섬멸 모드 클리어 회수
    Adv_ModePlay_Boss_Cnt = 210,    	// 모험 보스 모드 클리어 회수
    UnderDungeon_Clearup = 211,         // 지하 던전 클리어    
    TeamLevel = 212,                    // 팀 레벨 달성
    Survival_Battle_Accumulate = 213,   // 서바이벌 64강 달성 누적 *
    Survival_Battle_Plus_Reward_Cnt = 214,  // 서바이벌 누적 보너스 수령 *
    DailyDungeon_Tower = 215,           // 일일 던전 달성 횟수
    DailyDungeon_Tower_Index = 216,     // 일일 던전 달성 최고 인덱스
    DailyDungeon_DeathRoom = 217,       // 일일 던전 달성 횟수       
    DailyDungeon_Destroyer = 218,       // 일일 던전 달성 횟수       

    Hero_Get_Index = 301,       	// 영웅 모집 하기
    Hero_Get_Number = 302,      	// 영웅 모집 횟수
    Hero_Index_Level = 303,     	// 특정 별 영웅의 레벨
    Star_Hero_Get = 304,            // 별 영웅 획득
    Grade_Hero_Get = 305,       	// 특정 진화로 영웅 획득
    Hero_Levelup = 306,         	// 영웅 레벨업
    Hero_Gearup = 307,          	// 장비 강화하기
    Hero_Skillup = 308,         	// 스킬 교체하기
    Hero_Buildup = 309,         	// 빌드업 하기
    Hero_Evolutionup = 310,     	// 진화 하기
    Hero_Weapon_Smelt_Cnt = 311,        // 무기 제련 횟수
    Hero_Tier_Get = 312,                // 영웅 티어 획득
    Hero_Element_Get = 313,             // 영웅 속성 획득
    Hero_Role_Get = 314,                // 영웅 직업 획득
    Hero_Man_Get_Num = 315,             // 영웅 남자 습득
    Hero_Woman_Get_Num = 316,           // 영웅 여자 습득

    Pvp_Battle = 401,       		// PVP 전투
    Pvp_Team_Attdef_Win = 402, 		// PVP 팀 AttDef 승리
    Pvp_Team_Attdef_Lose = 403,   	// PVP 팀 AttDef 패배
    Pvp_Team_Domin_Win = 404,     	// PVP 팀 Domin 승리
    Pvp_Team_Domin_Lose = 405,    	// PVP 팀 Domin 패배
    Pvp_Tag_Match_Win = 406,      	// PVP 태그 매치 승리
    Pvp_Tag_Match_Lose = 407,     	// PVP 태그 매치 패배
    Arena_Battle_1 = 408,           // PVP 아레나 전투(승패 관계 없이)
    Arena_Battle_2 = 409,           // PVP 아레나 연승
    Pvp_DeathMatch = 410,           // PVP 데스매치 전투 (승패 관계 없이)
    Pvp_DeathMatch_Kill_Cnt = 411,  // 데스매치 처치 달성
    Pvp_DeathMatch_Die_Cnt = 412,   // 데스매치 방에서 죽기
    Pvp_TeamMatch_Kill_Cnt = 413,   // 팀 매치 방에서 승리
    Pvp_TeamMatch_Die_Cnt = 414,    // 팀 매치 방에서 패배
    Pvp_DeathMatch_Con_Kill_Cnt = 415,  // 데스매치 처치 연속 달성
    Pvp_DeathMatch_Revenge_Cnt = 416,   // 데스매치 복수 달성

    GameFriend_Get_Num = 501,       // 게임 친구 획득
    Invite_SocialFriend = 502,      // 페이스북 친구 초대
    Guild_Join = 504,               // 길드에 가입하기
    Get_Gold = 505,                 // 골드  획득
    Use_Accumulate_Gold = 506,      // 골드 사용  300,000
    Use_Accumulate_Gem = 507,       // 보석 사용  1개
    Complete_All_Clear_DailyQuest = 508,  // 일일퀘스트 모두 클리어  하기
    Crest_Compose_Cnt = 509,        // 심볼 조합 횟수
    Normal_Gacha_Cnt = 510,         // 일반 모집 횟수
    High_Gacha_Cnt = 511,           // 고급 모집 횟수
    Event_Gacha_Cnt = 520,          // 이벤트 모집 횟수
    Friend_Point = 521,             // 우정 포인트 획득
    Buy_NormalMarket_Cnt = 522,     // 일반 마켓 구매 횟수

    Connect_Account = 590,          // 계정 연동 
    Gem_Buy = 601,                  // 보석 구매
    Cash_Buy = 602,                 // 현금 구매
    DailyEvent_Clear_Cnt = 603,     // 이벤트 퀘스트 달성 횟수

    Connect_Time_Event = 605,       // 시간연동 이벤트 */
    CumulLogin_Event = 606,         // 누적 출석 이벤트 */
    Friendpoint_Acquisition_Cnt = Friend_Point,
    Daily_Friendpoint_Acquisition = Daily_Friend_Point,
    Daily_All_Quest_Complete = Complete_All_Clear_DailyQuest,
    Daily_Quest_Accumulate = Clear_DailyQuest,
    Friend_Get_Cnt = GameFriend_Get_Num,
    Team_Level = TeamLevel,
    Reach_Team_Lv = TeamLevel,
    Hero_Star_Get = Star_Hero_Get,
    Istrian_Get = Hero_Man_Get_Num,
    Fulgria_Get = Hero_Woman_Get_Num,
    Total_Monster_Kill = Kill_Monster,
    Hero_Dungeon_Quest_Count = Adv_HeroDungeon_Clear_Cnt,
    Daily_Dungeon_Tower_Play = Daily_DailyDungeon_Tower,
    Daily_Dungeon_DeathRoom_Play = Daily_DailyDungeon_DeathRoom,
    Daily_Dungeon_Destroyer_Play = Daily_DailyDungeon_Destroyer,
    Daily_Dungeon_Tower_Win = DailyDungeon_Tower,
    Daily_Dungeon_Tower_Win_StageIndex = DailyDungeon_Tower_Index,
    Daily_Dungeon_DeathRoom_Win = DailyDungeon_DeathRoom,
    Daily_Dungeon_Destroyer_Win = DailyDungeon_Destroyer,
    Daily_Survival_Dungeon_Play = Daily_Survival_Battle,
    Survival_Type_StageClear = Adv_ModePlay_Survival_Cnt,
    Escort_Type_StageClear = Adv_ModePlay_Gurad_Cnt,
    Destroy_Type_StageClear = Adv_ModePlay_AllKill_Cnt,
    Boss_Type_StageClear = Adv_ModePlay_Boss_Cnt,
    Pvp_Play = Pvp_Battle,
    Pvp_DeathMatch_Play = Pvp_DeathMatch,
    Pvp_DeathMatch_Mokill_Cnt = Pvp_DeathMatch_Kill_Cnt,
    Pvp_DeathMatch_ContinuityKill_Cnt = Pvp_DeathMatch_Con_Kill_Cnt,
    Pvp_DeathMatch_deathCount = Pvp_DeathMatch_Die_Cnt,
    Pvp_DeathMatch_RevengeKill_Cnt = Pvp_DeathMatch_Revenge_Cnt,
    Pvp_Team_AttDef_Win = Pvp_Team_Attdef_Win,
    Pvp_Team_AttDef_Lose = Pvp_Team_Attdef_Lose,
    Pvp_Team_Dominate_Win = Pvp_Team_Domin_Win,
    Pvp_Team_Dominate_Lose = Pvp_Team_Domin_Lose,
    Pvp_Normal_TagMatch_Win = Pvp_Tag_Match_Win,
    Pvp_Normal_TagMatch_Lose = Pvp_Tag_Match_Lose,
    Pvp_Team_Mokill_Cnt = Pvp_TeamMatch_Kill_Cnt,
    Pvp_Team_deathCount = Pvp_TeamMatch_Die_Cnt,
    Arena_Play = Arena_Battle_1,
    Daily_Arena_Play = Daily_Arena_Battle_1,
    Special_Crest_Compose = Crest_Compose_Cnt,
    Total_Gem_Use = Use_Accumulate_Gem,
    Total_Gold_Use = Use_Accumulate_Gold,
    Total_Get_Gold = Get_Gold,
    normal_shop_Cnt = Buy_NormalMarket_Cnt,
    Adventure_Play = Story_Battle,
    Story_AreaEnter_StageClear = Story_AreaEnter_Index,
    Tier_Class_TutoGacha_Cnt = 1001,
    Story_AreaClear_GetStar = Story_AreaEnter_Index,
    Connect_Count = Connect,
    Survival_Dungeon_Play = Survival_Battle_Accumulate,
    Hard_Dungeon_Play = UnderDungeon_Clearup,
    Daily_Hard_Dungeon_Play = Daily_UnderDungeon_Clearup,
    Pvp_Team_AttDef_Play = Daily_Pvp_Team_Attdef,
    Pvp_Team_Dominate_Play = Daily_Pvp_Team_Domin,
    Pvp_Normal_TagMatch_Play = Daily_Pvp_TagMatch,
    Pvp_Battle_Play = Pvp_Battle,
}

internal enum eQuestRewardItemType
{
	eItem1 = 0,
	eItem2,
	eItem3,
	eItem_Max,
}

/// <summary>
/// The values give a display order that is not the completion order. completeY_rewardY (1) comes
/// before the in-progress states, and completeY_rewardN (4) comes last.
/// </summary>
public enum eQuestSort
{
    non = 0,
    completeY_rewardY = 1,  // 완료상태이고 보상을 받지않은 상태
    completeN_playN = 2,    // 완료 상태가 아니고 임무 수행 시도가 불가능한 상태
    completeN_playY = 3,    // 완료 상태가 아니고 임무 수행 시도가 가능한 상태
    completeY_rewardN = 4,  // 완료상태이고 보상을 받은 상태
}

public enum eQuestTabType
{
	non = 0,
	Daily,      // 일일 퀘스트.
	Adventure,  // 모험 퀘스트.
	Hero,       // 영혼석 퀘스트.
	PVP,        // PVP 퀘스트.
	Special,    // 특수 퀘스트.

	Max,
	Notice = non,
	Achievement = Adventure,
}

public enum eQuestType
{
    non = 0,
    Single, // 퀘스트
    Series, // 업적
}

public enum eRangeType
{
	Type_All = 0,			// 전체
	Type_CloseRange,	// 근거리 캐릭터
	Type_LongRange,		// 원거리 캐릭터
	Type_UnKnown,	// 기타
	max,
}

public enum eReadyState
{
	one = 0,
	two,
	three,
}

public enum eRewardTitle
{
    congratulations = 0,   // 축하합니다!
    newRecord,       // 신기록!
    max,
}

public enum eRewardType
{
    Item,
    Skill,
    Stat,
    Notice,
    HeroStamp,
    GuildCenter,

    max
}

/// <summary>
/// The numbers are explicit and skip 1015 and 1016. LoginTokenVerifitySuccess is 1017.
/// </summary>
public enum eSDKGameEvent
{
    GameStart = 1001, // 게임시작
    GetHostStart = 1002, // 서버접속주소 가져오기 시작
    GetHostResult = 1003, // 서버접속주소 가져오기 결과
    Stream_UpdateCheck = 1004, // 스크립트 업데이트 체크
    Stream_UpdateCheckReturn = 1005, // 스크립트 업데이트 체크 결과
    Stream_UpdateStart = 1006, // 스크립트 업데이트 시작
    Stream_UpdateDone = 1007, // 스크립트 업데이트 종료
    DownLoadAsset_UpdateCheck = 1008, // 추가 리소스 업데이트 정보받기
    DownLoadAsset_UpdateCheckReturn = 1009, // 추가 리소스 업데이트 정보받기 결과
    DownLoadAsset_UpdateStart = 1010, // 추가 리소스 업데이트 시작
    DownLoadAsset_UpdateDone = 1011, // 추가 리소스 업데이트 종료
    LoginStart = 1012, // 로그인 시작
    LoginDone = 1013, // 로그인 인증 성공&토큰발급
    LoginTokenVerifity = 1014, //로그인 토큰 검증
    LoginTokenVerifitySuccess = 1017, // 로그인 토큰 검증 성공
    NoticeShow = 1018, // 공지 열림
    NoticeClose = 1019, // 공지 닫기
    GameServerShow = 1020, // 서버 목록 열림
    GameServerSelected = 1021, // 서버 선택
    CreateNickName = 1022, // 신규 영웅 생성 완료
    GameLobbyEnterSuccess = 1023, // 게임로비 진입 성공
    TutorialStart = 1024, // 튜토리얼 시작
    Tutorial_OneStep_Done = 1025, // 튜토리얼 단계별 졸토리얼 완료 1~4
    TwoLevelupDone = 1026, // 일반 모험 2-1스테이지 클리어, 2레벨업 달성.
    BM_FLIPER_CALL_SDK,
    HIVE_VERIFY_SUCCEEDED,
}

public enum eSDKTYPE
{
    NONE = 0,
    WELLATRA,  // 기본 SDK
    GF_SDK,  // 별도 SDK
}

// 연출 커맨드에 대한 리스트.
public enum eScenarioCmd
{
	non = 0,
	Loding_Resource = 1,    // 리소스 로딩
	Bg_Img_On = 2,          // 팝업에 쓰이는 BG
	Bg_Img_Off = 3,
	Map_On = 4,             // 연출 중 스테이지 맵.
	Map_Off = 5,
	Bgm_On = 6,             // BGM & 볼륨 조절
	Bgm_Off = 7,
	SE_On = 8,              // 효과음 출력
	SE_Off = 9,
	illust_On = 10,         // 일러스트 출력
	illust_Off = 11,
	Say_All_Off = 12,       // 내용 강제 제거
	Unit_On = 13,           // 스프라이트 출력
	Unit_Off = 14,			// 스프라이트 제거.
	Unit_Move = 15,         // 스프라이트 이동.
	Unit_Action = 16,       // 스프라이트 연출
	Say_On = 17,            // 내용 출력
	Say_Off = 18,
	Emoticon_On = 19,       // 감탄사 출력
	Emoticon_Off = 20,
	Fade_In = 21,           // 연출 시 페이드 인
	Fade_Out = 22,          // 연출 시 페이드 아웃
	Cam_Shake_On = 23,      // 카메라 흔들기
	Cam_Shake_Off = 24,
	Cam_Light = 25,         // 카메라 밝기
	Vib_On = 26,            // 진동
	Vib_Off = 27,
	Eff_On = 28,            // 이펙트
	Eff_Off = 29,
	Weather_On = 30,        // 날씨 연출
	Weather_Off = 31,
    illust_Shake_On = 32,   // 일러스트 흔들기 연출 켜기
    illust_Shake_Off = 33,   // 일러스트 흔들기 연출 끄기
    Item_On = 34,            // 아이템 전담 (작은 코인 돌리기 같은 귀여운 짤막짤막한 연출) 출력
    Item_Off = 35,           // 아이템 전담 (작은 코인 돌리기 같은 귀여운 짤막짤막한 연출) 끄기
    Bg_Color_On = 37,    // 부드럽게 진행 하려다 보니 생각지도 못하게 시나리오 목록에서 연출 횟수가 늘어 버렸다.
    Bg_Color_Off = 38,   // BG 색만 보이기
    Text_On = 39,       // 텍스트만 보이기
    Text_Off = 40,      // 텍스트만 보이기 끄기

    Target_Effect_On = 41, // 타겟에 이펙트 붙이기
    Target_Effect_Off = 42,

    // 목적용.
    Cam_Special_On = 98,       // 일반 게임 플레이 상의 크기 말고 특별한 상황에서 장면 연출을 하는 Cam 에 대한 On
    Cam_Special_Off = 99,      // 일반 게임 플레이 상의 크기 말고 특별한 상황에서 장면 연출을 하는 Cam 에 대한 Off

    max
}

public enum eScenarioPlayType
{
	Begin = 0,	// 전투씬 전에 출력
	Game = 1,	// 전투씬 진행 중에 출력
	End = 2,	// 전투씬 이후 출력
}

// 연출 포지션 리스트.
public enum eScenarioPos
{
	non = 0,
	Explorer = 1,		//탐색 포지션
	StageEnd = 2,		//스테이지 종료 포지션
}

public enum eScenarioState
{
    non = 0,
    complete,   // 연출을 본적이 없음
    view, // 연출을 본적이 있음
    reward, // 보상까지 받았음
}

public enum eScenarioSubDetailTab
{
    detailSubTab = 1,
    detailHeroTab = 2,
}

public enum eScenarioType
{
    non = 0,
    main,
    sub,
    herobook,

    Max,
}

/// <summary>
/// eServerBusy and eServerStatus reuse the names maintainance and onlyShowAdmin with different
/// values: 3 and 4 here, 2 and 3 in eServerStatus. A value from one enum cannot be cast to the
/// other by number.
/// </summary>
public enum eServerBusy
{
    well,               //   쾌적
    busy,               //   혼잡
    userFull,           //   포화@
    maintainance,            //   폐쇄
    onlyShowAdmin,     //   어드민계정만신규
}

public enum eServerStatus
{
    news,       // Nem.
    normal,     // 일반.
    maintainance,    // 유지보수.
    onlyShowAdmin,  // 술서버.
}

public enum eServerType
{
    GameServer = 1, // 게임 서버
    ChatServer, // 채팅 & 귓속말 서버
}

public enum eShortCutType
{
    non = 0,
    PVE,    // 목표 : PVE 화면(탐색 영역으로)
    PVP,    // 목표 : PVP 화면
    Quest,  // 목표 : 퀘스트 화면
    Etc,    // 목표 : 그 밖의 화면
    max
}

public enum eSkilClass
{
    active = 0,
    passive = 1,
}

// 스킬 능력에 대한 리스트.
// 일반적으로 1개의 스킬이 1개의 능력이지만 해당 능력을 여러개 사용하고 싶다면,
// Pnm, Ltm, Rest 혹은 Ltm, Rest, Der 처럼 여러개 할 수도 있다.
// 그래서 각각의 능력에 대한 설정값이 어디에 있을지 알려줌.
// 3	항목	니루스키	롱티르	마인	레스쿠아	이스카나	데르모	이레스

public enum eSkillEffectiveType
{
	non = 0,
	p_atk,		// PNM
	m_atk,		// Ltm
	a_atk,		// Pnm Ltm
	P_def,		// Rest
	m_def,		// Ltm Rest
	a_def,		// Pnm Ltm Rest
	p_absorption,	// Pnm Rest
	m_absorption,	// Ltm Rest
	a_absorption,	// Pnm Ltm Rest
	p_reflection,	// Pnm Ltm Rest
	m_reflection,	// Pnm Ltm Rest
	a_reflection,	// Pnm Ltm Rest
	time,		// Pnm Ltm, Rest
	max,
}

// 스킬이 면역 되는 스킬 종류.
public enum eSkillImmuneType
{
    none = 0,   // 아무런 면역이 없음.
    Ghost,      // 고스트 면역.
    Attack,     // 어택 면역.
    FixedOneDamage_P,  // 대미지 고정 1 면역.
    FixedOneDamage_M,  // 대미지 고정 1 면역.
    FixedOneDamage,  // 대미지 고정 1 면역.
    Debuff,     // 디버프 면역.
    FixedOneDamageAndDebuff,  // 대미지 고정 1, 디버프 면역.

    max,
}

public enum eSkillSlot
{
    non = 0,    // Slot 없음.
    slot01,
    slot02,
    slot03,
    slot04,
    slot05,
    slot06,
    slot07,
    slot08,
    slot09,
    max,
    none = non,
    q = non,
}

public enum eSkillSpecialType
{
    None = 0,
    CC,
    max
}

public enum eSkillStatus
{
    Able = 0,   // 스킬 사용 가능 상태.
    Waiting_CoolTime,   // 쿨타임 대기.
    NotEnoughMP,        // MP 부족.
    NotEnoughBuff,        // 버프 부족.
    Wait_Next_Input,    // 다음 스킬 입력 대기 중.
    Block_Input,        // 입력 처리 불가.
    Non,      // 스킬에 등록되어 있지 않음.
    none = Non,
}

public enum eSlotStyle
{
	center = 0,
	ascending,
	decending,
}

// 이것을 루트로 소팅을 한다.
public enum eSortingLayerType
{
	BG = 0,
	Default,
	PreEffect,
	Unit,
	PostEffect,
	BG_Front,
}

// 소리 밸런스 변경 타입.
internal enum eSoundBalance
{
    non = 0,
    voiceConcentration,     // 집중해서 음성을 들을 상황.
    voiceSound,             // 음성과 음향을 동등하게 들을 상황.
}

// 사운드 ID 리스트
//3001~4000	주인공(1명) 짤막짤막 스킬명/대사
//4001~5000	공통(종족 몇명) 짤막짤막 기합
//5001~6000	공통(종족 몇명) 짤막짤막 맞는소리/쓰러지는소리
//6001~7000	보스 인게임 짤막짤막 스킬명/대사/쓰러지면서
public enum eSoundID
{
   none = 0,

   Bgm_MainLobby = 1,    // 게임 로비
   Bgm_Map = 2,          // 스콘 어드벤처 유저
   Bgm_GuildBossLobby = 3, 
   Bgm_GuildLobby = 4, 
   Bgm_TagMatch = 5,
   Bgm_PVP_Moba = 259,   // 아레나?
   Bgm_PVP_Arena = 259,  // 모바?

   Bgm_PVP_Lobby = 867, 
   Bgm_PVP_DeathMatch = 871, 
   Bgm_PVP_TagMatch = 872, 

   Bgm_EvloutionUpgrade	=	1500,	// 영웅승진 함수 BGM_GradeUp

    /// <summary>
    /// This is an alias of Bgm_MainLobby, so it has the value 1.
    /// </summary>
    Bgm_Default = Bgm_MainLobby, //게임 로딩 ~ 로그인, 기타 모험 화면 등등 모험 화면이나 공방 때 재생하는 노래가 재생되면 부족할 때

   //1~10번대는 모두 범용 효과음 최대한 사용하지 말라
    Battle_Win = 7,      // 전투 승리			ingame_win1		
    Battle_Lose = 8,     // 전투 패배			ingame_lose1	
    AldelixCi = 9,      // ci 등장	재생X	noservice
    Menu_Select = 10,	    // 메뉴 버튼 선택시 효과음
    Menu_Cancel = 11,	// 메뉴 버튼 취소시 효과음
    Battle_LastAtk = 225,       // 전투에서 영웅 퇴장시 Boom
    Battle_Result_Star = 226,       // 결과창 별이 뜰 때
    Win = 239,
    PVP_ChangePlayer = 240, // pvp 영웅변경
    PVP_NewChallenger = 241, // PvP 새로운 도전자?
    TimeOver = 258, // 그랜드 빌리지 배틀
    PVP_Matching_BG = 259, // pvp 배틀이나 대기실에서 나오는 노래인데?
    PVP_LevelUp = 260, // 그랜드 빌리지 WIN
    Battle_Start = 819,	// 전투 시작시	intro	
    Last_Battle = 820,	// 마지막 전투시작시	lastbegin	
    Hero_Tag = 821,      // 영웅 퇴장			tag	
    Hero_Tag_ver2 = 822,      // 영웅 퇴장			tag	
    TimeUp = 823,      // 시간 제한 몬스터 등장시간만료	재생Temp	
    Box_Drop = 824,      // 아이템 상자 드롭			item	
    Coin_Drop = 825,		// 몬스터 처치시 동전		coin	
    Coin_Get = 826,		// 코인 획득 시 획득			coingain	
    Next_Go = 827,		// 다음 웨이브 등장시	Nextgo	
    Last_Attack_Eff = 828,		// 마지막 몬스터에게 마무리(사용처 논의)	finisher	
    Low_Hp = 829,		// 주인공 HP 35%이하시 경고음(HP30%)	BGM_warning	
    DeBuff = 830,		// 디버프가 걸리는 동작시			deBuff	
    Buff = 831,		// 버프가 걸리는 동작시			buff	
    Clear_StarGrade = 832, // 챕터 클리어 획득 별 갯수에 따라서 다르게
    Clear_Star      = 832, // 전투 클리어시 별 효과음 // 별기준

    SuccessGearImProve = 873, // 장비 강화 성공
    PVP_MobaDefTowerDestroy = 874, // 모바 모드 방어타워 파괴

    InGame_Eff_Dash_Magic = 880, // 인게임 대쉬 스킬

    MiniMapCommandPing = 883, // 미니맵 커맨드 핑이 울림.

    RecoveryHP = 1003,  // HP 회복하는 효과음.

    SkillNotUse = 1004, // 스킬 사용 불가. MP 부족이라던가.

    CommunityPositive = 1005,   // 커뮤니티 긍정 톡 발동.
    CommunityNegative = 1006,   // 커뮤니티 부정 톡 발동.


    DropBoxOpen = 1007, //드랍 상자 클릭시

    Btn_Ok = 1008,      // 팝업 확인 버튼 : 긍정 의미
    Btn_Cancel = 1009,  // 팝업 취소 버튼 : 부정 의미

    HeroSelectInsert = 1010, // 영웅 선택 슬롯에 끼워넣어 선택함.
    HeroSelectRelease = 1011,// 영웅 선택 슬롯에서 빼서 선택 않함.

    LevelUp = 1012, // 레벨업.
    StarGradePopStat = 1012, 
    RollDown_Menu_Btn = 1013, 
    StarGradeSelect = 1013, 
    StarGradePopConfirm = 1013, 

    InGame_Eff_Battle_Start1 = 1031, // 인게임 전투개시 

    UI_EFF_Arena_Roll = 1032, // 1. 아레나에서 뽑기 (1회)

    StarGradeDirector = 1501, 
    UI_EFF_Summon_Start = 1502,   // 4. 뽑기(공통) 
    UI_EFF_Summon_Result_Item = 1503, 
    UI_EFF_TeamLevelUp = 1503, 
    UI_EFF_Summon_Result_Hero = 1504, 

    UI_Voice_NpcRena_Shop_01 = 70001, // 로비 마켓에서 뽑기 대화창 1				sms_Adventure_NpcRena_Market_01
    UI_Voice_NpcRena_Shop_02 = 70002, // 로비 마켓에서 뽑기 대화창 2				sms_Adventure_NpcRena_Market_02
    UI_Voice_NpcRena_Shop_03 = 70003, // 로비 마켓에서 뽑기 대화창 3				sms_Adventure_NpcRena_Market_03
    UI_Voice_NpcRena_Shop_04 = 70004, // 로비 마켓에서 뽑기 대화창 4				sms_Adventure_NpcRena_Market_04
    UI_Voice_NpcRena_PVP = 70005, // pvp_로비 이동 후 메뉴 활성화 설명.	sms_Adventure_NpcRena_PVP_01
    UI_Voice_NpcRena_Library = 70006, // 로비 라이브러리 설명대화창 3개.		sms_Adventure_NpcRena_Library_03
    UI_Voice_NpcRena_Summons_01 = 70007, // 로비 상점 설명대화창아이콘	  bg		sms_Adventure_NpcRena_Shop_01
    UI_Voice_NpcRena_Summons_02 = 70008, // 로비 상점 설명대화창				sms_Adventure_NpcRena_Shop_02
    UI_Voice_NpcRena_Friend_01 = 70009, // 로비 친구 설명				    sms_Adventure_NpcRena_Friend_01
    UI_Voice_NpcRena_Adventure_01 = 70010, // 로비 모험 설명				    sms_Adventure_NpcRena_Hero_01
    UI_Voice_NpcRena_Adventure_02 = 70011, // 로비 모험 튜토리얼 설명			sms_Adventure_NpcRena_Hero_02
    UI_Voice_NpcRena_Hero_01 = 70012, // 영웅 해설 인사만				    sms_Adventure_NpcRena_Lobby_01
    UI_Voice_NpcRena_Hero_02 = 70013, // 영웅 해설 발자국1				    sms_Adventure_NpcRena_Lobby_03
    UI_Voice_NpcRena_Lobby_01 = 70014, // 로비 영웅 해설 발자국1			    sms_Adventure_NpcRena_Lobby_04
    UI_Voice_NpcRena_Lobby_03 = 70015, // 로비 영웅 해설 발자국2			    sms_Adventure_NpcRena_Lobby_06
    UI_Voice_NpcRena_Lobby_04 = 70016, // 로비 튜토리얼
    UI_Voice_NpcRena_Lobby_06 = 70017, // 로비 영웅 해설 발자국2
    Common_Reward,
    Menu_Select_Coin,
    WinVoice = Battle_Win,
    recover_hp = RecoveryHP,
}

public enum eSoundLocal
{
    EFF01_Aldelix_ci = 0, // CI 사운드.
    BGM13_title = 1,        // 시작 화면에서 나올 노래
}

// 사운드 Type 리스트
public enum eSoundType
{
    // BGM 타입 이하는, AudioSource 를 Loop 시키면서 사용할 클래스.	
    bgm = 1,
    // Effect 타입 이하는, AudioSource 를 Play 시키는 클래스.
    effect = 2,   // 이펙트용.
    voice_bossIngame = 4,   // 보스 인게임 보이스.
    voice_heroIngame_nor = 5,   // 영웅 인게임 평타가 아닌 보이스.
    voice_heroIngame_skill = 6,   // 영웅 인게임 평타 보이스.

    voice_scenario = 10,     // 시나리오 보이스. (## 튜토리얼 전체 0)
    voice_tutorial = 20, //  튜토리얼 보이스 (튜토리얼 사령술사 최종 돌파는 일반 시나리오 보이스 사용중)
    voice_heroSelect = 30, //  영웅 선택 씬 보이스?

    max
}

// 스폰에 쓰일 타입.
// 무엇을 기준으로 스폰시킬 것인가 역할을 함.
public enum eSpawnType
{
	non = 0,			// 스폰 안함.
	Projectile,			// 투사체.
	FieldObject,		// 지형 오브젝트.
	Summon,				// 소환병.
    FieldObjectRandom,  // N 개 그룹으로 나누고 Max Big 그룹 갯수 중 현재 스테이지에서 쓸 그룹을 설정하고,
                        // Max Mini 그룹 갯수 중 무기 쓸 오브젝트 미니 그룹을 설정한 뒤,
                        // 해당 미니 그룹의 최대 지정 Max 량에서 현재 스테이지에서 쓸 Max 량을 설정한 뒤,
                        // 다시 0 ~ 해당 Max 량 간 중에서 Random 한 갯수 만큼 미리 스폰을 시켜놓음.
                        // 실제 사용시엔 Idle <-> Active 로 전환하여 사용삼.
}

public enum eSpecialCamType
{
	Non = 0,
	CutScene,
}

/// <summary>
/// None is -1 so that 0 can be the real all_Single value. all is set to 1000, well clear of the
/// stage numbers.
/// </summary>
public enum eStage_Type
{
    None = -1,  // 없음.

    all_Single = 0,			// 전체 모험	
    Single_Destruction = 1,	// 섬멸형	
    Single_Survive = 2,	    // 생존형	
    Single_Escort = 3,	    // 수호형	
    Single_BossRoom = 4,	// 보스형	
    Daily_DeathRoom = 10,	// 일반 던전 (데스룸 던전)	
    Daily_Destroyer = 11,	// 일반 던전 (파괴룸 던전)	
    /// <summary>
    /// The daily, hero, survival and PVP stages sit in bands of ten (10s, 20, 30s), separate from
    /// the single-play values 0 to 4.
    /// </summary>
    Daily_Destruction = 12,	// 일반 던전 (타왈론 도전실)	
    Single_HeroDungeon = 20,// 영웅 대화방
    SurVival = 30, 		    // 대륙 서바이벌	
    Guild_SurVival = 31,	// 길드 서바이벌	// code에서는 사용하지 말아요
    PVP_Death = 32, 		// 개인전	
    PVP_Team = 33,			// 팀전	
    PVP_Tag = 34,			// 태그매치	
    PVP_Domination = 35,	// 점령전	
    NSPVP_BestHeroOld = 36,	// BestHero PVP(예전 것)	
    NSPVP_BestHero = 37,	// BestHero PVP	
    UnderDungeon = 38,      // 지하던전
    GuildBoss = 39,         // 길드 보스전

    // eStageType For Choice Array.
    all = 1000,		// 전체 모험	
}

// 사용할 HitRate 타입.
public enum eStatusHitRate
{
	Hit_1 = 0,	// 1 차원
	Hit_2,		// 2 차원
	Hit_3,		// 3 차원
	max,
}

/// <summary>
/// Categories are grouped by tens: 0 to 4 general, 20s currency and event shops, 30s point shops,
/// and 51 for Crest.
/// </summary>
public enum eStoreCategory
{
    None            =  0    ,
    General         =  1    ,
    Package         =  2    ,
    Wanderer        =  3    , // 방랑자의 여관
    PackageSub      =  4    ,

    Cash            = 21    , // 캐시                   CashShop
    Gold            = 22    , // 골드                   GoldShop
    Stamina         = 23    , // 에너지                 PetStore
    Event           = 24    ,
    CashEvent       = 25    ,
    ShopEvent       = 26    ,
    CashDailyEvent  = 27    ,

    Survival        = 31    , // 서바이벌                TicketStore
    Guild           = 32    , // 길드                    DreamStore
    Veterans_Shop   = 33    , // 영웅의 상점             BestHeroStore
    Arena_Shop      = 34    , // 아레나 상점             PvPStore

    Crest           = 51    , // 인연                        
}

public enum eStoreType
{
    None            = 0, // 없음.
    Normal = 1, // 일반 아이템
    Contents        = 2, // 컨텐츠 이용권.
    Charge          = 3, // 충전
    Shop_Menu_Package = 4, // 설정 > 상점 상품 팩 숨겨진 상품들.
    Shop_Jewel_Package = 5, // 상점 > 보석 상품 묶음.
    Wanderer = 6, // 방랑자의 여관에서 판매하는 것.
    Wandering = Wanderer,
}

public enum eStringTableName
{
    String_Adventure_AreaTitle = 0,
    String_Adventure_StageDec,
    String_Adventure_StageTitle,
    String_AiPlayer_Name,
    String_Alarm,
    String_Base_NickName_Table,
    String_Buff_Active_Text,
    String_Content_Title,
    String_Crest_Dec,
    String_Crest_Name,
    String_Etc_Item_Name,
    String_Event_Quest_ClearType,
    String_Event_Quest_Title,
    String_Gear_Name,
    String_Help_Text,
    String_HeroGrade_Name,
    String_Hero_Explains,
    String_Hero_GroupClear_Text,
    String_Hero_Name,
    String_Hero_P_SkillDec,
    String_Hero_P_SkillTitle,
    String_Hero_SkillDec,
    String_Hero_SkillTitle,
    String_Hero_info,
    String_Material_Name,
    String_Monster_Name,
    String_Monster_SkillTitle,
    String_Monster_Desc,
    String_Scenario_Text,
    String_Scenario_Sub_Text,
    String_Skin_Name,
    String_Sub_Title,
    String_Item_Explains,
    String_Loding_GameTip,
    String_Tutorial,
    String_TeamLevelup,
    String_Jewel_Name,
    String_Jewel_Dec,
    String_Leader_Skill,
    max,
}

public enum eSubType
{
	Type_All = 0,			// 전체
	Type_Pysical,	// 물리
	Type_Magic,		// 마법
	Type_Unknown,			// 알수없음
	max,
}
/// <summary>
/// The values start at 1. A field left at 0 matches neither member.
/// </summary>
public enum eSubscriptionType
{
    Normal = 1, // 일반
    Premium = 2, // 구독
}

public enum eSummonAIType
{
	non = 0,
	wait,
	battle,
}

public enum eSummonLevelType
{
	non = 0,
	monster_lv,
	summoner_lv,
}
