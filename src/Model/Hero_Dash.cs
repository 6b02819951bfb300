/*
 * Holds one hero's dash settings as five ZeroFormatter-serialized properties. Range, time and cool
 * are floats, and the cost is an int.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Dash
    {
        // Hero_Dash
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_Idx { get; set; }
        [Index(1)] public virtual float Dash_Range { get; set; }
        [Index(2)] public virtual float Dash_Time { get; set; }
        [Index(3)] public virtual int Dash_Cost { get; set; }
        [Index(4)] public virtual float Dash_Cool { get; set; }
        // AUTO COLUMN END
    }
}
