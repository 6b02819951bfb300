/*
 * Holds one hero dungeon entry as four int properties serialized by ZeroFormatter at Index 0 to 3.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_Base
    {
        // Hero_Dungeon_Base
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_Idx { get; set; }
        [Index(1)] public virtual int Difficulty_Type_Idx { get; set; }
        [Index(2)] public virtual int Entry_Level { get; set; }
        [Index(3)] public virtual int Stage_Idx { get; set; }
        // AUTO COLUMN END
    }
}
