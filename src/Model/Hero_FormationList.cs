/*
 * Wraps a list of Hero_Formation rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_FormationList
    {
        [Index(0)] public virtual List<Hero_Formation> DataList { get; set; }
    }
}
