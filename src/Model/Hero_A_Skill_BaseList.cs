/*
 * Wraps a list of Hero_A_Skill_Base rows as one ZeroFormatter-serializable object.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_A_Skill_BaseList
    {
        [Index(0)] public virtual List<Hero_A_Skill_Base> DataList { get; set; }
    }
}
