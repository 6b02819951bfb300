/*
 * Holds one combo row as six ZeroFormatter-serialized properties: a combo count, a string resource
 * name and int sound and buff ids.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Combo
    {
        // Hero_Combo
        // AUTO COLUMN START
        [Index(0)] public virtual int Combo_Idx { get; set; }
        [Index(1)] public virtual int Combo_Count { get; set; }
        [Index(2)] public virtual string Combo_Resource { get; set; }
        [Index(3)] public virtual int Combo_Sound_Resource { get; set; }
        [Index(4)] public virtual int Combo_Buff_Idx1 { get; set; }
        [Index(5)] public virtual int Combo_Buff_Idx2 { get; set; }
        // AUTO COLUMN END
    }
}
