using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Cumulative_SellItem_Price에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Cumulative_SellItem_Price
    {
        /// <summary>
        /// 아이템 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Cumulative_SellItem_Idx { get; set; }
        /// <summary>
        /// 구매 횟수
        /// </summary>
        [Index(1)]
        public virtual int Buy_Count { get; set; }
        /// <summary>
        /// 판매 아이템 가격
        /// </summary>
        [Index(2)]
        public virtual int Sell_Item_Value { get; set; }
        /// <summary>
        /// 구매 아이템 가격
        /// </summary>
        [Index(3)]
        public virtual int Buy_Item_Value { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the price rows, which use Index 0 to 3. Rows for the same item at
    /// different purchase counts sit side by side in this one list.
    /// </summary>
    [ZeroFormattable]
    public class Cumulative_SellItem_PriceList
    {
        /// <summary>
        /// The single stored member; keep its Index at 0.
        /// </summary>
        [Index(0)]
        public virtual List<Cumulative_SellItem_Price> DataList { get; set; }
    }
}
