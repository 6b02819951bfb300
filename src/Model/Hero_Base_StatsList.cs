/*
 * Wraps a list of Hero_Base_Stats rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Base_StatsList
    {
        [Index(0)] public virtual List<Hero_Base_Stats> DataList { get; set; }
    }
}
