/*
 * Holds one row of a hero AI table as 22 ZeroFormatter-serialized properties at Index 0 to 21,
 * with no logic or validation of its own.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Ai_Table
    {
        // Hero_Ai_Table
        // AUTO COLUMN START
        [Index(0)] public virtual int num { get; set; }
        [Index(1)] public virtual int idx { get; set; }
        /// <summary>
        /// target, att_attribute, att_condition and the compare fields are free strings, so the
        /// class does not restrict them to any fixed set of values.
        /// </summary>
        [Index(2)] public virtual string target { get; set; }
        /// <summary>
        /// The ran_cent and ran_range values come as x and y float pairs, while ran_value is a
        /// single int.
        /// </summary>
        [Index(3)] public virtual float ran_cent_x { get; set; }
        [Index(4)] public virtual float ran_cent_y { get; set; }
        [Index(5)] public virtual float ran_range_x { get; set; }
        [Index(6)] public virtual float ran_range_y { get; set; }
        [Index(7)] public virtual string ran_compare { get; set; }
        [Index(8)] public virtual int ran_value { get; set; }
        [Index(9)] public virtual string att_attribute { get; set; }
        [Index(10)] public virtual string att_condition { get; set; }
        [Index(11)] public virtual string att_compare { get; set; }
        [Index(12)] public virtual int att_value { get; set; }
        [Index(13)] public virtual string att_compare2 { get; set; }
        [Index(14)] public virtual int att_targetcnt { get; set; }
        [Index(15)] public virtual int normalattack_type { get; set; }
        [Index(16)] public virtual int normalattack { get; set; }
        /// <summary>
        /// The action columns from normalattack_type through retreat are plain ints whose meaning
        /// is left to the code that reads them.
        /// </summary>
        [Index(17)] public virtual int askill01 { get; set; }
        [Index(18)] public virtual int askill02 { get; set; }
        [Index(19)] public virtual int askill03 { get; set; }
        [Index(20)] public virtual int dash { get; set; }
        [Index(21)] public virtual int retreat { get; set; }
        // AUTO COLUMN END
    }
}
