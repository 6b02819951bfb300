/*
 * Holds one formation row as a string key followed by three float weights for tanker, dealer and
 * supporter, serialized by ZeroFormatter.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Formation
    {
        // Hero_Formation
        // AUTO COLUMN START
        [Index(0)] public virtual string Formation { get; set; }
        [Index(1)] public virtual float Npc_Tanker { get; set; }
        [Index(2)] public virtual float Npc_Dealer { get; set; }
        [Index(3)] public virtual float Npc_Supporter { get; set; }
        // AUTO COLUMN END
    }
}
