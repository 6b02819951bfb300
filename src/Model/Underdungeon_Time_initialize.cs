/*
 * Pairs a Teamlevel with a CoolTime_Down value as a ZeroFormatter row, with
 * Underdungeon_Time_initializeList holding the table under key 0.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_Time_initialize
    {
		[IndexAttribute(0)]
        public virtual int            Teamlevel { get; set; } // Teamlevel

		[IndexAttribute(1)]
		public virtual int            CoolTime_Down { get; set; } // CoolTime_Down

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_Time_initializeList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_Time_initialize> DataList { get; set; }
    }
}
