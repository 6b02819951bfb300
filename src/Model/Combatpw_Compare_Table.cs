using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Combatpw_Compare에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Combatpw_Compare_Table
    {
        /// <summary>
        /// 최소 비교치
        /// </summary>
        [Index(0)]
        public virtual int Combatpw_Compare_Per_Min { get; set; }
        /// <summary>
        /// 최대 비교치
        /// </summary>
        [Index(1)]
        public virtual int Combatpw_Compare_Per_Max { get; set; }
        /// <summary>
        /// 몬스터 Hp배율
        /// </summary>
        [Index(2)]
        public virtual int MonsterHp_Per { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the power comparison rows. Each row uses Index 0 to 2: minimum, maximum
    /// and monster HP value.
    /// </summary>
    [ZeroFormattable]
    public class Combatpw_Compare_TableList
    {
        /// <summary>
        /// The single stored member. Its Index(0) must not change, or existing data will not map
        /// back onto it.
        /// </summary>
        [Index(0)]
        public virtual List<Combatpw_Compare_Table> DataList { get; set; }
    }
}
