/*
 * Wraps a list of Hero_Dash rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_DashList
    {
        [Index(0)] public virtual List<Hero_Dash> DataList { get; set; }
    }
}
