/*
 * Wraps a list of Hero_Dungeon_Enemy rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_EnemyList
    {
        [Index(0)] public virtual List<Hero_Dungeon_Enemy> DataList { get; set; }
    }
}
