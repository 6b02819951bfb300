using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 박스(상자) 아이템 정보
    /// </summary>
    [ZeroFormattable]
    public class Item_Box_Table
    {
        /// <summary>
        /// Rows that share Box_Item_Idx together make up one box; Slot_Order orders the items when
        /// the box is opened.
        /// </summary>
        [Index(0)]
        public virtual int Idx { get; set; } // 박스아이템 idx, 0, Number, M, , 4
        [Index(1)]
        public virtual int Box_Item_Idx { get; set; } // 박스아이템 등록 번호, 0, Number, M, , 5
        [Index(2)]
        public virtual int Box_Type_Idx { get; set; } // 박스 타입, 0, Number, M, , 6
        [Index(3)]
        public virtual int Slot_Order { get; set; } // 오픈시 아이템 슬롯, 1, Number, M, , 7
        [Index(4)]
        public virtual int Item_Idx { get; set; } // 아이템 인덱스, 0, Number, M, , 8
        /// <summary>
        /// Quantity of the item given in this slot.
        /// </summary>
        [Index(5)]
        public virtual int Item_Cnt { get; set; } // 개수, 0, Number, M, , 9
    }
    
    [ZeroFormattable]
    public class Item_Box_TableList
    {
        [Index(0)]
        public virtual List<Item_Box_Table> DataList { get; set; }
    }
}
