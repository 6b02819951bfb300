/*
 * Wraps a list of Hero_Exp_Info rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Exp_InfoList
    {
        [Index(0)] public virtual List<Hero_Exp_Info> DataList { get; set; }
    }
}
