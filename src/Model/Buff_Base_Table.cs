using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Buff_Base에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Buff_Base
    {
        /// <summary>
        /// 버프 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Buff_Idx { get; set; }
        /// <summary>
        /// 버프 분류
        /// </summary>
        [Index(1)]
        public virtual string Buff_Type { get; set; }
        /// <summary>
        /// 버프 분류 명
        /// </summary>
        [Index(2)]
        public virtual string Buff_Type_Name { get; set; }
        /// <summary>
        /// 버프 대상 인덱스
        /// </summary>
        [Index(3)]
        public virtual int Buff_Target_Idx { get; set; }
        /// <summary>
        /// 적용 행동방식
        /// </summary>
        [Index(4)]
        public virtual int Action_Type_Idx { get; set; }
        /// <summary>
        /// 패시브카드 종류
        /// </summary>
        [Index(5)]
        public virtual int Buff_Passive_Type_Ref_Idx { get; set; }
        /// <summary>
        /// 버프 적용값
        /// </summary>
        [Index(6)]
        public virtual float Buff_Val { get; set; }
        /// <summary>
        /// 강화 계수값
        /// </summary>
        [Index(7)]
        public virtual float Buff_Val_Up_Base { get; set; }
        /// <summary>
        /// 모바일 버프 적용 수치 (텍스트 변칙으로 인한 추가 수치 추가)
        /// </summary>
        [Index(8)]
        public virtual float Buff_Val_Moba { get; set; }
        /// <summary>
        /// 모바일 강화 계수 수치 (텍스트 변칙으로 인한 추가 수치 추가)
        /// </summary>
        [Index(9)]
        public virtual float Buff_Val_Up_Moba { get; set; }
        /// <summary>
        /// 버프 밸류 계산 방식
        /// </summary>
        [Index(10)]
        public virtual int Buff_Val_Calculating_Type_Idx { get; set; }
        /// <summary>
        /// 틱
        /// </summary>
        [Index(11)]
        public virtual float Buff_Tick { get; set; }
        /// <summary>
        /// 버프 지속시간
        /// </summary>
        [Index(12)]
        public virtual float Buff_DurationTime { get; set; }
        /// <summary>
        /// 업그레이드 지속시간 계수
        /// </summary>
        [Index(13)]
        public virtual float Buff_DurationTime_Up_Base { get; set; }
        /// <summary>
        /// 모바일 버프 지속시간 (텍스트 변칙으로 인한 추가 수치 추가)
        /// </summary>
        [Index(14)]
        public virtual float Buff_DurationTime_Moba { get; set; }
        /// <summary>
        /// 모바일 버피 지속시간 계수 (텍스트 변칙으로 인한 추가 수치 추가)
        /// </summary>
        [Index(15)]
        public virtual float Buff_DurationTime_Up_Base_Moba { get; set; }
        /// <summary>
        /// 버프 위치
        /// </summary>
        [Index(16)]
        public virtual string Buff_Position { get; set; }
        /// <summary>
        /// 버프 아이콘
        /// </summary>
        [Index(17)]
        public virtual string Buff_Icon_Name { get; set; }
        /// <summary>
        /// 버프 사용자 자원 처리
        /// </summary>
        [Index(18)]
        public virtual string Actor_Buff_Icon_Name { get; set; }
        /// <summary>
        /// 버프 대상자 자원 처리
        /// </summary>
        [Index(19)]
        public virtual string Target_Buff_Icon_Name { get; set; }
        /// <summary>
        /// 상호작용 여부
        /// </summary>
        [Index(20)]
        public virtual int Disable_Interaction { get; set; }
        /// <summary>
        /// 스택최대수
        /// </summary>
        [Index(21)]
        public virtual int Buff_Stack { get; set; }
        /// <summary>
        /// 버프 알파값
        /// </summary>
        [Index(22)]
        public virtual int Buff_Reserve { get; set; }
        /// <summary>
        /// 버프 사운드 idx
        /// </summary>
        [Index(23)]
        public virtual int Buff_Sound_Idx { get; set; }
    }

    /// <summary>
    /// Holds every Buff_Base row for storage. Buff_Base uses Index 0 to 23 with no gaps. A new
    /// field needs the next free number, 24, rather than a slot in between, because the numbers,
    /// not the member order, decide the binary position. The members stay virtual because
    /// ZeroFormatter requires virtual properties on formattable classes.
    /// </summary>
    [ZeroFormattable]
    public class Buff_BaseList
    {
        /// <summary>
        /// Keep this at Index(0). Changing it moves the list in the stored data, and previously
        /// written buff tables would no longer read back into DataList.
        /// </summary>
        [Index(0)]
        public virtual List<Buff_Base> DataList { get; set; }
    }
}
