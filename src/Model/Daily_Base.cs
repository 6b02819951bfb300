using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Base에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Base
    {
        /// <summary>
        /// 데일리 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Daily_Idx { get; set; }
        /// <summary>
        /// 전투 난이도
        /// </summary>
        [Index(1)]
        public virtual int Battle_Mode_Type_Idx { get; set; }
        /// <summary>
        /// 전투 모드 그룹 인덱스
        /// </summary>
        [Index(2)]
        public virtual int Battle_Mode_Group_Idx { get; set; }
        /// <summary>
        /// 요일 인덱스
        /// </summary>
        [Index(3)]
        public virtual int Day_Idx { get; set; }
        /// <summary>
        /// 속성 인덱스
        /// </summary>
        [Index(4)]
        public virtual int Element_Idx { get; set; }
        /// <summary>
        /// 입장권 참조 레벨
        /// </summary>
        [Index(5)]
        public virtual int Daily_Open_TeamLv { get; set; }
        /// <summary>
        /// 던전 입장 가능 횟수
        /// </summary>
        [Index(6)]
        public virtual int Daily_Max_Clear { get; set; }
        /// <summary>
        /// 제한 시간
        /// </summary>
        [Index(7)]
        public virtual int Daily_Play_Time { get; set; }
        /// <summary>
        /// 권장 전투력
        /// </summary>
        [Index(8)]
        public virtual int Recommend_BattlePoint { get; set; }
        /// <summary>
        /// 스테이지 번들 이름
        /// </summary>
        [Index(9)]
        public virtual string Map_Bundle_Name { get; set; }
        /// <summary>
        /// 맵_1
        /// </summary>
        [Index(10)]
        public virtual string Daily_Map01 { get; set; }
        /// <summary>
        /// 백그라운드 리소스
        /// </summary>
        [Index(11)]
        public virtual string BG_Resource { get; set; }
        /// <summary>
        /// BG 번들 이름
        /// </summary>
        [Index(12)]
        public virtual string Bg_Bundle_Name { get; set; }
        /// <summary>
        /// 스테이지 타입
        /// </summary>
        [Index(13)]
        public virtual int Stage_Type_Idx { get; set; }
        /// <summary>
        /// 별3개 클리어 제한 시간
        /// </summary>
        [Index(14)]
        public virtual int Play_Result_Star3 { get; set; }
        /// <summary>
        /// 별2개 클리어 제한시간
        /// </summary>
        [Index(15)]
        public virtual int Play_Result_Star2 { get; set; }
        /// <summary>
        /// 스테이지 BGM
        /// </summary>
        [Index(16)]
        public virtual int Stage_Bgm_Idx { get; set; }
        /// <summary>
        /// 스테이지 타이틀 스트링키참조
        /// </summary>
        [Index(17)]
        public virtual string Daily_Title_String_KeyValue { get; set; }
        /// <summary>
        /// 스테이지 난이도 스트링키참조
        /// </summary>
        [Index(18)]
        public virtual string Daily_Difficulty_String_KeyValue { get; set; }
        /// <summary>
        /// 타이틀 이미지
        /// </summary>
        [Index(19)]
        public virtual string Title_Image { get; set; }
        /// <summary>
        /// 보상 타이틀 스트링 참조
        /// </summary>
        [Index(20)]
        public virtual string Reward_Title_String { get; set; }
        /// <summary>
        /// 별클리어조건 판단유형_1
        /// </summary>
        [Index(21)]
        public virtual int Clear_Type_Idx1 { get; set; }
        /// <summary>
        /// 별클리어조건 판단값_1
        /// </summary>
        [Index(22)]
        public virtual int Clear_Type_StarVal1 { get; set; }
        /// <summary>
        /// 별클리어조건 판단유형_2
        /// </summary>
        [Index(23)]
        public virtual int Clear_Type_Idx2 { get; set; }
        /// <summary>
        /// 별클리어조건 판단값_2
        /// </summary>
        [Index(24)]
        public virtual int Clear_Type_StarVal2 { get; set; }
        /// <summary>
        /// 별클리어조건 판단유형_3
        /// </summary>
        [Index(25)]
        public virtual int Clear_Type_Idx3 { get; set; }
        /// <summary>
        /// 별클리어조건 판단값_3
        /// </summary>
        [Index(26)]
        public virtual int Clear_Type_StarVal3 { get; set; }
    }

    /// <summary>
    /// Holds every Daily_Base row for storage. Rows use Index 0 to 26, the widest layout here, and
    /// the numbers must remain unique and stable. The three pairs of clear type and clear value
    /// fields are stored as separate members, not a list. A fourth condition therefore needs two
    /// new Index numbers, 27 and 28.
    /// </summary>
    [ZeroFormattable]
    public class Daily_BaseList
    {
        /// <summary>
        /// The only stored member of this wrapper. Its Index(0) must stay fixed.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Base> DataList { get; set; }
    }
}
