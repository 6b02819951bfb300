using UnityEngine;

/// <summary>
/// Lobby flow from waiting for a match, through hero selection, up to just before loading.
/// </summary>
public enum PVPInviteLobbyStatus
{
    Lobby,              //로비
    MatchingWaiting,    //매칭 대기
    MatchingReady,      //매칭 결과, 캐릭터 선택 대기
    MatchingHeroSelect, // 캐릭터 선택대기
    MatchingFinsh       //로딩 이전까지 완료
}
