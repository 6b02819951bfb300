/*
 * Holds one enemy hero entry of a monster group as six int properties serialized by ZeroFormatter.
 * Several rows can share one Monster_Group_Idx.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_Enemy
    {
        // Hero_Dungeon_Enemy
        // AUTO COLUMN START
        [Index(0)] public virtual int Monster_Group_Idx { get; set; }
        [Index(1)] public virtual int Hero_Idx { get; set; }
        [Index(2)] public virtual int Hero_Lv { get; set; }
        [Index(3)] public virtual int Hero_Star { get; set; }
        [Index(4)] public virtual int Hero_Grade_Idx { get; set; }
        [Index(5)] public virtual int Hero_Maxhp_Per { get; set; }
        // AUTO COLUMN END
    }
}
