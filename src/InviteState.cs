/// <summary>
/// Per-player state in the invite list; idle is the only state in which an invite can be sent or
/// received.
/// </summary>
public enum InviteState
{
    idle,       //초대 또는 초대받기 가능
    wating,     //대기(초대관련 리턴대기)
    entered,    //입장됨(접근 불가)
    offline,    //오프라인
    playing,     //게임 진행중
    leagueGradeOVer,
}
