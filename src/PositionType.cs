/// <summary>
/// Anchors for placing web-loaded images; max counts the real entries and is not a position itself.
/// </summary>
public enum PositionType
{
	non,
	PVPMatch,           //Assets/Res/Background/Background_Cartoon_01/battlestage_pvpmatch_01.png
    HeroInfo,           // 각 영웅 정보 (맨 아래 정렬하는 기준)
    SpineHeroInfo,     // 스파인 영웅 정보 맨아래
    DerailHeroIllust,  // 디테일 페이지에서 오른쪽 일러스 보여지는 곳 (모델링 기준)
    PVPLoading,         // pvp 매칭화면 로딩 포지션
    Summon_Eff,         // 영웅 뽑기 image_pos_std
    PVPArena,   // PVP 아레나 대기실 
    max,
}
