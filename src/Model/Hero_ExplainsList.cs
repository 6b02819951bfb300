/*
 * Wraps a list of Hero_Explains rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_ExplainsList
    {
        [Index(0)] public virtual List<Hero_Explains> DataList { get; set; }
    }
}
