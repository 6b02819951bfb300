using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Crest_Base에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Crest_Base_Table
    {
        /// <summary>
        /// 문장 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Crest_Idx { get; set; }
        /// <summary>
        /// 아이템 종류
        /// </summary>
        [Index(1)]
        public virtual int Item_Type_Idx { get; set; }
        /// <summary>
        /// 문장 구분
        /// </summary>
        [Index(2)]
        public virtual int Crest_Type_Idx { get; set; }
        /// <summary>
        /// 문장 등급
        /// </summary>
        [Index(3)]
        public virtual int Crest_Grade_Idx { get; set; }
        /// <summary>
        /// 문장 속성
        /// </summary>
        [Index(4)]
        public virtual int Crest_Property_Idx { get; set; }
        /// <summary>
        /// 기본 속성 우선순위
        /// </summary>
        [Index(5)]
        public virtual int Crest_Property_Priority { get; set; }
        /// <summary>
        /// 추가 패시브 인덱스_1
        /// </summary>
        [Index(6)]
        public virtual int Crest_Passive_Idx_1 { get; set; }
        /// <summary>
        /// 추가 패시브 인덱스_2
        /// </summary>
        [Index(7)]
        public virtual int Crest_Passive_Idx_2 { get; set; }
        /// <summary>
        /// 추가 패시브 인덱스_3
        /// </summary>
        [Index(8)]
        public virtual int Crest_Passive_Idx_3 { get; set; }
        /// <summary>
        /// 시련의 문양 제작 조각 요구값
        /// </summary>
        [Index(9)]
        public virtual int Crest_Synthesize_Cost { get; set; }
        /// <summary>
        /// 시련의 문양 분해 시 재화 반환량
        /// </summary>
        [Index(10)]
        public virtual int Crest_Remove_Cost { get; set; }
        /// <summary>
        /// 문장 종류 표시 이미지
        /// </summary>
        [Index(11)]
        public virtual string Crest_Type_Resource { get; set; }
        /// <summary>
        /// 문양 종류 이미지
        /// </summary>
        [Index(12)]
        public virtual string Crest_Pattern_Resource { get; set; }
        /// <summary>
        /// 수정 문장 수치 참조 idx
        /// </summary>
        [Index(13)]
        public virtual int Crest_Dec_Idx { get; set; }
        /// <summary>
        /// 수식문장 가중치 값
        /// </summary>
        [Index(14)]
        public virtual float Crest_Dec_Value { get; set; }
        /// <summary>
        /// 출력순서 계산값
        /// </summary>
        [Index(15)]
        public virtual int Crest_Sort_Num { get; set; }
        /// <summary>
        /// 상태 이상 상태 종류 idx
        /// </summary>
        [Index(16)]
        public virtual int Crest_Status_Type_Idx { get; set; }
        /// <summary>
        /// 판매 아이템 인덱스
        /// </summary>
        [Index(17)]
        public virtual int Resell_Item_Idx { get; set; }
        /// <summary>
        /// 판매 개별 수치
        /// </summary>
        [Index(18)]
        public virtual int Resell_Item_Cost { get; set; }
    }

    /// <summary>
    /// Holds every Crest_Base_Table row for storage. Rows use Index 0 to 18, which mixes int, float
    /// and string members. Changing a member's type under the same Index changes how its bytes are
    /// read. Data written with the old type would then not load correctly, so add a new Index
    /// instead.
    /// </summary>
    [ZeroFormattable]
    public class Crest_Base_TableList
    {
        /// <summary>
        /// Index(0) is fixed by the binary layout of the crest table.
        /// </summary>
        [Index(0)]
        public virtual List<Crest_Base_Table> DataList { get; set; }
    }
}
