/*
 * Wraps a list of Hero_Dungeon_Base rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_BaseList
    {
        [Index(0)] public virtual List<Hero_Dungeon_Base> DataList { get; set; }
    }
}
