/// <summary>
/// none is -1, so move is 0 and the values up to max can index arrays sized by max.
/// </summary>
public enum ActionType
{
    none = -1,
    move,
    normalAttack,
    skill01,
    skill02,
    skill03,
    retreat,
    exit,
    max,
}


/// <summary>
/// max must stay last so that it equals the number of entries after none.
/// </summary>
public enum EnumInteractionType
{
    none = 0,
    KnockBack,
    KnockDown,
    KnockDownRoll,
    KnockDownScreen,
    KnockBackShake,
    Down,

    max,
}

/// <summary>
/// max is pinned to 99, so adding entries before it does not change its value.
/// </summary>
public enum EnumPriority
{
    min = 0,
    low_attack,
    attack,
    high_attack,
    stun,
    dead,

    max = 99
}


/// <summary>
/// Slot values run from 0 to max, so max can be used as the slot count.
/// </summary>
public enum EnumStatSlot
{
    base_slot = 0,      // 기본정보 snow, poison, ice, hp 
    gear_slot,          // 장비템 감옷/무기
    passive_slot,       // 영웅 패시브, 영웅 각성 
    jewel_slot,         // 주얼/주얼테마
    buff_slot,          // 버프
    max,
    Size = max,
    temp_slot = buff_slot,
}
// base_slot 하위분류
public enum EnumMainStatSlot
{
    base_slot = 0,      // 기본정보 snow, poison, ice, hp
    

    max,
    size = max,
}

public enum EnumWeaponType
{
    main =0,
    sub1,
    sub2,

    max,
    SlotTop = main,
    SlotMiddle = sub1,
    SlotBottom = sub2,
}

/// <summary>
/// Explicit values are given, so existing entries keep their numbers if new ones are added.
/// </summary>
public enum AIAttribute
{
    non = 0,
    hp = 1,
    attrange = 2,
}

public enum AIAttributeCondition
{
    non = 0,
    val = 1,
    per = 2,
}

/// <summary>
/// Comparison operators for AI conditions, with explicit numeric values.
/// </summary>
public enum AICompareSymbol
{
    non = 0,
    greater = 1, // 보다 크다. >
    greaterEqual = 2,// 보다 크거나 같다 >=
    lessEqual = 3, // 보다 작거나 같다 <=
    less = 4, // 보다 작다 <
    equal = 5, //  같다  ==
}

public enum AITargetSort
{
    start = 0,
    me=1,
    allie = 2,
    allie_all = 3,
    enemy = 4,
    boss = 5,
}

/// <summary>
/// Values in the 900s are server codes; values from 1000 up are client-side network failures. The
/// trailing number in each name matches its value.
/// </summary>
public enum DefaultNetError 
{
    E_None = 0,
    E_Encryption_901 = 901,                         //암호화 오류
    E_Server_Maintenance_902 = 902,                 //서버 정검
    E_Connection_duration_903 = 903,                //접속 시간 초과
    E_Blocked_users_904 = 904,                      // 차단된 사용자
    E_Not_enter_999 = 999,                          //접속하지 않은 사용자
    E_Data_format_error_910 = 910,                  //암호화 미사용
    E_Data_format_error_905 = 905,                  // 정상적인 데이터가 아닙니다.,
    E_DB_Error__995 = 995,                          // DB 오류 
    E_SAME_LOGIN_989 = 989,                         // 중복 로그인 

    E_Net_ConnectionTimedOut = 1000,                // 인터넷 연결 실패 1
    E_Net_Aborted = 1001,                           // 인터넷 연결 실패 2
    E_Net_TimedOut = 1002,                          // 인터넷 연결 실패 3
    E_Net_Error = 1003,                             // 인터넷 연결 실패 4
}
