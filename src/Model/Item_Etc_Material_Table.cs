using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 기타 재료 정보
    /// </summary>
    [ZeroFormattable]
    public class Item_Etc_Material_Table
    {        
        /// <summary>
        /// Item_Type_Idx follows the English table names of the item system.
        /// </summary>
        [Index(0)]
        public virtual int Item_Idx { get; set; } // 아이템 인덱스 값, 0, Number, M, , Key, F, , 4
        [Index(1)]
        public virtual int Item_Type_Idx { get; set; } // 아이템 종류 (아이템 시스템의 영문 테이블명을 따름), 0, Number, M, , Key, G, , 5
        [Index(2)]
        public virtual int Star_Idx { get; set; } // 별 등급, 0, Number, M, , Key, H, , 6
        [Index(3)]
        public virtual int Item_Level { get; set; } // 아이템 강화 레벨, 1, Number, M, , Key, I, , 7
        [Index(4)]
        public virtual string Item_Icon_Name { get; set; } // 아이템 아이콘 리소스명, 1060509_소환석_축복받은용사의금고, String, M, , Key, J, , 8
        /// <summary>
        /// Its meaning is set by Item_Value_Cnt_Type_Idx.
        /// </summary>
        [Index(5)]
        public virtual int Item_Value_Cnt { get; set; } // 수치 값, 200, Number, M, , , R, , 9
        [Index(6)]
        public virtual int Item_Value_Cnt_Type_Idx { get; set; } // 수치 값 종류, 1007, Number, M, , Key, S, , 10
        /// <summary>
        /// Sell and buy prices are separate; Buy_Gold and Buy_Cash are alternative currencies.
        /// </summary>
        [Index(7)]
        public virtual int Sell_Gold { get; set; } // 판매금액 골드, 1, Number, M, , Key, T, , 11
        [Index(8)]
        public virtual int Buy_Gold { get; set; } // 구매금액 골드, 1, Number, M, , Key, U, , 12
        [Index(9)]
        public virtual int Buy_Cash { get; set; } // 구매금액 캐쉬, 1, Number, M, , Key, V, , 13
    }

    /// <summary>
    /// List wrapper so the whole table serializes as one object.
    /// </summary>
    [ZeroFormattable]
    public class Item_Etc_Material_TableList
    {
        [Index(0)]
        public virtual List<Item_Etc_Material_Table> DataList { get; set; }
    }
}
