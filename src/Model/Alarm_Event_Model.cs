/*
 * ZeroFormatter row that pairs an alarm event index with a battle mode type index and a use-check
 * value, and a list wrapper for the rows.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Alarm_Event 
    {
    
        [Index(0)]
        public virtual int Idx { get; set; }
        [Index(1)]
        public virtual int Battle_Mode_Type_Idx { get; set; }
        [Index(2)]
        public virtual int Use_Check { get; set; }
    }

    [ZeroFormattable]
    public class Alarm_EventList 
    {
    
        [Index(0)]
        public virtual List<Alarm_Event> DataList { get; set; } 
    }
}
