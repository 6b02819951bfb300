/*
 * Wraps a list of Hero_Ai_Table rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Ai_TableList
    {
        [Index(0)] public virtual List<Hero_Ai_Table> DataList { get; set; }
    }
}
