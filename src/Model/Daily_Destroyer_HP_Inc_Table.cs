/*
 * Serializable rows that pair a destroyer level with its HP value, and a list wrapper that carries
 * the whole table as one object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Destroyer_HP_Inc에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Destroyer_HP_Inc
    {
        /// <summary>
        /// 파괴자레벨
        /// </summary>
        [Index(0)]
        public virtual int Destroy_Lv { get; set; }
        /// <summary>
        /// 파괴자HP
        /// </summary>
        [Index(1)]
        public virtual int Destroy_HP_Inc { get; set; }
    }

    /// <summary>
    /// Root object for the table; DataList is null unless set.
    /// </summary>
    [ZeroFormattable]
    public class Daily_Destroyer_HP_IncList
    {
        /// <summary>
        /// Changing this Index breaks reading of stored data.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Destroyer_HP_Inc> DataList { get; set; }
    }
}
