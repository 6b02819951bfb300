using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Experience row that pairs a hero level with an experience amount.
    /// </summary>
    [ZeroFormattable]
    public class Hero_Exp_Info
    {
        // Hero_Exp_Info
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_Level { get; set; }
        [Index(1)] public virtual int Hero_Exp { get; set; }
        // AUTO COLUMN END
    }
}
