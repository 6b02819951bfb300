/*
 * Holds one hero profile row as eight int properties serialized by ZeroFormatter. Fields such as
 * Job, Role and LikeObject store numeric ids rather than text, so any display text must come from
 * elsewhere.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Explains
    {
        // Hero_Explains
        // AUTO COLUMN START
        [Index(0)] public virtual int Idx { get; set; }
        [Index(1)] public virtual int Gender { get; set; }
        [Index(2)] public virtual int Old { get; set; }
        [Index(3)] public virtual int Job { get; set; }
        [Index(4)] public virtual int Role { get; set; }
        [Index(5)] public virtual int MainEquip { get; set; }
        [Index(6)] public virtual int LikeObject { get; set; }
        [Index(7)] public virtual int HateObject { get; set; }
        // AUTO COLUMN END
    }
}
