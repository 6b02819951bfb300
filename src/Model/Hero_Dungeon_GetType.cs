/*
 * Holds one hero acquisition entry, where the value is a string beside the int type index.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dungeon_GetType
    {
        // Hero_Dungeon_GetType
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_Idx { get; set; }
        [Index(1)] public virtual int Hero_GetType_Idx { get; set; }
        [Index(2)] public virtual string Hero_GetType_Value { get; set; }
        // AUTO COLUMN END
    }
}
