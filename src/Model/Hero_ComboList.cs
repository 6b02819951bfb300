/*
 * Wraps a list of Hero_Combo rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_ComboList
    {
        [Index(0)] public virtual List<Hero_Combo> DataList { get; set; }
    }
}
