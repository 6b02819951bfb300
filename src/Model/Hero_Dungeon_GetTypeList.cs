/*
 * Wraps a list of Hero_Dungeon_GetType rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_GetTypeList
    {
        [Index(0)] public virtual List<Hero_Dungeon_GetType> DataList { get; set; }
    }
}
